/*
 * Serializes and deserializes a set of query objects in the protobuf wire format, using
 * protobuf-net's ProtoWriter and ProtoReader. The partial BitSmasher type model has one Write and
 * one Read overload per query type. Each Write first rejects any instance whose runtime type is
 * not exactly the declared type, then emits the query's settings as numbered fields; queries with
 * no settings emit nothing. Each Read loops over field headers until the reader reports zero,
 * creates the target lazily and registers it with the reader, assigns known fields, skips unknown
 * ones and always returns a non-null instance. Enumeration values pass through explicit switches,
 * so their wire numbers stay fixed and any value outside them throws.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Diagnostics.CodeAnalysis;



public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    
    
    /// <summary>
    /// Emits no fields, so a serialized FighterQuery is an empty message; the exact-type check is
    /// the only work done here.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.FighterQuery obj, ProtoBuf.ProtoWriter writer) {
        // Compares the Type objects by reference, so an instance of any class derived from
        // FighterQuery fails here even though it is assignable to the parameter; it is never
        // quietly written as the base type.
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.FighterQuery))))) {
            // ThrowUnexpectedSubtype throws, naming both the expected and the actual type, so
            // nothing reaches the writer for a mismatched instance.
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.FighterQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Takes either an existing instance to merge into or null. No field number is known for this
    /// type, so every field present is skipped and the result carries only what the instance
    /// already held.
    /// </summary>
    static BravoNor.Engine.Queries.FighterQuery Read(BravoNor.Engine.Queries.FighterQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns zero at the end of the current message, which ends the loop; a
        // positive value is the field number just consumed.
        while (((field = reader.ReadFieldHeader()) > 0)) {
            // The instance is created only when the first field arrives, so a caller-supplied obj
            // is reused and never replaced.
            if(((obj == null))) {
                BravoNor.Engine.Queries.FighterQuery created;
                created = new BravoNor.Engine.Queries.FighterQuery();
                // The new instance is registered with the reader as soon as it exists, before any
                // further field is consumed into it.
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            // Skipping consumes the field's payload according to its wire type, so an unrecognized
            // field is discarded without putting the reader out of step with the following fields.
            reader.SkipField();
        }
        // Covers an empty message. With no fields the loop never runs, yet the caller still gets a
        // fresh, registered instance rather than null.
        if(((obj == null))) {
            BravoNor.Engine.Queries.FighterQuery created;
            created = new BravoNor.Engine.Queries.FighterQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Like FighterQuery, this query carries no settings, so a valid instance produces zero bytes
    /// of body.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Uses the same lazy-create, skip-everything loop; a non-null obj comes back as the same
    /// reference with nothing assigned.
    /// </summary>
    static BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery Read(BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery created;
                created = new BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        // Guarantees a non-null return even when the input object is null and the message is
        // empty.
        if(((obj == null))) {
            BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery created;
            created = new BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes up to two fields: the faction type as field 1 only when it is set, and the team-up
    /// flag as field 2 every time, so a reader always sees the flag even when it is false.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.OpenLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.OpenLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.OpenLaneQuery), obj.GetType());
        }
        System.Type playerFactionType;
        playerFactionType = obj.PlayerFactionType;
        // A null faction type is left out of the message entirely. The reader then leaves
        // PlayerFactionType untouched, so null survives a round trip only when a freshly
        // constructed query also holds null.
        if((playerFactionType == null)) {
        }
        else {
            // Uses the length-delimited wire type because WriteType stores the type as a name
            // string; the header byte is (1 << 3) | 2 = 10.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteType(playerFactionType, writer);
        }
        bool isForTeamupCard;
        isForTeamupCard = obj.IsForTeamupCard;
        // The header for field 2 as a varint is (2 << 3) | 0 = 16, followed by a single byte of 0
        // or 1.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(isForTeamupCard, writer);
    }
    
    
    /// <summary>
    /// Fields may arrive in any order. Each case creates the instance on demand before assigning,
    /// and a repeated field overwrites the earlier value, so the last occurrence wins.
    /// </summary>
    static BravoNor.Engine.Queries.OpenLaneQuery Read(BravoNor.Engine.Queries.OpenLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.OpenLaneQuery created;
                        created = new BravoNor.Engine.Queries.OpenLaneQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    System.Type playerFactionType;
                    // ReadType resolves the stored name back to a Type; a null result does not
                    // overwrite the property.
                    playerFactionType = reader.ReadType();
                    if((playerFactionType != null)) {
                        obj.PlayerFactionType = playerFactionType;
                    }
                    break;
                case (int)(2):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.OpenLaneQuery created;
                        created = new BravoNor.Engine.Queries.OpenLaneQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    bool isForTeamupCard;
                    // The flag is assigned unconditionally, so a false read from the stream
                    // overwrites a true already present in a merged instance.
                    isForTeamupCard = reader.ReadBoolean();
                    obj.IsForTeamupCard = isForTeamupCard;
                    break;
                // Any field number other than 1 or 2 still forces instance creation, so a message
                // holding only unknown fields yields an object with its constructor defaults.
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.OpenLaneQuery created;
                        created = new BravoNor.Engine.Queries.OpenLaneQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.OpenLaneQuery created;
            created = new BravoNor.Engine.Queries.OpenLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes Subtype as field 1 unconditionally, including zero, so the wire does not distinguish
    /// an unset subtype from zero.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.SubtypeQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.SubtypeQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.SubtypeQuery), obj.GetType());
        }
        int subtype;
        subtype = obj.Subtype;
        // For example, Subtype 5 encodes as the bytes 08 05. A negative Subtype is sign-extended
        // as a varint and takes ten bytes after the header.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(subtype, writer);
    }
    
    
    /// <summary>
    /// Reads field 1 as a 32-bit integer into Subtype with no range check, so any int the writer
    /// produced comes back unchanged.
    /// </summary>
    static BravoNor.Engine.Queries.SubtypeQuery Read(BravoNor.Engine.Queries.SubtypeQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.SubtypeQuery created;
                        created = new BravoNor.Engine.Queries.SubtypeQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int subtype;
                    subtype = reader.ReadInt32();
                    obj.Subtype = subtype;
                    break;
                // Unknown field numbers are tolerated and dropped, leaving Subtype at its prior
                // value if field 1 never appears.
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.SubtypeQuery created;
                        created = new BravoNor.Engine.Queries.SubtypeQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.SubtypeQuery created;
            created = new BravoNor.Engine.Queries.SubtypeQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Tag is written as field 1 only when it is non-null. An empty string is not null, so it is
    /// written as a zero-length field (bytes 0A 00) and stays distinct from an omitted tag.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.CustomTagQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.CustomTagQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.CustomTagQuery), obj.GetType());
        }
        string tag;
        tag = obj.Tag;
        if((tag == null)) {
        }
        else {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(tag, writer);
        }
    }
    
    
    /// <summary>
    /// A null from ReadString leaves Tag unchanged, while a zero-length field yields an empty
    /// string, which is assigned.
    /// </summary>
    static BravoNor.Engine.Queries.CustomTagQuery Read(BravoNor.Engine.Queries.CustomTagQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.CustomTagQuery created;
                        created = new BravoNor.Engine.Queries.CustomTagQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    string tag;
                    tag = reader.ReadString();
                    // This null guard means a merged instance keeps its existing Tag unless the
                    // stream supplies one.
                    if((tag != null)) {
                        obj.Tag = tag;
                    }
                    break;
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.CustomTagQuery created;
                        created = new BravoNor.Engine.Queries.CustomTagQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.CustomTagQuery created;
            created = new BravoNor.Engine.Queries.CustomTagQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// This is another settings-free query; the exact-type check is all that guards the write.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.SameLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.SameLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.SameLaneQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// When every field is unknown, a passed-in instance comes back untouched, because nothing is
    /// ever assigned.
    /// </summary>
    static BravoNor.Engine.Queries.SameLaneQuery Read(BravoNor.Engine.Queries.SameLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.SameLaneQuery created;
                created = new BravoNor.Engine.Queries.SameLaneQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.SameLaneQuery created;
            created = new BravoNor.Engine.Queries.SameLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes nothing for a correctly typed instance, so its serialized form has a body length of
    /// zero.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.InSameLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.InSameLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.InSameLaneQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Uses the same skip-all reading as the other settings-free queries; unknown fields never
    /// cause an error here.
    /// </summary>
    static BravoNor.Engine.Queries.InSameLaneQuery Read(BravoNor.Engine.Queries.InSameLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.InSameLaneQuery created;
                created = new BravoNor.Engine.Queries.InSameLaneQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.InSameLaneQuery created;
            created = new BravoNor.Engine.Queries.InSameLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Has no fields to emit; rejecting a derived type is the only possible failure.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.SameLaneAsTargetQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.SameLaneAsTargetQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.SameLaneAsTargetQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Always yields an instance, created and registered lazily, with no properties read from the
    /// stream.
    /// </summary>
    static BravoNor.Engine.Queries.SameLaneAsTargetQuery Read(BravoNor.Engine.Queries.SameLaneAsTargetQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.SameLaneAsTargetQuery created;
                created = new BravoNor.Engine.Queries.SameLaneAsTargetQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.SameLaneAsTargetQuery created;
            created = new BravoNor.Engine.Queries.SameLaneAsTargetQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes no fields, so nothing about the query is recorded beyond its presence in the
    /// enclosing message.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.KilledByMeQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.KilledByMeQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.KilledByMeQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Any content found is skipped field by field until the end-of-message header.
    /// </summary>
    static BravoNor.Engine.Queries.KilledByMeQuery Read(BravoNor.Engine.Queries.KilledByMeQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.KilledByMeQuery created;
                created = new BravoNor.Engine.Queries.KilledByMeQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.KilledByMeQuery created;
            created = new BravoNor.Engine.Queries.KilledByMeQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Translates Side through an explicit switch into fixed wire numbers: Behind 0, Front 1, Both
    /// 2. The wire number therefore depends on this mapping, not on the enum's underlying values.
    /// Any other Side value, such as an integer cast outside the named members, throws.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.InAdjacentLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.InAdjacentLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.InAdjacentLaneQuery), obj.GetType());
        }
        BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction side;
        side = obj.Side;
        // The field is always present, so a reader never has to fall back on a default for Side.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (side) {
            case BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Behind:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Front:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Both:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                // ThrowEnumException throws, so the break after it is never reached.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, side);
                break;
        }
    }
    
    
    /// <summary>
    /// side starts at the enum default and is declared outside the loop. It is assigned to obj only
    /// when field 1 is present, so a message without that field leaves Side at whatever the
    /// instance already held.
    /// </summary>
    static BravoNor.Engine.Queries.InAdjacentLaneQuery Read(BravoNor.Engine.Queries.InAdjacentLaneQuery obj, ProtoBuf.ProtoReader reader) {
        BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction side = default(BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction);
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.InAdjacentLaneQuery created;
                        created = new BravoNor.Engine.Queries.InAdjacentLaneQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    int rawValue;
                    rawValue = reader.ReadInt32();
                    // For example, a raw value of 1 maps to Front, while 3 or any negative value
                    // reaches the default case and throws, naming the Direction type and the
                    // offending number.
                    switch (rawValue) {
                        case (int)(0):
                            side = BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Behind;
                            break;
                        case (int)(1):
                            side = BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Front;
                            break;
                        case (int)(2):
                            side = BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction.Both;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction), rawValue);
                            break;
                    }
                    // When field 1 is repeated, each occurrence is validated on its own and the
                    // last one wins.
                    obj.Side = side;
                    break;
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.InAdjacentLaneQuery created;
                        created = new BravoNor.Engine.Queries.InAdjacentLaneQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.InAdjacentLaneQuery created;
            created = new BravoNor.Engine.Queries.InAdjacentLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Has no settings, so a correctly typed instance adds nothing to the output.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.InFrontSameLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.InFrontSameLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.InFrontSameLaneQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Returns a registered instance whether the message is empty or holds only fields it does not
    /// recognize.
    /// </summary>
    static BravoNor.Engine.Queries.InFrontSameLaneQuery Read(BravoNor.Engine.Queries.InFrontSameLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.InFrontSameLaneQuery created;
                created = new BravoNor.Engine.Queries.InFrontSameLaneQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.InFrontSameLaneQuery created;
            created = new BravoNor.Engine.Queries.InFrontSameLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Has the same empty body as the other settings-free queries; only the exact runtime type is
    /// enforced.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.BehindSameLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.BehindSameLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.BehindSameLaneQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Every field is skipped, so reading never alters an existing instance's state.
    /// </summary>
    static BravoNor.Engine.Queries.BehindSameLaneQuery Read(BravoNor.Engine.Queries.BehindSameLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.BehindSameLaneQuery created;
                created = new BravoNor.Engine.Queries.BehindSameLaneQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.BehindSameLaneQuery created;
            created = new BravoNor.Engine.Queries.BehindSameLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes no fields; a derived instance throws instead of being written as this type.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.InUnopposedLaneQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.InUnopposedLaneQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.InUnopposedLaneQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Produces a default instance for an empty message, so callers never need a null check on the
    /// result.
    /// </summary>
    static BravoNor.Engine.Queries.InUnopposedLaneQuery Read(BravoNor.Engine.Queries.InUnopposedLaneQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.InUnopposedLaneQuery created;
                created = new BravoNor.Engine.Queries.InUnopposedLaneQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.InUnopposedLaneQuery created;
            created = new BravoNor.Engine.Queries.InUnopposedLaneQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Has no properties to serialize, so its encoding is empty.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.SourceQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.SourceQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.SourceQuery), obj.GetType());
        }
    }
    
    
    /// <summary>
    /// Uses the same lazy-create and skip loop; the field number is read but not examined.
    /// </summary>
    static BravoNor.Engine.Queries.SourceQuery Read(BravoNor.Engine.Queries.SourceQuery obj, ProtoBuf.ProtoReader reader) {
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            if(((obj == null))) {
                BravoNor.Engine.Queries.SourceQuery created;
                created = new BravoNor.Engine.Queries.SourceQuery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                obj = created;
            }
            reader.SkipField();
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.SourceQuery created;
            created = new BravoNor.Engine.Queries.SourceQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Writes the operator as field 1 and AttackValue as field 2, both always present. LessThan,
    /// LessThanOrEqual and EqualThan map to 0, 1 and 2, and any other operator value throws.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.AttackComparisonQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.AttackComparisonQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.AttackComparisonQuery), obj.GetType());
        }
        BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator;
        comparisonOperator = obj.ComparisonOperator;
        // The header is written before the switch chooses which number follows it.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (comparisonOperator) {
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThan:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThanOrEqual:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.EqualThan:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, comparisonOperator);
                break;
        }
        // AttackValue is a plain int32 varint; for example, EqualThan with 3 encodes as 08 02 10
        // 03.
        int attackValue;
        attackValue = obj.AttackValue;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(attackValue, writer);
    }
    
    
    /// <summary>
    /// comparisonOperator lives outside the loop and value is reused for both fields. Each case
    /// assigns straight to obj, so the operator and the value may arrive in either order.
    /// </summary>
    static BravoNor.Engine.Queries.AttackComparisonQuery Read(BravoNor.Engine.Queries.AttackComparisonQuery obj, ProtoBuf.ProtoReader reader) {
        BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = default(BravoNor.Engine.Queries.StatComparisonOperator);
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            int value;
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.AttackComparisonQuery created;
                        created = new BravoNor.Engine.Queries.AttackComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    value = reader.ReadInt32();
                    switch (value) {
                        case (int)(0):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.LessThan;
                            break;
                        case (int)(1):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.LessThanOrEqual;
                            break;
                        case (int)(2):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.EqualThan;
                            break;
                        default:
                            // Any wire number other than 0, 1 or 2 aborts the read with an
                            // exception that names StatComparisonOperator and the number received.
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Queries.StatComparisonOperator), value);
                            break;
                    }
                    obj.ComparisonOperator = comparisonOperator;
                    break;
                case (int)(2):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.AttackComparisonQuery created;
                        created = new BravoNor.Engine.Queries.AttackComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // No range check is applied, so negative attack values read back exactly as
                    // written.
                    value = reader.ReadInt32();
                    obj.AttackValue = value;
                    break;
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.AttackComparisonQuery created;
                        created = new BravoNor.Engine.Queries.AttackComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.AttackComparisonQuery created;
            created = new BravoNor.Engine.Queries.AttackComparisonQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Uses the same operator mapping as the attack comparison, so both queries agree on the wire
    /// numbers for StatComparisonOperator; only the meaning of field 2 differs.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.HealthComparisonQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.HealthComparisonQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.HealthComparisonQuery), obj.GetType());
        }
        BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator;
        comparisonOperator = obj.ComparisonOperator;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (comparisonOperator) {
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThan:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThanOrEqual:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.EqualThan:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, comparisonOperator);
                break;
        }
        // For example, LessThan with HealthValue 4 encodes as 08 00 10 04; the zero operator is
        // still written explicitly.
        int healthValue;
        healthValue = obj.HealthValue;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(healthValue, writer);
    }
    
    
    /// <summary>
    /// Mirrors the attack reader: the operator must decode to 0, 1 or 2 or the read aborts, while
    /// field 2 is accepted as any int.
    /// </summary>
    static BravoNor.Engine.Queries.HealthComparisonQuery Read(BravoNor.Engine.Queries.HealthComparisonQuery obj, ProtoBuf.ProtoReader reader) {
        BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator = default(BravoNor.Engine.Queries.StatComparisonOperator);
        int field;
        while (((field = reader.ReadFieldHeader()) > 0)) {
            int value;
            switch (field) {
                case (int)(1):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.HealthComparisonQuery created;
                        created = new BravoNor.Engine.Queries.HealthComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    value = reader.ReadInt32();
                    switch (value) {
                        case (int)(0):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.LessThan;
                            break;
                        case (int)(1):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.LessThanOrEqual;
                            break;
                        case (int)(2):
                            comparisonOperator = BravoNor.Engine.Queries.StatComparisonOperator.EqualThan;
                            break;
                        default:
                            reader.ThrowEnumException(typeof(BravoNor.Engine.Queries.StatComparisonOperator), value);
                            break;
                    }
                    obj.ComparisonOperator = comparisonOperator;
                    break;
                case (int)(2):
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.HealthComparisonQuery created;
                        created = new BravoNor.Engine.Queries.HealthComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    // A repeated field 2 overwrites the earlier value, so the last health value in
                    // the stream is the one kept.
                    value = reader.ReadInt32();
                    obj.HealthValue = value;
                    break;
                default:
                    if(((obj == null))) {
                        BravoNor.Engine.Queries.HealthComparisonQuery created;
                        created = new BravoNor.Engine.Queries.HealthComparisonQuery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if(((obj == null))) {
            BravoNor.Engine.Queries.HealthComparisonQuery created;
            created = new BravoNor.Engine.Queries.HealthComparisonQuery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
    
    
    /// <summary>
    /// Emits the operator as field 1 through the shared 0/1/2 mapping and the sun counter value as
    /// field 2, both unconditionally, in that order.
    /// </summary>
    static void Write(BravoNor.Engine.Queries.SunCounterComparisonQuery obj, ProtoBuf.ProtoWriter writer) {
        if((((object)(obj.GetType())) != ((object)(typeof(BravoNor.Engine.Queries.SunCounterComparisonQuery))))) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Queries.SunCounterComparisonQuery), obj.GetType());
        }
        BravoNor.Engine.Queries.StatComparisonOperator comparisonOperator;
        comparisonOperator = obj.ComparisonOperator;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        switch (comparisonOperator) {
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThan:
                ProtoBuf.ProtoWriter.WriteInt32(0, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.LessThanOrEqual:
                ProtoBuf.ProtoWriter.WriteInt32(1, writer);
                break;
            case BravoNor.Engine.Queries.StatComparisonOperator.EqualThan:
                ProtoBuf.ProtoWriter.WriteInt32(2, writer);
                break;
            default:
                // An operator outside the three mapped members throws here, after the field 1
                // header but before field 2.
                ProtoBuf.ProtoWriter.ThrowEnumException(writer, comparisonOperator);
                break;
        }
        // A zero counter is written explicitly as 10 00 rather than omitted, so a reader always
        // receives both fields.
        int sunCounterValue;
        sunCounterValue = obj.SunCounterValue;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(sunCounterValue, writer);
    }
}
