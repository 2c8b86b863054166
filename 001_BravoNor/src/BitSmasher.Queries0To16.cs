/*
 * Converts a family of query objects to and from protocol-buffer form with the protobuf-net
 * ProtoWriter and ProtoReader, using one static Write and one Read overload per concrete query
 * type. Each Write first checks that the object is exactly its declared type. It then emits the
 * type's fields as numbered, tagged values, and nested queries go through the EntityQuery
 * overloads inside length-delimited sub-items. Each Read loops over field headers until none
 * remain, creates its object when first needed, registers it with NoteObject, assigns the fields
 * it knows and skips the rest. CompositeQuery is the one branching type: fields 2 and 3 carry its
 * CompositeAllQuery and CompositeAnyQuery subtypes, and field 1 carries its list of child queries.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine.Queries;
partial class BitSmasher
{
    /// <summary>
    /// Writes a CompositeQuery as a wrapper. When obj is a CompositeAllQuery or a
    /// CompositeAnyQuery, that subtype's own fields go first, inside a nested field 2 or 3. The
    /// base list of child queries follows as repeated field 1. A plain CompositeQuery writes only
    /// field 1, and any other subclass goes to ThrowUnexpectedSubtype. Because the subtype block
    /// comes before the list, a reader of this output meets field 2 or 3 before any child entry.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.CompositeQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        BravoNor.Engine.Queries.CompositeAllQuery derived9;
        global::ProtoBuf.SubItemToken writeToken8;
        BravoNor.Engine.Queries.CompositeAnyQuery derived10;
        // StartSubItem opens a length-prefixed block under the header just written and returns a
        // token, and EndSubItem with that token closes it. Every Start in this class is paired
        // with an End on the same writer before the next sibling field is written.
        if((derived9 = obj as BravoNor.Engine.Queries.CompositeAllQuery) != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            writeToken8 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(derived9, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(writeToken8, writer);
        }
        else if((derived10 = obj as BravoNor.Engine.Queries.CompositeAnyQuery) != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            writeToken8 = global::ProtoBuf.ProtoWriter.StartSubItem(null, writer);
            Write(derived10, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(writeToken8, writer);
        }
        else if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.CompositeQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.CompositeQuery), obj.GetType());
        // A null Queries writes nothing. An empty list also writes nothing, so null and empty
        // cannot be told apart once written.
        List<BravoNor.Engine.EntityQuery> list11;
        List<BravoNor.Engine.EntityQuery> saveList11;
if ((list11 = obj.Queries) != null) {
            saveList11 = list11;
            // Each child becomes its own field-1 sub-item, because message elements are not
            // packed. Three children give three field-1 entries, in list order.
            using (List<BravoNor.Engine.EntityQuery>.Enumerator listEnumerator11 = list11.GetEnumerator()) {
                while (listEnumerator11.MoveNext()) {
                    var tmp12 = listEnumerator11.Current;
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    writeToken8 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp12, writer);
                    Write(tmp12, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(writeToken8, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads a CompositeQuery or one of its two subtypes, starting from obj, which may be null or
    /// an existing instance to merge into. Field 1 appends child queries, fields 2 and 3 switch to
    /// or fill a subtype, and any other field is skipped. CompositeQuery itself is never
    /// constructed here. Whenever an instance is needed and obj is still null,
    /// ThrowCannotCreateInstance is called instead. That happens at field 1, at an unknown field,
    /// or at the end of a message with no fields.
    /// </summary>
    private static BravoNor.Engine.Queries.CompositeQuery Read(BravoNor.Engine.Queries.CompositeQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or zero or less at the end of the current
        // message or sub-item, which ends the loop.
        while((num = reader.ReadFieldHeader()) > 0) {
            global::ProtoBuf.SubItemToken readToken16;
            switch (num) {
                case 1:
if (obj == null)
                    {
                        ThrowCannotCreateInstance(typeof(BravoNor.Engine.Queries.CompositeQuery));
                        obj = default;
                    }
                    // derivedList13 remembers which list the object already held, so that after
                    // reading the code can tell whether a new list was made.
                    var list13 = obj.Queries;
                    var derivedList13 = list13;
                    // When a list already exists, new children are appended after its current
                    // entries rather than replacing them.
                    if (list13 == null) list13 = new List<BravoNor.Engine.EntityQuery>();
                    // field15 keeps the current field number, 1, for the do-while below.
                    int field15 = reader.FieldNumber;
                    // The loop body runs once for the header already read. TryReadFieldHeader then
                    // consumes the next header only if it is field 1 again. Children separated by
                    // other fields come back to case 1 later and append to the same list.
                    do {
                        var tmp14 = list13;
                        readToken16 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each child starts from a null seed, so nothing is merged into an earlier
                        // element, and the EntityQuery overload decides what object comes back.
                        BravoNor.Engine.EntityQuery tmp17 = Read(default(BravoNor.Engine.EntityQuery), reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(readToken16, reader);
                        tmp14.Add(tmp17);
                    } while (reader.TryReadFieldHeader(field15));
                    // If the list was created above, the two references differ and the new list is
                    // assigned to obj.Queries. If it was the object's own list, derivedList13
                    // becomes null and the property is left alone, because the entries were
                    // already added in place. Example: an object holding 2 children that reads 3
                    // more ends with 5 in the same list. An object whose list was null ends with a
                    // new list of 3.
                    derivedList13 = ((object)derivedList13 == (object)list13 ? null : list13);
                    if (derivedList13 != null) obj.Queries = derivedList13;
                    break;
                case 2:
// If obj already exists but is some other CompositeQuery, a new CompositeAllQuery is created and
// registered. The old and new objects are then passed to ProtoReader.Merge, and its result becomes
// obj. The old object can be a plain one that already took children from field 1, or a
// CompositeAnyQuery. If obj is null this block is skipped and null is passed on.
if ((obj != null) && !(obj is BravoNor.Engine.Queries.CompositeAllQuery))
                    {
                        var tmp18 = reader;
                        var tmp19 = obj;
                        var newObj20 = new BravoNor.Engine.Queries.CompositeAllQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj20, reader);
                        obj = (BravoNor.Engine.Queries.CompositeQuery)global::ProtoBuf.ProtoReader.Merge(tmp18, tmp19, newObj20);
                    }
                    // The cast holds because obj is now either null or a CompositeAllQuery. The
                    // CompositeAllQuery overload of Read consumes the sub-item's fields, and its
                    // result replaces obj.
                    BravoNor.Engine.Queries.CompositeAllQuery derived21 = (BravoNor.Engine.Queries.CompositeAllQuery)obj;
                    readToken16 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    BravoNor.Engine.Queries.CompositeAllQuery tmp22 = Read(derived21, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(readToken16, reader);
                    obj = tmp22;
                    break;
                // Field 3 follows the same steps for CompositeAnyQuery. A stream carrying both
                // field 2 and field 3 ends with the type of whichever came last, since each case
                // replaces an object of the other type.
                case 3:
if ((obj != null) && !(obj is BravoNor.Engine.Queries.CompositeAnyQuery))
                    {
                        var tmp23 = reader;
                        var tmp24 = obj;
                        var newObj25 = new BravoNor.Engine.Queries.CompositeAnyQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj25, reader);
                        obj = (BravoNor.Engine.Queries.CompositeQuery)global::ProtoBuf.ProtoReader.Merge(tmp23, tmp24, newObj25);
                    }
                    BravoNor.Engine.Queries.CompositeAnyQuery derived26 = (BravoNor.Engine.Queries.CompositeAnyQuery)obj;
                    readToken16 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    BravoNor.Engine.Queries.CompositeAnyQuery tmp27 = Read(derived26, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(readToken16, reader);
                    obj = tmp27;
                    break;
                // Unknown field numbers are skipped, but only once there is an object to return.
                default:
                    if (obj == null)
                    {
                        ThrowCannotCreateInstance(typeof(BravoNor.Engine.Queries.CompositeQuery));
                        obj = default;
                    }
                    reader.SkipField();
                    break;
            }
        }
        // Reached with obj still null only when the message had no fields and the caller passed no
        // object.
        if (obj == null)
        {
            ThrowCannotCreateInstance(typeof(BravoNor.Engine.Queries.CompositeQuery));
            obj = default;
        }
        return obj;
    }
    /// <summary>
    /// Writes an OnTerrainQuery. Only the exact type is accepted, and its TerrainType goes out as
    /// field 1 through ProtoWriter.WriteType, under the String wire type.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.OnTerrainQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.OnTerrainQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.OnTerrainQuery), obj.GetType());
        // A null TerrainType leaves out field 1 entirely, so a reader of this output leaves the
        // property untouched.
        var tmp28 = obj.TerrainType;
if (tmp28 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteType((System.Type)(tmp28), writer);
        }
    }
    /// <summary>
    /// Reads an OnTerrainQuery into obj, or into a new instance made at the first field. It returns
    /// a non-null instance on every path: when the message is empty and obj is null, the final
    /// block creates one.
    /// </summary>
    private static BravoNor.Engine.Queries.OnTerrainQuery Read(BravoNor.Engine.Queries.OnTerrainQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
// NoteObject registers the new instance with the reader before any field is applied to it. Every
// creation in the Read methods here does the same, right after construction.
if (obj == null)
                    {
                        var newObj29 = new BravoNor.Engine.Queries.OnTerrainQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj29, reader);
                        obj = newObj29;
                    }
                    // ReadType turns the written string back into a Type. A null result leaves the
                    // existing TerrainType in place instead of clearing it.
                    var tmp30 = (System.Type)reader.ReadType();
                    if (tmp30 != null) obj.TerrainType = tmp30;
                    break;
                // Any other field number is skipped, so extra fields do not stop the read.
                default:
                    if (obj == null)
                    {
                        var newObj31 = new BravoNor.Engine.Queries.OnTerrainQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj31, reader);
                        obj = newObj31;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj32 = new BravoNor.Engine.Queries.OnTerrainQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj32, reader);
            obj = newObj32;
        }
        return obj;
    }
    /// <summary>
    /// Writes a NotQuery. Its single child query goes as nested field 1 through the EntityQuery
    /// overload, and a null Query writes nothing.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.NotQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.NotQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.NotQuery), obj.GetType());
        BravoNor.Engine.EntityQuery tmp33;
        if ((tmp33 = obj.Query) != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken writeToken34 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp33, writer);
            Write(tmp33, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(writeToken34, writer);
        }
    }
    /// <summary>
    /// Reads a NotQuery. Field 1 is decoded with the current Query as its starting object, so a
    /// second field 1 starts from the child produced by the first rather than from null.
    /// </summary>
    private static BravoNor.Engine.Queries.NotQuery Read(BravoNor.Engine.Queries.NotQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj35 = new BravoNor.Engine.Queries.NotQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj35, reader);
                        obj = newObj35;
                    }
                    BravoNor.Engine.EntityQuery tmp36 = obj.Query;
                    var readToken37 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    BravoNor.Engine.EntityQuery tmp38 = Read(tmp36, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(readToken37, reader);
                    BravoNor.Engine.EntityQuery tmp39 = tmp38;
                    // A null result leaves Query as it was.
                    if (tmp39 != null) obj.Query = tmp39;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj40 = new BravoNor.Engine.Queries.NotQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj40, reader);
                        obj = newObj40;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj41 = new BravoNor.Engine.Queries.NotQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj41, reader);
            obj = newObj41;
        }
        return obj;
    }
    /// <summary>
    /// Writes an EffectSourceQuery. SourceId goes out as varint field 1 on every call, even when it
    /// is zero, so reading this output always assigns it. Example: SourceId 5 gives the tag byte 8
    /// (field 1 shifted left three bits, wire type 0) followed by the byte 5.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.EffectSourceQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.EffectSourceQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectSourceQuery), obj.GetType());
        // The value is cast to int first. A negative id becomes a ten-byte varint, as standard
        // protocol buffers encode negative int32 values.
        var tmp42 = (int)obj.SourceId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp42, writer);
    }
    /// <summary>
    /// Reads an EffectSourceQuery. If field 1 appears more than once, the last value wins. If it is
    /// absent, SourceId keeps whatever value the instance already has.
    /// </summary>
    private static BravoNor.Engine.Queries.EffectSourceQuery Read(BravoNor.Engine.Queries.EffectSourceQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj43 = new BravoNor.Engine.Queries.EffectSourceQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj43, reader);
                        obj = newObj43;
                    }
                    var tmp44 = (int)reader.ReadInt32();
                    obj.SourceId = tmp44;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj45 = new BravoNor.Engine.Queries.EffectSourceQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj45, reader);
                        obj = newObj45;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj46 = new BravoNor.Engine.Queries.EffectSourceQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj46, reader);
            obj = newObj46;
        }
        return obj;
    }
    /// <summary>
    /// After the type check nothing is written. An EffectEntityOwnerWillTriggerEffectsQuery has no
    /// serialized fields, so its message body has zero length.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery), obj.GetType());
    }
    /// <summary>
    /// With no known fields, every header is skipped. The loop body only makes sure an instance
    /// exists first, and an empty body falls through to the final creation.
    /// </summary>
    private static BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery Read(BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj47 = new BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj47, reader);
                obj = newObj47;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj48 = new BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj48, reader);
            obj = newObj48;
        }
        return obj;
    }
    /// <summary>
    /// Writes PlayerId as varint field 1 on every call, with the same encoding as SourceId.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery), obj.GetType());
        // The int cast and the unconditional write mean a PlayerId of 0 still costs two bytes, 8
        // then 0.
        var tmp49 = (int)obj.PlayerId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp49, writer);
    }
    /// <summary>
    /// Reads PlayerId from field 1, the last occurrence winning. Other fields are skipped, and an
    /// empty body gives a fresh instance when obj is null.
    /// </summary>
    private static BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery Read(BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj50 = new BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj50, reader);
                        obj = newObj50;
                    }
                    var tmp51 = (int)reader.ReadInt32();
                    obj.PlayerId = tmp51;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj52 = new BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj52, reader);
                        obj = newObj52;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj53 = new BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj53, reader);
            obj = newObj53;
        }
        return obj;
    }
    /// <summary>
    /// Writes SourcePlayerId as field 1 unconditionally, in the same two-step header-then-value
    /// form as the other integer queries.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.OpponentQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.OpponentQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.OpponentQuery), obj.GetType());
        var tmp54 = (int)obj.SourcePlayerId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp54, writer);
    }
    /// <summary>
    /// Reads SourcePlayerId. An empty message yields an OpponentQuery whose SourcePlayerId was
    /// never assigned here.
    /// </summary>
    private static BravoNor.Engine.Queries.OpponentQuery Read(BravoNor.Engine.Queries.OpponentQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj55 = new BravoNor.Engine.Queries.OpponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj55, reader);
                        obj = newObj55;
                    }
                    var tmp56 = (int)reader.ReadInt32();
                    obj.SourcePlayerId = tmp56;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj57 = new BravoNor.Engine.Queries.OpponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj57, reader);
                        obj = newObj57;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj58 = new BravoNor.Engine.Queries.OpponentQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj58, reader);
            obj = newObj58;
        }
        return obj;
    }
    /// <summary>
    /// SelfQuery has no fields, so Write only enforces the exact type.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.SelfQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.SelfQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.SelfQuery), obj.GetType());
    }
    /// <summary>
    /// A supplied SelfQuery is returned unchanged, since all its fields are skipped. With obj null,
    /// a new one is created and registered.
    /// </summary>
    private static BravoNor.Engine.Queries.SelfQuery Read(BravoNor.Engine.Queries.SelfQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj59 = new BravoNor.Engine.Queries.SelfQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj59, reader);
                obj = newObj59;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj60 = new BravoNor.Engine.Queries.SelfQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj60, reader);
            obj = newObj60;
        }
        return obj;
    }
    /// <summary>
    /// Another type with no fields: the type check is the whole method.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery), obj.GetType());
    }
    /// <summary>
    /// Skips every field. The result is obj itself, or a new registered
    /// EffectEntityOwnerIsAliveQuery when obj is null.
    /// </summary>
    private static BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery Read(BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj61 = new BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj61, reader);
                obj = newObj61;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj62 = new BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj62, reader);
            obj = newObj62;
        }
        return obj;
    }
    /// <summary>
    /// Writes ComponentType as field 1 through WriteType, and leaves it out when null.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.HasComponentQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.HasComponentQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.HasComponentQuery), obj.GetType());
        // Both the null check and the String wire type match those of OnTerrainQuery, so the two
        // messages have the same layout.
        var tmp63 = obj.ComponentType;
if (tmp63 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteType((System.Type)(tmp63), writer);
        }
    }
    /// <summary>
    /// Reads ComponentType from field 1. A null from ReadType keeps the existing value, and other
    /// fields are skipped.
    /// </summary>
    private static BravoNor.Engine.Queries.HasComponentQuery Read(BravoNor.Engine.Queries.HasComponentQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj64 = new BravoNor.Engine.Queries.HasComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj64, reader);
                        obj = newObj64;
                    }
                    var tmp65 = (System.Type)reader.ReadType();
                    if (tmp65 != null) obj.ComponentType = tmp65;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj66 = new BravoNor.Engine.Queries.HasComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj66, reader);
                        obj = newObj66;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj67 = new BravoNor.Engine.Queries.HasComponentQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj67, reader);
            obj = newObj67;
        }
        return obj;
    }
    /// <summary>
    /// InLaneQuery carries no fields, so its body is always empty.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.InLaneQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.InLaneQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.InLaneQuery), obj.GetType());
    }
    /// <summary>
    /// Returns the supplied InLaneQuery as is, or a new one, after skipping whatever fields arrive.
    /// </summary>
    private static BravoNor.Engine.Queries.InLaneQuery Read(BravoNor.Engine.Queries.InLaneQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj68 = new BravoNor.Engine.Queries.InLaneQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj68, reader);
                obj = newObj68;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj69 = new BravoNor.Engine.Queries.InLaneQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj69, reader);
            obj = newObj69;
        }
        return obj;
    }
    /// <summary>
    /// NullQuery carries no fields. Only the exact-type check runs.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.NullQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.NullQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.NullQuery), obj.GetType());
    }
    /// <summary>
    /// Skips all fields and returns a non-null NullQuery, creating one when obj is null.
    /// </summary>
    private static BravoNor.Engine.Queries.NullQuery Read(BravoNor.Engine.Queries.NullQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj70 = new BravoNor.Engine.Queries.NullQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj70, reader);
                obj = newObj70;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj71 = new BravoNor.Engine.Queries.NullQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj71, reader);
            obj = newObj71;
        }
        return obj;
    }
    /// <summary>
    /// TargetQuery carries no fields, so nothing follows the type check.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.TargetQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.TargetQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.TargetQuery), obj.GetType());
    }
    /// <summary>
    /// Same flow as the other field-less readers: skip every field, make sure an instance exists,
    /// return it.
    /// </summary>
    private static BravoNor.Engine.Queries.TargetQuery Read(BravoNor.Engine.Queries.TargetQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj72 = new BravoNor.Engine.Queries.TargetQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj72, reader);
                obj = newObj72;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj73 = new BravoNor.Engine.Queries.TargetQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj73, reader);
            obj = newObj73;
        }
        return obj;
    }
    /// <summary>
    /// ZeroHealthQuery has no fields, so its message body is empty.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.ZeroHealthQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.ZeroHealthQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.ZeroHealthQuery), obj.GetType());
    }
    /// <summary>
    /// Skips all fields. A new ZeroHealthQuery is created only when obj is null.
    /// </summary>
    private static BravoNor.Engine.Queries.ZeroHealthQuery Read(BravoNor.Engine.Queries.ZeroHealthQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj74 = new BravoNor.Engine.Queries.ZeroHealthQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj74, reader);
                obj = newObj74;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj75 = new BravoNor.Engine.Queries.ZeroHealthQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj75, reader);
            obj = newObj75;
        }
        return obj;
    }
    /// <summary>
    /// Writes LaneIndex as varint field 1 on every call. Example: LaneIndex 0 still writes the
    /// bytes 8 and 0, so a reader of this output sets it explicitly.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.LaneOfIndexQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.LaneOfIndexQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LaneOfIndexQuery), obj.GetType());
        var tmp76 = (int)obj.LaneIndex;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp76, writer);
    }
    /// <summary>
    /// Reads LaneIndex from field 1. Repeated entries overwrite one another, and the last one is
    /// kept.
    /// </summary>
    private static BravoNor.Engine.Queries.LaneOfIndexQuery Read(BravoNor.Engine.Queries.LaneOfIndexQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj77 = new BravoNor.Engine.Queries.LaneOfIndexQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj77, reader);
                        obj = newObj77;
                    }
                    var tmp78 = (int)reader.ReadInt32();
                    obj.LaneIndex = tmp78;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj79 = new BravoNor.Engine.Queries.LaneOfIndexQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj79, reader);
                        obj = newObj79;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj80 = new BravoNor.Engine.Queries.LaneOfIndexQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj80, reader);
            obj = newObj80;
        }
        return obj;
    }
    /// <summary>
    /// Uses the same layout as HasComponentQuery: ComponentType as a Type in field 1, written only
    /// when non-null.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.LacksComponentQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.LacksComponentQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.LacksComponentQuery), obj.GetType());
        var tmp81 = obj.ComponentType;
if (tmp81 != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteType((System.Type)(tmp81), writer);
        }
    }
    /// <summary>
    /// Reads ComponentType, ignoring a null from ReadType, and returns a non-null
    /// LacksComponentQuery.
    /// </summary>
    private static BravoNor.Engine.Queries.LacksComponentQuery Read(BravoNor.Engine.Queries.LacksComponentQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
if (obj == null)
                    {
                        var newObj82 = new BravoNor.Engine.Queries.LacksComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj82, reader);
                        obj = newObj82;
                    }
                    var tmp83 = (System.Type)reader.ReadType();
                    if (tmp83 != null) obj.ComponentType = tmp83;
                    break;
                default:
                    if (obj == null)
                    {
                        var newObj84 = new BravoNor.Engine.Queries.LacksComponentQuery();
                        global::ProtoBuf.ProtoReader.NoteObject(newObj84, reader);
                        obj = newObj84;
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            var newObj85 = new BravoNor.Engine.Queries.LacksComponentQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj85, reader);
            obj = newObj85;
        }
        return obj;
    }
    /// <summary>
    /// WillTriggerEffectsQuery has no fields, so Write only rejects subclasses through
    /// ThrowUnexpectedSubtype.
    /// </summary>
    private static void Write(BravoNor.Engine.Queries.WillTriggerEffectsQuery obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Queries.WillTriggerEffectsQuery), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped. The supplied instance, or a newly registered one when obj is null,
    /// is returned.
    /// </summary>
    private static BravoNor.Engine.Queries.WillTriggerEffectsQuery Read(BravoNor.Engine.Queries.WillTriggerEffectsQuery obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if (obj == null)
            {
                var newObj86 = new BravoNor.Engine.Queries.WillTriggerEffectsQuery();
                global::ProtoBuf.ProtoReader.NoteObject(newObj86, reader);
                obj = newObj86;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj87 = new BravoNor.Engine.Queries.WillTriggerEffectsQuery();
            global::ProtoBuf.ProtoReader.NoteObject(newObj87, reader);
            obj = newObj87;
        }
        return obj;
    }
}
