/*
 * Converts effect conditions, target filters and target selectors, composite queries, the entity
 * model, entities, counter groups and integer modifiers to and from the protobuf wire format, with
 * one static Write and one static Read per type. Each Write first rejects any runtime subtype and
 * then emits numbered fields. Each Read loops over field headers until the current message or
 * sub-item ends, creates the instance on the first field it sees, and registers it with
 * NoteObject. Nested values go through StartSubItem/EndSubItem and call other overloads in this
 * class, so an EntityModel write runs down through each Entity and its component pairs.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Emits three varint fields in a fixed order: 1 for the effect value, 2 for the comparison
    /// operator and 3 for the amount. All three are written even when they hold default values, so
    /// a condition with Gold, Equals and 10 becomes the bytes 08 01 10 01 18 0A.
    /// </summary>
    private static void Write(EffectValueCondition source, ProtoWriter writer)
    {
        // The type must match exactly. A derived instance throws here rather than being written
        // with only the fields this method knows about.
        if (source.GetType() != typeof(EffectValueCondition))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EffectValueCondition), source.GetType());
        }
        EffectValue value = source.EffectValue;
        // Each enum member is mapped one by one to a fixed wire number, None 0, Gold 1, Food 2, XP
        // 3, OverrideCostPerFood 4 and OverrideCostPerXP 5, and the member's underlying value is
        // not used. Reordering the enum therefore does not change stored data, but a new member
        // has to be added both here and in Read.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        EffectValue effectValue = value;
        if (effectValue == EffectValue.None)
        {
            ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            if (effectValue == EffectValue.Gold)
            {
                ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                if (effectValue == EffectValue.Food)
                {
                    ProtoWriter.WriteInt32(2, writer);
                }
                else
                {
                    if (effectValue == EffectValue.XP)
                    {
                        ProtoWriter.WriteInt32(3, writer);
                    }
                    else
                    {
                        if (effectValue == EffectValue.OverrideCostPerFood)
                        {
                            ProtoWriter.WriteInt32(4, writer);
                        }
                        else
                        {
                            // A value outside the six listed members, such as a cast integer,
                            // reaches ThrowEnumException and nothing is written for field 1 beyond
                            // its header.
                            if (effectValue != EffectValue.OverrideCostPerXP)
                            {
                                ProtoWriter.ThrowEnumException(writer, effectValue);
                            }
                            else
                            {
                                ProtoWriter.WriteInt32(5, writer);
                            }
                        }
                    }
                }
            }
        }
        StatComparisonOperator value2 = source.ComparisonOperator;
        // The operator wire numbers are GreaterThanEqual 0, Equals 1 and LessThanEqual 2. Read
        // uses the same table, so the two must be changed together.
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        StatComparisonOperator comparisonOperator = value2;
        if (comparisonOperator == StatComparisonOperator.GreaterThanEqual)
        {
            ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            if (comparisonOperator == StatComparisonOperator.Equals)
            {
                ProtoWriter.WriteInt32(1, writer);
            }
            else
            {
                if (comparisonOperator != StatComparisonOperator.LessThanEqual)
                {
                    ProtoWriter.ThrowEnumException(writer, comparisonOperator);
                }
                else
                {
                    ProtoWriter.WriteInt32(2, writer);
                }
            }
        }
        // The amount is written as a signed varint. A negative amount uses the full ten-byte
        // encoding, and zero still costs two bytes because the header is always emitted.
        int num = source.ValueAmount;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
    }

    /// <summary>
    /// Rebuilds an EffectValueCondition from any field order. When the same field appears twice,
    /// the later occurrence overwrites the earlier one. Unknown field numbers are skipped, and an
    /// empty message still returns a new instance with constructor defaults.
    /// </summary>
    private static EffectValueCondition Read(EffectValueCondition value, ProtoReader reader)
    {
        // These locals carry the decoded enum between the branch that reads it and the property
        // assignment. Every path assigns them or throws, so their zero start value never reaches
        // the object.
        EffectValue effectValue = 0;
        StatComparisonOperator statComparisonOperator = 0;
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, and that
        // ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            bool flag = 1 == num;
            if (flag)
            {
                // The instance is created lazily when the first field is seen, so a
                // caller-supplied object is filled in place. NoteObject registers a new one with
                // the reader, which keeps reference tracking consistent.
                if (value == null)
                {
                    value = new EffectValueCondition();
                    ProtoReader.NoteObject(value, reader);
                }
                // The wire number is turned back into a member with the same table Write uses.
                // Reading 2 yields Food, and reading 7 throws an enum exception.
                int num2 = reader.ReadInt32();
                if (num2 == 0)
                {
                    effectValue = EffectValue.None;
                }
                else
                {
                    if (num2 == 1)
                    {
                        effectValue = EffectValue.Gold;
                    }
                    else
                    {
                        if (num2 == 2)
                        {
                            effectValue = EffectValue.Food;
                        }
                        else
                        {
                            if (num2 == 3)
                            {
                                effectValue = EffectValue.XP;
                            }
                            else
                            {
                                if (num2 == 4)
                                {
                                    effectValue = EffectValue.OverrideCostPerFood;
                                }
                                else
                                {
                                    if (num2 != 5)
                                    {
                                        reader.ThrowEnumException(typeof(EffectValue), num2);
                                    }
                                    else
                                    {
                                        effectValue = EffectValue.OverrideCostPerXP;
                                    }
                                }
                            }
                        }
                    }
                }
                // The property is set on every occurrence of field 1. If the stream repeats the
                // field, the last value wins.
                value.EffectValue = effectValue;
            }
            else
            {
                bool flag2 = 2 == num;
                if (flag2)
                {
                    if (value == null)
                    {
                        value = new EffectValueCondition();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // Wire numbers 0 to 2 map back to the three operators, and any other number
                    // throws before the property is touched.
                    int num3 = reader.ReadInt32();
                    if (num3 == 0)
                    {
                        statComparisonOperator = StatComparisonOperator.GreaterThanEqual;
                    }
                    else
                    {
                        if (num3 == 1)
                        {
                            statComparisonOperator = StatComparisonOperator.Equals;
                        }
                        else
                        {
                            if (num3 != 2)
                            {
                                reader.ThrowEnumException(typeof(StatComparisonOperator), num3);
                            }
                            else
                            {
                                statComparisonOperator = StatComparisonOperator.LessThanEqual;
                            }
                        }
                    }
                    value.ComparisonOperator = statComparisonOperator;
                }
                else
                {
                    bool flag3 = 3 == num;
                    if (flag3)
                    {
                        if (value == null)
                        {
                            value = new EffectValueCondition();
                            ProtoReader.NoteObject(value, reader);
                        }
                        // The amount is stored as read, with no range or sign check.
                        int valueAmount = reader.ReadInt32();
                        value.ValueAmount = valueAmount;
                    }
                    else
                    {
                        // Unrecognised fields are skipped by wire type, so data written with extra
                        // fields still loads. The object is still created first, so a message made
                        // only of unknown fields returns a fresh instance.
                        if (value == null)
                        {
                            value = new EffectValueCondition();
                            ProtoReader.NoteObject(value, reader);
                        }
                        reader.SkipField();
                    }
                }
            }
        }
        // This covers a zero-length message, where the loop never runs and no instance would
        // otherwise exist.
        if (value == null)
        {
            value = new EffectValueCondition();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// PrimaryTargetFilter has no serialised members, so its message body is empty and only the
    /// exact-type check runs.
    /// </summary>
    private static void Write(PrimaryTargetFilter source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(PrimaryTargetFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PrimaryTargetFilter), source.GetType());
        }
    }

    /// <summary>
    /// Every field is skipped, so any content in the stream is ignored. The result is always a
    /// fresh or caller-supplied PrimaryTargetFilter with its default state.
    /// </summary>
    private static PrimaryTargetFilter Read(PrimaryTargetFilter value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new PrimaryTargetFilter();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new PrimaryTargetFilter();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// SecondaryTargetFilter writes an empty body and keeps only the exact-type rule.
    /// </summary>
    private static void Write(SecondaryTargetFilter source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(SecondaryTargetFilter))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SecondaryTargetFilter), source.GetType());
        }
    }

    /// <summary>
    /// Any incoming fields are discarded. The returned instance carries no state read from the
    /// stream.
    /// </summary>
    private static SecondaryTargetFilter Read(SecondaryTargetFilter value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new SecondaryTargetFilter();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new SecondaryTargetFilter();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// PrimaryTargets writes an empty body, so round-tripping preserves only the type itself.
    /// </summary>
    private static void Write(PrimaryTargets source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(PrimaryTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(PrimaryTargets), source.GetType());
        }
    }

    /// <summary>
    /// Same skip-everything pattern as the filters. An empty or unknown-field message both produce
    /// a default PrimaryTargets.
    /// </summary>
    private static PrimaryTargets Read(PrimaryTargets value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new PrimaryTargets();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new PrimaryTargets();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// SecondaryTargets also writes an empty body after the subtype check.
    /// </summary>
    private static void Write(SecondaryTargets source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(SecondaryTargets))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SecondaryTargets), source.GetType());
        }
    }

    /// <summary>
    /// All fields are skipped, and the instance is created on the first field or at the end.
    /// </summary>
    private static SecondaryTargets Read(SecondaryTargets value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new SecondaryTargets();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new SecondaryTargets();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// CompositeAllQuery writes no members, so any child queries it holds are not part of its wire
    /// form.
    /// </summary>
    private static void Write(CompositeAllQuery source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(CompositeAllQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CompositeAllQuery), source.GetType());
        }
    }

    /// <summary>
    /// Reading discards every field, so a CompositeAllQuery loaded here has no children restored
    /// from the stream.
    /// </summary>
    private static CompositeAllQuery Read(CompositeAllQuery value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new CompositeAllQuery();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new CompositeAllQuery();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// CompositeAnyQuery behaves like the all-query variant and writes only an empty body.
    /// </summary>
    private static void Write(CompositeAnyQuery source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(CompositeAnyQuery))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CompositeAnyQuery), source.GetType());
        }
    }

    /// <summary>
    /// Every field is skipped and the result holds the constructor's state.
    /// </summary>
    private static CompositeAnyQuery Read(CompositeAnyQuery value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new CompositeAnyQuery();
                ProtoReader.NoteObject(value, reader);
            }
            reader.SkipField();
        }
        if (value == null)
        {
            value = new CompositeAnyQuery();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes each entity as a repeated length-delimited field 1 in list order, followed by
    /// NextEntityId as field 2.
    /// </summary>
    private static void Write(EntityModel source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(EntityModel))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EntityModel), source.GetType());
        }
        System.Collections.Generic.List<Entity> entities = source.Entities;
        // A null list writes nothing for field 1, and an empty list writes nothing either. On
        // reading, Entities keeps whatever the constructor set.
        if (entities != null)
        {
            System.Collections.Generic.List<Entity> list = entities;
            using (System.Collections.Generic.List<Entity>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Entity entity = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // StartSubItem reserves room for the length prefix, and EndSubItem fills it in
                    // once the nested Write has finished. Passing the entity lets the writer track
                    // it while nested.
                    SubItemToken key = ProtoWriter.StartSubItem(entity, writer);
                    BitSmasher.Write(entity, writer);
                    ProtoWriter.EndSubItem(key, writer);
                }
            }
        }
        // NextEntityId is written after all entities. Read accepts the fields in any order, so
        // this order is fixed only on output.
        int nextEntityId = source.NextEntityId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(nextEntityId, writer);
    }

    /// <summary>
    /// Restores the entity list and NextEntityId. Entities are appended to the existing list when
    /// there is one, so reading into a populated model adds to its contents rather than replacing
    /// them.
    /// </summary>
    private static EntityModel Read(EntityModel value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            bool flag = 1 == num;
            if (flag)
            {
                if (value == null)
                {
                    value = new EntityModel();
                    ProtoReader.NoteObject(value, reader);
                }
                // list2 keeps the original reference so the code can tell afterwards whether a new
                // list had to be created.
                System.Collections.Generic.List<Entity> list = value.Entities;
                System.Collections.Generic.List<Entity> list2 = list;
                bool flag2 = list == null;
                if (flag2)
                {
                    list = new System.Collections.Generic.List<Entity>();
                }
                // The do/while consumes a run of consecutive field-1 entries. TryReadFieldHeader
                // advances only when the next header has the same number, otherwise the outer loop
                // handles it. A later, non-adjacent field 1 comes back here and appends to the
                // now-assigned list.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<Entity> targetList = list;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // default(Entity) is null, so the Entity overload always builds a new object
                    // for each item.
                    Entity item = BitSmasher.Read(default(Entity), reader);
                    ProtoReader.EndSubItem(token, reader);
                    targetList.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // list2 ends up non-null only when a new list was created. An existing list was
                // filled in place and does not need to be set again.
                list2 = ((list2 != list) ? list : null);
                bool flag3 = list2 != null;
                if (flag3)
                {
                    value.Entities = list2;
                }
            }
            else
            {
                bool flag4 = 2 == num;
                if (flag4)
                {
                    if (value == null)
                    {
                        value = new EntityModel();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // Stored as read, with no check against the ids of the loaded entities.
                    int nextEntityId = reader.ReadInt32();
                    value.NextEntityId = nextEntityId;
                }
                else
                {
                    if (value == null)
                    {
                        value = new EntityModel();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.SkipField();
                }
            }
        }
        if (value == null)
        {
            value = new EntityModel();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes each component-map pair as a repeated sub-message in field 1, then the entity id as
    /// field 2. The pair's own layout comes from the KeyValuePair&lt;Type, Component&gt; overload
    /// of Write.
    /// </summary>
    private static void Write(Entity source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(Entity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Entity), source.GetType());
        }
        // Entries are written in the dictionary's enumeration order, which the wire format does
        // not keep meaningful. A null map emits no field 1 at all.
        System.Collections.Generic.Dictionary<System.Type, Component> componentMap = source.ComponentMap;
        if (componentMap != null)
        {
            System.Collections.Generic.Dictionary<System.Type, Component> dictionary = componentMap;
            using (System.Collections.Generic.Dictionary<System.Type, Component>.Enumerator enumerator = dictionary.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<System.Type, Component> current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // No object is passed for the pair, because a KeyValuePair is a struct and has
                    // no identity to track.
                    SubItemToken key = ProtoWriter.StartSubItem(null, writer);
                    BitSmasher.Write(current, writer);
                    ProtoWriter.EndSubItem(key, writer);
                }
            }
        }
        // The id is written even when it is zero.
        int id = source.Id;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
    }

    /// <summary>
    /// Rebuilds an entity's components and id. Pairs are added into the existing ComponentMap when
    /// one is present, so a populated entity gains entries rather than being cleared first.
    /// </summary>
    private static Entity Read(Entity value, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            bool flag = 1 == num;
            if (flag)
            {
                if (value == null)
                {
                    value = new Entity();
                    ProtoReader.NoteObject(value, reader);
                }
                // dictionary2 remembers the original reference, so the code can later tell whether
                // the map was newly created.
                System.Collections.Generic.Dictionary<System.Type, Component> dictionary = value.ComponentMap;
                System.Collections.Generic.Dictionary<System.Type, Component> dictionary2 = dictionary;
                bool flag2 = dictionary == null;
                if (flag2)
                {
                    dictionary = new System.Collections.Generic.Dictionary<System.Type, Component>();
                }
                int fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<System.Type, Component>> targetMap = dictionary;
                    System.Collections.Generic.KeyValuePair<System.Type, Component> value2 = default(System.Collections.Generic.KeyValuePair<System.Type, Component>);
                    System.Collections.Generic.KeyValuePair<System.Type, Component> value3 = value2;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Each pair is read from a default pair by the matching Read overload, inside
                    // its own sub-item bounds.
                    System.Collections.Generic.KeyValuePair<System.Type, Component> item = BitSmasher.Read(value3, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Adding through ICollection calls Dictionary's Add, so a Type key that
                    // already exists, whether repeated in the stream or present beforehand, throws
                    // ArgumentException.
                    targetMap.Add(item);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                // The map is set back on the entity only if it was created here. For example, with
                // a null ComponentMap and two pairs, the new dictionary holding both entries is
                // assigned.
                dictionary2 = ((dictionary2 != dictionary) ? dictionary : null);
                bool flag3 = dictionary2 != null;
                if (flag3)
                {
                    value.ComponentMap = dictionary2;
                }
            }
            else
            {
                bool flag4 = 2 == num;
                if (flag4)
                {
                    if (value == null)
                    {
                        value = new Entity();
                        ProtoReader.NoteObject(value, reader);
                    }
                    int id = reader.ReadInt32();
                    value.Id = id;
                }
                else
                {
                    if (value == null)
                    {
                        value = new Entity();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.SkipField();
                }
            }
        }
        if (value == null)
        {
            value = new Entity();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes IsPersistent as a boolean field 1, then every duration as its own varint field 2,
    /// which is the unpacked form.
    /// </summary>
    private static void Write(ModifiableCounterGroup source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(ModifiableCounterGroup))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ModifiableCounterGroup), source.GetType());
        }
        bool isPersistent = source.IsPersistent;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isPersistent, writer);
        // Durations map UntilEndOfTurn to 0 and Permanent to 1. A null or empty list writes no
        // field 2.
        System.Collections.Generic.List<EffectDuration> durations = source.Durations;
        if (durations != null)
        {
            System.Collections.Generic.List<EffectDuration> list = durations;
            using (System.Collections.Generic.List<EffectDuration>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    EffectDuration value = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    EffectDuration duration = value;
                    if (duration == EffectDuration.UntilEndOfTurn)
                    {
                        ProtoWriter.WriteInt32(0, writer);
                    }
                    else
                    {
                        if (duration != EffectDuration.Permanent)
                        {
                            ProtoWriter.ThrowEnumException(writer, duration);
                        }
                        else
                        {
                            ProtoWriter.WriteInt32(1, writer);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores IsPersistent and the duration list. It accepts durations in either unpacked or
    /// packed form, though Write produces only the unpacked form.
    /// </summary>
    private static ModifiableCounterGroup Read(ModifiableCounterGroup value, ProtoReader reader)
    {
        // One decoded-duration local is reused for every element. Each element either assigns it
        // or throws, so a value never carries over from the previous element.
        EffectDuration effectDuration = 0;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            bool flag = 1 == num;
            if (flag)
            {
                if (value == null)
                {
                    value = new ModifiableCounterGroup();
                    ProtoReader.NoteObject(value, reader);
                }
                bool flag2 = reader.ReadBoolean();
                value.IsPersistent = flag2;
            }
            else
            {
                bool flag3 = 2 == num;
                if (flag3)
                {
                    if (value == null)
                    {
                        value = new ModifiableCounterGroup();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // New durations are appended to an existing list, so reading into a populated
                    // group extends it.
                    System.Collections.Generic.List<EffectDuration> list = value.Durations;
                    System.Collections.Generic.List<EffectDuration> list2 = list;
                    bool flag4 = list == null;
                    if (flag4)
                    {
                        list = new System.Collections.Generic.List<EffectDuration>();
                    }
                    // A varint wire type means repeated single values, and a length-delimited one
                    // means packed values. Both forms decode with the same 0/1 table.
                    bool flag5 = reader.WireType != WireType.String;
                    if (flag5)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<EffectDuration> targetList = list;
                            int num2 = reader.ReadInt32();
                            if (num2 == 0)
                            {
                                effectDuration = EffectDuration.UntilEndOfTurn;
                            }
                            else
                            {
                                if (num2 != 1)
                                {
                                    reader.ThrowEnumException(typeof(EffectDuration), num2);
                                }
                                else
                                {
                                    effectDuration = EffectDuration.Permanent;
                                }
                            }
                            targetList.Add(effectDuration);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // A packed block is a single length-prefixed sub-item. HasSubValue keeps
                        // reading varints until that length is used up, so an empty block adds
                        // nothing.
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            System.Collections.Generic.List<EffectDuration> packedList = list;
                            int num3 = reader.ReadInt32();
                            if (num3 == 0)
                            {
                                effectDuration = EffectDuration.UntilEndOfTurn;
                            }
                            else
                            {
                                if (num3 != 1)
                                {
                                    reader.ThrowEnumException(typeof(EffectDuration), num3);
                                }
                                else
                                {
                                    effectDuration = EffectDuration.Permanent;
                                }
                            }
                            packedList.Add(effectDuration);
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // The list is set back only when it was created during this read, because an
                    // existing list was filled in place.
                    list2 = ((list2 != list) ? list : null);
                    bool flag6 = list2 != null;
                    if (flag6)
                    {
                        value.Durations = list2;
                    }
                }
                else
                {
                    if (value == null)
                    {
                        value = new ModifiableCounterGroup();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.SkipField();
                }
            }
        }
        if (value == null)
        {
            value = new ModifiableCounterGroup();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes AdditiveAmount as varint field 1 and Duration as field 2. Both are always present,
    /// and the duration uses the same 0/1 table as counter groups.
    /// </summary>
    private static void Write(IntModifier source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(IntModifier))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(IntModifier), source.GetType());
        }
        int additiveAmount = source.AdditiveAmount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(additiveAmount, writer);
        // Any duration other than the two listed members throws before a value is written after
        // field 2's header.
        EffectDuration value = source.Duration;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        EffectDuration duration = value;
        if (duration == EffectDuration.UntilEndOfTurn)
        {
            ProtoWriter.WriteInt32(0, writer);
        }
        else
        {
            if (duration != EffectDuration.Permanent)
            {
                ProtoWriter.ThrowEnumException(writer, duration);
            }
            else
            {
                ProtoWriter.WriteInt32(1, writer);
            }
        }
    }

    /// <summary>
    /// Restores an IntModifier in any field order. A repeated field overwrites the earlier value
    /// and unknown fields are skipped.
    /// </summary>
    private static IntModifier Read(IntModifier value, ProtoReader reader)
    {
        EffectDuration effectDuration = 0;
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            bool flag = 1 == num;
            if (flag)
            {
                if (value == null)
                {
                    value = new IntModifier();
                    ProtoReader.NoteObject(value, reader);
                }
                // The additive amount can be negative and is stored unchanged.
                int additiveAmount = reader.ReadInt32();
                value.AdditiveAmount = additiveAmount;
            }
            else
            {
                bool flag2 = 2 == num;
                if (flag2)
                {
                    if (value == null)
                    {
                        value = new IntModifier();
                        ProtoReader.NoteObject(value, reader);
                    }
                    // 0 becomes UntilEndOfTurn and 1 becomes Permanent. For example, reading 1
                    // sets Duration to Permanent, while 2 throws and the property is left
                    // untouched.
                    int num2 = reader.ReadInt32();
                    if (num2 == 0)
                    {
                        effectDuration = EffectDuration.UntilEndOfTurn;
                    }
                    else
                    {
                        if (num2 != 1)
                        {
                            reader.ThrowEnumException(typeof(EffectDuration), num2);
                        }
                        else
                        {
                            effectDuration = EffectDuration.Permanent;
                        }
                    }
                    value.Duration = effectDuration;
                }
                else
                {
                    if (value == null)
                    {
                        value = new IntModifier();
                        ProtoReader.NoteObject(value, reader);
                    }
                    reader.SkipField();
                }
            }
        }
        if (value == null)
        {
            value = new IntModifier();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes BaseValue as varint field 1, followed by each modifier-group entry as a
    /// length-delimited field 2.
    /// </summary>
    private static void Write(ModifiableInt source, ProtoWriter writer)
    {
        if (source.GetType() != typeof(ModifiableInt))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(ModifiableInt), source.GetType());
        }
        // The base value is always written, including zero.
        int baseValue = source.BaseValue;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(baseValue, writer);
        // Each string-keyed list of modifiers is one map entry. A null dictionary produces no
        // field 2 entries.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IntModifier>> modifierGroups = source.ModifierGroups;
        if (modifierGroups != null)
        {
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IntModifier>> dictionary = modifierGroups;
            using (System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<IntModifier>>.Enumerator enumerator = dictionary.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<IntModifier>> current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // The pair is written by the KeyValuePair<string, List<IntModifier>> overload
                    // inside its own length-prefixed sub-item, with no object passed because the
                    // pair is a struct.
                    SubItemToken key = ProtoWriter.StartSubItem(null, writer);
                    BitSmasher.Write(current, writer);
                    ProtoWriter.EndSubItem(key, writer);
                }
            }
        }
    }
}
