/*
 * Converts a set of game component classes to and from the protocol buffers wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one Write and one Read overload per class. Each
 * Write first insists the object is exactly the declared class and then emits its fields under
 * fixed field numbers. Each Read loops over field headers, creates the target lazily, fills the
 * fields it knows and skips the rest. The QueryMultiplier pair nests an EntityQuery as a
 * length-delimited sub-message by calling the EntityQuery overloads between StartSubItem and
 * EndSubItem. Field numbers and enum codes must match between each Write and its Read, or stored
 * data decodes wrongly.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes field 1 as the faction code and field 2 as Divider, both as varints. With Faction SUN
    /// and Divider 3 the bytes are 08 01 10 03, because a header byte is the field number shifted
    /// left three bits plus wire type 0. Both fields are written every time, even when Divider is
    /// zero.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.HeroHealthMultiplier obj, ProtoWriter dest) {
        // Only the exact class is accepted. A subclass instance reaches ThrowUnexpectedSubtype,
        // since this flat layout has no way to record a derived type or its extra members.
        if (obj.GetType() != typeof(BravoNor.Engine.Components.HeroHealthMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.HeroHealthMultiplier), obj.GetType());
        BravoNor.Engine.FactionType __typed_Faction = obj.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        // Enum members are mapped by name to the fixed codes 0, 1 and 2 rather than cast. The
        // stored numbers therefore do not follow the enum's underlying values, and the Read switch
        // must use the same table.
        switch (__typed_Faction) {
            case BravoNor.Engine.FactionType.CROSS_FACTION: ProtoWriter.WriteInt32(0, dest); break;
            case BravoNor.Engine.FactionType.SUN: ProtoWriter.WriteInt32(1, dest); break;
            case BravoNor.Engine.FactionType.BRAINS: ProtoWriter.WriteInt32(2, dest); break;
            // Any other FactionType value, such as one cast from an out-of-range integer, has no
            // code. ThrowEnumException raises an error for it instead of writing a value.
            default: ProtoWriter.ThrowEnumException(dest, __typed_Faction); break;
        }

        // Divider is written unconditionally. WriteInt32 encodes a negative value as a ten-byte
        // sign-extended varint, as the protocol buffers int32 encoding requires.
        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// If the caller passes an object, incoming fields are merged over its current values;
    /// otherwise a new instance is built on first need. Every Read overload in this class repeats
    /// this shape.
    /// </summary>
    private static BravoNor.Engine.Components.HeroHealthMultiplier Read(BravoNor.Engine.Components.HeroHealthMultiplier obj, ProtoReader source) {
        // Holds the decoded faction only between the raw read and the assignment below. When field
        // 1 is absent, Faction keeps whatever value the constructor gave it.
        BravoNor.Engine.FactionType __typed_Faction = default(BravoNor.Engine.FactionType);
        int field;
        // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
        // which ends the loop. Fields may arrive in any order, and a repeated field overwrites the
        // earlier value.
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    // The instance is created on the first field seen and registered through
                    // NoteObject before any of its members are filled. Each case repeats this
                    // check because any field may come first.
                    if (obj == null) { obj = new BravoNor.Engine.Components.HeroHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __raw = source.ReadInt32();
                    switch (__raw) {
                        case 0: __typed_Faction = BravoNor.Engine.FactionType.CROSS_FACTION; break;
                        case 1: __typed_Faction = BravoNor.Engine.FactionType.SUN; break;
                        case 2: __typed_Faction = BravoNor.Engine.FactionType.BRAINS; break;
                        // Codes outside 0 to 2 raise an error through ThrowEnumException, so this
                        // path never assigns an unmapped faction.
                        default: source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), __raw); break;
                    }
                    obj.Faction = __typed_Faction;
                    break;
                case 2:
                    if (obj == null) { obj = new BravoNor.Engine.Components.HeroHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __value = source.ReadInt32();
                    obj.Divider = __value;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.HeroHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    // Unknown field numbers are consumed with SkipField, which lets data carrying
                    // fields this code does not know still be read. It also keeps the loop aligned
                    // on the next header.
                    source.SkipField();
                    break;
            }
        // An empty message yields no headers and never enters the loop. This final check makes
        // sure the caller still gets a fresh instance rather than null.
        if (obj == null) { obj = new BravoNor.Engine.Components.HeroHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes Query as field 1 and Divider as field 2. A null Query simply leaves field 1 out of
    /// the output.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.QueryMultiplier obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.QueryMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.QueryMultiplier), obj.GetType());
        BravoNor.Engine.EntityQuery __fieldValue = obj.Query;
        if (__fieldValue != null) {
            // WireType.String marks the length-delimited wire type that protocol buffers uses for
            // nested messages as well as text.
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested EntityQuery so its bytes are framed
            // as one length-prefixed value. The Write call between them resolves to the
            // EntityQuery overload by parameter type.
            SubItemToken __token = ProtoWriter.StartSubItem(__fieldValue, dest);
            Write(__fieldValue, dest);
            ProtoWriter.EndSubItem(__token, dest);
        }
        // Divider follows the nested message here, but the reader does not depend on that order
        // because it dispatches on field numbers.
        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// Reads field 1 as a nested EntityQuery and field 2 as Divider, skipping any other field
    /// number.
    /// </summary>
    private static BravoNor.Engine.Components.QueryMultiplier Read(BravoNor.Engine.Components.QueryMultiplier obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    if (obj == null) { obj = new BravoNor.Engine.Components.QueryMultiplier(); ProtoReader.NoteObject(obj, source); }
                    // The current Query is passed into the EntityQuery reader. If the object
                    // already holds one, or field 1 occurs twice, the incoming fields are merged
                    // into that existing instance instead of replacing it.
                    BravoNor.Engine.EntityQuery __value = obj.Query;
                    // The token bounds the nested read to the sub-message's length. EndSubItem
                    // then closes it, so the loop resumes on the outer message's fields.
                    SubItemToken __token = ProtoReader.StartSubItem(source);
                    BravoNor.Engine.EntityQuery __read = Read(__value, source);
                    ProtoReader.EndSubItem(__token, source);
                    // Query is assigned only when the nested read yields an object; otherwise any
                    // existing value stays in place.
                    if (__read != null) obj.Query = __read;
                    break;
                case 2:
                    if (obj == null) { obj = new BravoNor.Engine.Components.QueryMultiplier(); ProtoReader.NoteObject(obj, source); }
                    // This needs a separate name because all switch sections share one declaration
                    // space, and __value is already declared as an EntityQuery in case 1.
                    int __value2 = source.ReadInt32();
                    obj.Divider = __value2;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.QueryMultiplier(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.QueryMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Stores only Divider, as field 1; with Divider 4 the output is 08 04.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetAttackMultiplier obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TargetAttackMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetAttackMultiplier), obj.GetType());
        // Written even when zero, so a reader always sees the field for objects produced here.
        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// Uses the same lazy-create, merge and skip pattern, with Divider as field 1. A missing field
    /// leaves Divider at its constructor value.
    /// </summary>
    private static BravoNor.Engine.Components.TargetAttackMultiplier Read(BravoNor.Engine.Components.TargetAttackMultiplier obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __value = source.ReadInt32();
                    obj.Divider = __value;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackMultiplier(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Uses the same one-field layout as the TargetAttackMultiplier writer. The bytes carry no
    /// class name, so choosing the right Read overload is entirely up to the caller.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetHealthMultiplier obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TargetHealthMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetHealthMultiplier), obj.GetType());
        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// Reads field 1 into Divider, and discards every other field number with SkipField.
    /// </summary>
    private static BravoNor.Engine.Components.TargetHealthMultiplier Read(BravoNor.Engine.Components.TargetHealthMultiplier obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __value = source.ReadInt32();
                    obj.Divider = __value;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.TargetHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// This enum table is a separate copy of the one in the HeroHealthMultiplier writer. A new
    /// FactionType member needs an entry in every such switch, in both Write and Read, or it will
    /// raise an enum error.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SunGainedMultiplier obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SunGainedMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SunGainedMultiplier), obj.GetType());
        BravoNor.Engine.FactionType __typed_Faction = obj.Faction;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (__typed_Faction) {
            case BravoNor.Engine.FactionType.CROSS_FACTION: ProtoWriter.WriteInt32(0, dest); break;
            case BravoNor.Engine.FactionType.SUN: ProtoWriter.WriteInt32(1, dest); break;
            case BravoNor.Engine.FactionType.BRAINS: ProtoWriter.WriteInt32(2, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, __typed_Faction); break;
        }

        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// Mirrors the HeroHealthMultiplier reader: code 0, 1 or 2 selects the faction, any other code
    /// raises an error, and Divider comes from field 2.
    /// </summary>
    private static BravoNor.Engine.Components.SunGainedMultiplier Read(BravoNor.Engine.Components.SunGainedMultiplier obj, ProtoReader source) {
        BravoNor.Engine.FactionType __typed_Faction = default(BravoNor.Engine.FactionType);
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    if (obj == null) { obj = new BravoNor.Engine.Components.SunGainedMultiplier(); ProtoReader.NoteObject(obj, source); }
                    // For the bytes 08 02, the header names field 1, ReadInt32 returns 2, and
                    // Faction becomes BRAINS.
                    int __raw = source.ReadInt32();
                    switch (__raw) {
                        case 0: __typed_Faction = BravoNor.Engine.FactionType.CROSS_FACTION; break;
                        case 1: __typed_Faction = BravoNor.Engine.FactionType.SUN; break;
                        case 2: __typed_Faction = BravoNor.Engine.FactionType.BRAINS; break;
                        default: source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), __raw); break;
                    }
                    obj.Faction = __typed_Faction;
                    break;
                case 2:
                    if (obj == null) { obj = new BravoNor.Engine.Components.SunGainedMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __value = source.ReadInt32();
                    obj.Divider = __value;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.SunGainedMultiplier(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.SunGainedMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Single-field layout again, with Divider as varint field 1 and no default suppression.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.TargetAttackOrHealthMultiplier obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.TargetAttackOrHealthMultiplier), obj.GetType());
        int __value = obj.Divider;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__value, dest);
    }
    /// <summary>
    /// Reads Divider from field 1. An empty body yields a new instance whose members keep their
    /// constructor values.
    /// </summary>
    private static BravoNor.Engine.Components.TargetAttackOrHealthMultiplier Read(BravoNor.Engine.Components.TargetAttackOrHealthMultiplier obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                case 1:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackOrHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    int __value = source.ReadInt32();
                    obj.Divider = __value;
                    break;
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackOrHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.TargetAttackOrHealthMultiplier(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Burst has no fields to serialize, so after the exact-type check nothing is written and the
    /// encoded body is empty.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Burst obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Burst)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Burst), obj.GetType());
    }
    /// <summary>
    /// With no known fields, the only case is default, so every arriving header is skipped. The
    /// result is either the caller's object unchanged or a plain new instance.
    /// </summary>
    private static BravoNor.Engine.Components.Burst Read(BravoNor.Engine.Components.Burst obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.Burst(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.Burst(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// A field-less type handled the same way as Burst: only the type check runs.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.WaterTerrain obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.WaterTerrain)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.WaterTerrain), obj.GetType());
    }
    /// <summary>
    /// Every field is skipped, and an empty body still returns an instance through the final null
    /// check.
    /// </summary>
    private static BravoNor.Engine.Components.WaterTerrain Read(BravoNor.Engine.Components.WaterTerrain obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.WaterTerrain(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.WaterTerrain(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes no bytes, but still throws through ThrowUnexpectedSubtype for any derived instance.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Aquatic obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Aquatic)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Aquatic), obj.GetType());
    }
    /// <summary>
    /// Skip-only reader; the object is created as soon as any header arrives, whatever its field
    /// number.
    /// </summary>
    private static BravoNor.Engine.Components.Aquatic Read(BravoNor.Engine.Components.Aquatic obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.Aquatic(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.Aquatic(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Empty layout; the type check is the only work done here.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Continuous obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Continuous)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Continuous), obj.GetType());
    }
    /// <summary>
    /// Returns the caller's object untouched when it is non-null, since there are no fields to
    /// assign.
    /// </summary>
    private static BravoNor.Engine.Components.Continuous Read(BravoNor.Engine.Components.Continuous obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.Continuous(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.Continuous(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes nothing after confirming the exact type, so every instance encodes to the same empty
    /// body.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.DestroyCardEffectDescriptor obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.DestroyCardEffectDescriptor)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DestroyCardEffectDescriptor), obj.GetType());
    }
    /// <summary>
    /// A body holding fields from another layout still reads, because SkipField discards each one
    /// whatever its wire type.
    /// </summary>
    private static BravoNor.Engine.Components.DestroyCardEffectDescriptor Read(BravoNor.Engine.Components.DestroyCardEffectDescriptor obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.DestroyCardEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.DestroyCardEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Empty layout with the same exact-type rule as the other field-less writers.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.DiscardFromPlayTrigger obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.DiscardFromPlayTrigger)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.DiscardFromPlayTrigger), obj.GetType());
    }
    /// <summary>
    /// Consumes headers until ReadFieldHeader returns zero, skipping each one.
    /// </summary>
    private static BravoNor.Engine.Components.DiscardFromPlayTrigger Read(BravoNor.Engine.Components.DiscardFromPlayTrigger obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.DiscardFromPlayTrigger(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.DiscardFromPlayTrigger(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes no fields for this type.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.ExtraAttackEffectDescriptor obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.ExtraAttackEffectDescriptor)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.ExtraAttackEffectDescriptor), obj.GetType());
    }
    /// <summary>
    /// Skip-only reader; the final null check covers the empty-body case.
    /// </summary>
    private static BravoNor.Engine.Components.ExtraAttackEffectDescriptor Read(BravoNor.Engine.Components.ExtraAttackEffectDescriptor obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.ExtraAttackEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.ExtraAttackEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Empty body after the exact-type check.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.FaceDown obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.FaceDown)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.FaceDown), obj.GetType());
    }
    /// <summary>
    /// Any fields present are skipped, so decoding always produces a default instance or the
    /// supplied one.
    /// </summary>
    private static BravoNor.Engine.Components.FaceDown Read(BravoNor.Engine.Components.FaceDown obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.FaceDown(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.FaceDown(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes no fields; only the class identity check runs.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.GrassTerrain obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.GrassTerrain)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.GrassTerrain), obj.GetType());
    }
    /// <summary>
    /// Skip-only reader for a field-less type.
    /// </summary>
    private static BravoNor.Engine.Components.GrassTerrain Read(BravoNor.Engine.Components.GrassTerrain obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.GrassTerrain(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.GrassTerrain(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Empty layout; a derived instance is rejected before anything happens.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.HighgroundTerrain obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.HighgroundTerrain)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.HighgroundTerrain), obj.GetType());
    }
    /// <summary>
    /// Reads nothing into the object; each field is skipped, and a missing object is created on
    /// demand.
    /// </summary>
    private static BravoNor.Engine.Components.HighgroundTerrain Read(BravoNor.Engine.Components.HighgroundTerrain obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.HighgroundTerrain(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.HighgroundTerrain(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// No members are serialized for this type.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor), obj.GetType());
    }
    /// <summary>
    /// Discards every field and returns an instance even for an empty body.
    /// </summary>
    private static BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor Read(BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Writes no bytes after the type check.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Plants obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Plants)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Plants), obj.GetType());
    }
    /// <summary>
    /// Skip-only reader following the same lazy-create rule as the others.
    /// </summary>
    private static BravoNor.Engine.Components.Plants Read(BravoNor.Engine.Components.Plants obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.Plants(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.Plants(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Player carries no serialized members here, so its body is always empty.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Player obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Player)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Player), obj.GetType());
    }
    /// <summary>
    /// Ignores all incoming fields; the result is a new Player unless the caller passed one.
    /// </summary>
    private static BravoNor.Engine.Components.Player Read(BravoNor.Engine.Components.Player obj, ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) switch (field) {
                default:
                    if (obj == null) { obj = new BravoNor.Engine.Components.Player(); ProtoReader.NoteObject(obj, source); }
                    source.SkipField();
                    break;
            }
        if (obj == null) { obj = new BravoNor.Engine.Components.Player(); ProtoReader.NoteObject(obj, source); }
        return obj;
    }
    /// <summary>
    /// Field-less writer like the others: the exact-type check is all it performs, so its encoded
    /// body is empty.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.PlaysFaceDown obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.PlaysFaceDown)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.PlaysFaceDown), obj.GetType());
    }
}
