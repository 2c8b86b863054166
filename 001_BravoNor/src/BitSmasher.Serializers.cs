/*
 * Pairs of static Write and Read overloads turn game component objects into protobuf wire fields
 * and back, using the ProtoWriter and ProtoReader calls of protobuf-net inside the partial
 * BitSmasher type model. Each Write checks the object's runtime type and then writes its members
 * under fixed field numbers. Nested ModifiableInt and SuperBlockTable values, and the Targets
 * subtypes, go into length-prefixed sub-items through other Write overloads. Each Read loops over
 * field headers until the reader returns 0, creating and registering the object the first time it
 * is needed, merging into any instance passed in, and skipping unknown fields. The field numbers
 * in each Write must match the case labels in its Read, because the field number is the only link
 * between the two sides.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using BravoNor.Engine.Components;

public sealed partial class BitSmasher : TypeModel {
    /// <summary>
    /// Writes CardIds unpacked, so each element gets its own field-1 varint header; a list [4, 9]
    /// becomes two separate field-1 entries. A null or empty list writes nothing at all, and the
    /// reader then leaves CardIds as it finds it.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.OneTimeEffectZone obj, ProtoBuf.ProtoWriter dest) {
        // The check needs an exact type match, so a subclass of OneTimeEffectZone is rejected
        // rather than written with only the base members, because no subtype field is written
        // here.
        if (obj.GetType() != typeof(BravoNor.Engine.Components.OneTimeEffectZone)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.OneTimeEffectZone), obj.GetType());
        List<int> list = obj.CardIds;
        if (list != null) {
            foreach (int item in list) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
    }
    /// <summary>
    /// Reads into obj when an instance is passed, and otherwise builds a new one. ReadFieldHeader
    /// returns 0 at the end of the message or sub-item, and that ends the loop.
    /// </summary>
    private static BravoNor.Engine.Components.OneTimeEffectZone Read(BravoNor.Engine.Components.OneTimeEffectZone obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                // Unknown field numbers are skipped rather than rejected, so data carrying extra
                // fields still loads. The object is still created first so that it is registered
                // with the reader.
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZone(), source); } source.SkipField(); break;
                case 1: {
                    // NoteObject comes right after construction, so the instance is registered
                    // with the reader before any of its content is read.
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZone(), source); }
                    var oldVal = obj.CardIds;
                    // Items are appended to the existing list rather than replacing it. If CardIds
                    // already holds [5] and the stream carries 1 and 2, the result is [5, 1, 2].
                    List<int> newVal = oldVal ?? new List<int>();
                    // Both encodings are accepted. A length-delimited field 1 is a packed run of
                    // varints, read until the sub-item ends. A varint field 1 is read once, and
                    // then TryReadFieldHeader keeps consuming directly following field-1 headers,
                    // so three consecutive entries are taken in a single pass of this case.
                    if (source.WireType == ProtoBuf.WireType.String) { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { newVal.Add(source.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, source); } else { int field = source.FieldNumber; do { newVal.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field)); }
                    // Assigns only when a new list had to be created, which happens only when
                    // CardIds was null.
                    if (!ReferenceEquals(oldVal, newVal)) obj.CardIds = newVal;
                } break;
            }
        }
        // An empty message never enters the loop, so this still returns a fresh, registered
        // instance instead of null.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZone(), source); }
        return obj;
    }


    /// <summary>
    /// Uses the same unpacked field-1 encoding as the OneTimeEffectZone overload, applied to
    /// OneTimeEffectZoneIds; a null list writes no field.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.OneTimeEffectZoneElement obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.OneTimeEffectZoneElement)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.OneTimeEffectZoneElement), obj.GetType());
        List<int> list = obj.OneTimeEffectZoneIds;
        if (list != null) {
            foreach (int item in list) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
    }
    /// <summary>
    /// Mirrors the OneTimeEffectZone reader for OneTimeEffectZoneIds: existing ids are kept and
    /// incoming ids are appended, whether the stream packs them or not.
    /// </summary>
    private static BravoNor.Engine.Components.OneTimeEffectZoneElement Read(BravoNor.Engine.Components.OneTimeEffectZoneElement obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZoneElement(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZoneElement(), source); }
                    var oldVal = obj.OneTimeEffectZoneIds;
                    List<int> newVal = oldVal ?? new List<int>();
                    if (source.WireType == ProtoBuf.WireType.String) { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { newVal.Add(source.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, source); } else { int field = source.FieldNumber; do { newVal.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field)); }
                    if (!ReferenceEquals(oldVal, newVal)) obj.OneTimeEffectZoneIds = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OneTimeEffectZoneElement(), source); }
        return obj;
    }


    /// <summary>
    /// CardIds are written in list order, one field-1 entry each, and the reader appends them in
    /// arrival order. The sequence of the pool therefore survives a round trip into an empty or
    /// null list.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.OrderedCardPool obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.OrderedCardPool)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.OrderedCardPool), obj.GetType());
        List<int> list = obj.CardIds;
        if (list != null) {
            foreach (int item in list) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
    }
    /// <summary>
    /// Reading into an OrderedCardPool whose CardIds is already filled puts the incoming ids after
    /// the existing ones rather than replacing them.
    /// </summary>
    private static BravoNor.Engine.Components.OrderedCardPool Read(BravoNor.Engine.Components.OrderedCardPool obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OrderedCardPool(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OrderedCardPool(), source); }
                    var oldVal = obj.CardIds;
                    List<int> newVal = oldVal ?? new List<int>();
                    // Appends packed or unpacked field-1 values to CardIds in the order they
                    // appear in the stream.
                    if (source.WireType == ProtoBuf.WireType.String) { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { newVal.Add(source.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, source); } else { int field = source.FieldNumber; do { newVal.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field)); }
                    if (!ReferenceEquals(oldVal, newVal)) obj.CardIds = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.OrderedCardPool(), source); }
        return obj;
    }


    /// <summary>
    /// OwnerId is written even when it is 0, so field 1 is present in every Owner message.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Owner obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.Owner)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Owner), obj.GetType());
        int tmp0 = obj.OwnerId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// If field 1 appears more than once, each occurrence overwrites OwnerId, so the last one wins.
    /// With no field 1, OwnerId stays as the passed or newly constructed object holds it.
    /// </summary>
    private static BravoNor.Engine.Components.Owner Read(BravoNor.Engine.Components.Owner obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Owner(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Owner(), source); }
                    int newVal = source.ReadInt32();
                    obj.OwnerId = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Owner(), source); }
        return obj;
    }


    /// <summary>
    /// Count is written as an Int32 varint; under protobuf's int32 encoding a negative Count takes
    /// ten sign-extended bytes.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SunCoins obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SunCoins)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SunCoins), obj.GetType());
        int tmp0 = obj.Count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// Follows the same single-field pattern as Owner: field 1 sets Count, and any other field is
    /// skipped.
    /// </summary>
    private static BravoNor.Engine.Components.SunCoins Read(BravoNor.Engine.Components.SunCoins obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCoins(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCoins(), source); }
                    int newVal = source.ReadInt32();
                    obj.Count = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCoins(), source); }
        return obj;
    }


    /// <summary>
    /// SunCostValue is written as a nested length-prefixed message in field 1 through the
    /// ModifiableInt overload of Write. A null SunCostValue leaves field 1 out entirely.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SunCost obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SunCost)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SunCost), obj.GetType());
        BravoNor.Engine.Components.Data.ModifiableInt tmp0 = obj.SunCostValue;
        if (tmp0 != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested content. The token from one must be
            // handed to the other, and these pairs must nest like brackets.
            ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
            Write(tmp0, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
        }
    }
    private static BravoNor.Engine.Components.SunCost Read(BravoNor.Engine.Components.SunCost obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCost(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCost(), source); }
                    // The existing ModifiableInt is passed to its Read overload, so incoming
                    // fields are merged into it instead of replacing it.
                    BravoNor.Engine.Components.Data.ModifiableInt oldVal = obj.SunCostValue;
                    ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                    BravoNor.Engine.Components.Data.ModifiableInt newVal = Read(oldVal, source);
                    // EndSubItem must follow the nested Read, so that the reader is back at the
                    // SunCost message level before it reads the next header.
                    ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    // This guard keeps the previous value if the nested Read yields null.
                    if (newVal != null) obj.SunCostValue = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCost(), source); }
        return obj;
    }


    /// <summary>
    /// Amount is nested in field 1 only when it is non-null; AmountUsed always follows as a field-2
    /// varint.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SunCounter obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SunCounter)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SunCounter), obj.GetType());
        BravoNor.Engine.Components.Data.ModifiableInt tmp0 = obj.Amount;
        if (tmp0 != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
            Write(tmp0, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
        }
        int tmp1 = obj.AmountUsed;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
    }
    private static BravoNor.Engine.Components.SunCounter Read(BravoNor.Engine.Components.SunCounter obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCounter(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCounter(), source); }
                    BravoNor.Engine.Components.Data.ModifiableInt oldVal = obj.Amount;
                    ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                    BravoNor.Engine.Components.Data.ModifiableInt newVal = Read(oldVal, source);
                    ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    if (newVal != null) obj.Amount = newVal;
                } break;
                case 2: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCounter(), source); }
                    // Fields may arrive in any order, and each case handles its own field
                    // independently, so AmountUsed can be read before Amount.
                    int newVal = source.ReadInt32();
                    obj.AmountUsed = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SunCounter(), source); }
        return obj;
    }


    /// <summary>
    /// Writes the optional SuperBlockTable as nested field 1, then HealthThreshold, MeterValue and
    /// MeterMax as fields 2, 3 and 4. Each of those three is always present, even when it is 0.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SuperBlocker obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SuperBlocker)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SuperBlocker), obj.GetType());
        BravoNor.Engine.Components.SuperBlockTable tmp0 = obj.SuperBlockTable;
        if (tmp0 != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
            Write(tmp0, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
        }
        int tmp1 = obj.HealthThreshold;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        int tmp2 = obj.MeterValue;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        int tmp3 = obj.MeterMax;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
    }
    /// <summary>
    /// Each of fields 2 to 4 is stored exactly as read, independently of the others; for example,
    /// MeterValue 7 with MeterMax 5 loads as given.
    /// </summary>
    private static BravoNor.Engine.Components.SuperBlocker Read(BravoNor.Engine.Components.SuperBlocker obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); }
                    BravoNor.Engine.Components.SuperBlockTable oldVal = obj.SuperBlockTable;
                    ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // As with SunCost, the existing SuperBlockTable is handed in so the nested
                    // read merges into it.
                    BravoNor.Engine.Components.SuperBlockTable newVal = Read(oldVal, source);
                    ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    if (newVal != null) obj.SuperBlockTable = newVal;
                } break;
                case 2: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); }
                    int newVal = source.ReadInt32();
                    obj.HealthThreshold = newVal;
                } break;
                case 3: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); }
                    int newVal = source.ReadInt32();
                    obj.MeterValue = newVal;
                } break;
                case 4: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); }
                    int newVal = source.ReadInt32();
                    obj.MeterMax = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperBlocker(), source); }
        return obj;
    }


    /// <summary>
    /// ShuffleAtStartOfGame is always written, as varint 1 for true and 0 for false.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.SuperpowerPool obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SuperpowerPool)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SuperpowerPool), obj.GetType());
        bool tmp0 = obj.ShuffleAtStartOfGame;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteBoolean(tmp0, dest);
    }
    private static BravoNor.Engine.Components.SuperpowerPool Read(BravoNor.Engine.Components.SuperpowerPool obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPool(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPool(), source); }
                    bool newVal = source.ReadBoolean();
                    obj.ShuffleAtStartOfGame = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPool(), source); }
        return obj;
    }


    private static void Write(BravoNor.Engine.Components.SuperpowerPoolAssociation obj, ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(BravoNor.Engine.Components.SuperpowerPoolAssociation)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.SuperpowerPoolAssociation), obj.GetType());
        int tmp0 = obj.SuperpowerPoolEntityId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
    }
    /// <summary>
    /// A single varint field 1 sets SuperpowerPoolEntityId; when field 1 repeats, the last value
    /// wins.
    /// </summary>
    private static BravoNor.Engine.Components.SuperpowerPoolAssociation Read(BravoNor.Engine.Components.SuperpowerPoolAssociation obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPoolAssociation(), source); } source.SkipField(); break;
                case 1: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPoolAssociation(), source); }
                    int newVal = source.ReadInt32();
                    obj.SuperpowerPoolEntityId = newVal;
                } break;
            }
        }
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.SuperpowerPoolAssociation(), source); }
        return obj;
    }


    /// <summary>
    /// Subtype data is written first. A PrimaryTargets goes into field 1 and a SecondaryTargets
    /// into field 2, each as a length-prefixed sub-item written by that subtype's own Write
    /// overload. The base members then follow as fields 3 and 4 in the outer message. A plain
    /// Targets writes neither field 1 nor field 2, and any other subclass is rejected.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.Targets obj, ProtoBuf.ProtoWriter dest) {
        BravoNor.Engine.Components.PrimaryTargets tmp0 = obj as BravoNor.Engine.Components.PrimaryTargets;
        if (obj is BravoNor.Engine.Components.PrimaryTargets) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // The sub-item is started with null in place of the object, whereas the other nested
            // writes in this class pass the value being written.
            ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write(tmp0, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
        }
        else {
            BravoNor.Engine.Components.SecondaryTargets tmp1 = obj as BravoNor.Engine.Components.SecondaryTargets;
            if (obj is BravoNor.Engine.Components.SecondaryTargets) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                ProtoBuf.SubItemToken tok1 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                Write(tmp1, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok1, dest);
            }
            else {
                if (obj.GetType() != typeof(BravoNor.Engine.Components.Targets)) ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.Targets), obj.GetType());
            }
        }
        // TargetEntityIds are written unpacked after the subtype block, with one field-3 entry per
        // id.
        List<int> tmp2 = obj.TargetEntityIds;
        if (tmp2 != null) {
            foreach (int item in tmp2) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
        // OrderInLane is always written, including when it is 0.
        int tmp3 = obj.OrderInLane;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
    }
    /// <summary>
    /// The concrete type comes from fields 1 and 2. obj may start as null, a plain Targets or a
    /// subtype, and it can be replaced by a different instance during the loop. That is why obj is
    /// reassigned and returned rather than only updated in place.
    /// </summary>
    private static BravoNor.Engine.Components.Targets Read(BravoNor.Engine.Components.Targets obj, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                default: if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Targets(), source); } source.SkipField(); break;
                case 1: {
                    // Suppose an instance of another type already exists, for example a plain
                    // Targets built by an earlier field 3 or 4. Then a new PrimaryTargets is
                    // created and registered, and Merge copies the existing data onto it, so ids
                    // already read are kept.
                    if (obj != null && !(obj is BravoNor.Engine.Components.PrimaryTargets)) { BravoNor.Engine.Components.PrimaryTargets created = new BravoNor.Engine.Components.PrimaryTargets(); ProtoBuf.ProtoReader.NoteObject(created, source); obj = (BravoNor.Engine.Components.Targets)ProtoBuf.ProtoReader.Merge(source, obj, created); }
                    // After the check, obj is either null or a PrimaryTargets, so this cast cannot
                    // fail. When obj is null, the nested Read receives null and its result becomes
                    // obj.
                    BravoNor.Engine.Components.PrimaryTargets tmp0 = (BravoNor.Engine.Components.PrimaryTargets)obj;
                    ProtoBuf.SubItemToken tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                    BravoNor.Engine.Components.PrimaryTargets tmp1 = Read(tmp0, source);
                    ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    // obj now refers to the PrimaryTargets, so any later fields 3 and 4 are stored
                    // on it.
                    obj = tmp1;
                } break;
                case 2: {
                    // The same promotion applies for SecondaryTargets. A PrimaryTargets already in
                    // obj is also merged into a new SecondaryTargets, so the last subtype field
                    // seen decides the final type.
                    if (obj != null && !(obj is BravoNor.Engine.Components.SecondaryTargets)) { BravoNor.Engine.Components.SecondaryTargets created = new BravoNor.Engine.Components.SecondaryTargets(); ProtoBuf.ProtoReader.NoteObject(created, source); obj = (BravoNor.Engine.Components.Targets)ProtoBuf.ProtoReader.Merge(source, obj, created); }
                    BravoNor.Engine.Components.SecondaryTargets tmp2 = (BravoNor.Engine.Components.SecondaryTargets)obj;
                    ProtoBuf.SubItemToken tok1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    BravoNor.Engine.Components.SecondaryTargets tmp3 = Read(tmp2, source);
                    ProtoBuf.ProtoReader.EndSubItem(tok1, source);
                    obj = tmp3;
                } break;
                case 3: {
                    // Base fields create a plain Targets only if no subtype field has been seen
                    // yet.
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Targets(), source); }
                    var oldVal = obj.TargetEntityIds;
                    List<int> newVal = oldVal ?? new List<int>();
                    // Ids in field 3, packed or unpacked, are appended to any existing
                    // TargetEntityIds list.
                    if (source.WireType == ProtoBuf.WireType.String) { ProtoBuf.SubItemToken tok = ProtoBuf.ProtoReader.StartSubItem(source); while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { newVal.Add(source.ReadInt32()); } ProtoBuf.ProtoReader.EndSubItem(tok, source); } else { int field = source.FieldNumber; do { newVal.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field)); }
                    if (!ReferenceEquals(oldVal, newVal)) obj.TargetEntityIds = newVal;
                } break;
                case 4: {
                    if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Targets(), source); }
                    int newVal = source.ReadInt32();
                    obj.OrderInLane = newVal;
                } break;
            }
        }
        // A message with no fields yields a plain Targets, not a subtype.
        if (obj == null) { ProtoBuf.ProtoReader.NoteObject(obj = new BravoNor.Engine.Components.Targets(), source); }
        return obj;
    }

}
