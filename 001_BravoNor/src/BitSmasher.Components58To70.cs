/*
 * Serializes a set of game component types to and from the protobuf wire format by hand, as part
 * of a custom protobuf-net TypeModel, with one static Write and one static Read overload per type.
 * Each Write first checks that the object's runtime type is exactly the declared type, except for
 * EntityFilter, which also accepts a TargetEntityFilter. Each Write then emits the fields in
 * ascending field-number order: int32 values as varints, int lists as one header per element, and
 * strings or nested messages only when non-null. Each Read merges into the instance it is given,
 * or creates one lazily on the first field, skips unknown fields, and returns a non-null instance
 * even for an empty stream. Nested messages are bracketed by StartSubItem/EndSubItem token pairs,
 * which must be balanced on both the read and the write side.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Reads field 1 as the card id list and merges it into obj, appending to any list obj already
    /// holds rather than replacing it. For example, if obj.CardIds is [4] and the stream carries 7
    /// and 9, the result is [4, 7, 9]. Any other field number is skipped.
    /// </summary>
    private static DiscardPile Read(DiscardPile obj, ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; each case ends with continue, so only unmatched field numbers fall through to the
        // skip below.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The instance is created only when a field actually arrives. A caller
                        // that passes an existing object therefore has its state kept, and a newly
                        // created object is recorded with the reader through NoteObject before any
                        // field is stored into it.
                        if (obj == null)
                        {
                            var newObj = new DiscardPile();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The original reference is kept in r_CardIds2 so that the code can tell,
                        // after reading, whether a fresh list had to be created and must be stored
                        // back on the object.
                        var r_CardIds = obj.CardIds;
                        var r_CardIds2 = r_CardIds;
                        if (r_CardIds == null)
                        {
                            r_CardIds = new List<int>();
                        }
                        // A length-delimited wire type means the packed encoding: one length
                        // prefix followed by back-to-back varints. HasSubValue keeps reading until
                        // that length is used up, so a packed block of zero length adds nothing to
                        // the list.
                        if (reader.WireType == WireType.String)
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                r_CardIds.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // The unpacked encoding has one header per element. This header has
                            // already been consumed, so the first value is read at once.
                            // TryReadFieldHeader then consumes the next header only if it carries
                            // the same field number, which gathers a run such as 08 01 08 02 into
                            // two elements in one pass.
                            int field = reader.FieldNumber;
                            do
                            {
                                r_CardIds.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }

                        // The property is set only when a new list was created; an existing list
                        // was filled in place and needs no reassignment.
                        if ((r_CardIds2 != r_CardIds))
                        {
                            obj.CardIds = r_CardIds;
                        }
                        continue;
                    }
            }
            // An unknown field still forces the instance to exist, so a message that carries only
            // unrecognised fields still yields an object before the field is skipped.
            if (obj == null)
            {
                var newObj = new DiscardPile();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        // An empty message reaches this point with obj still null when the caller passed null, so
        // the method always returns a default instance, never null.
        if (obj == null)
        {
            var newObj = new DiscardPile();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes DiscardPileId as field 1 every time, even when it is 0, so the encoded form is never
    /// empty. A derived type fails the exact-type check and throws instead of being written with
    /// its extra state silently dropped.
    /// </summary>
    private static void Write(DiscardPileAssociation obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(DiscardPileAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DiscardPileAssociation), behaviourType);
        }

        int num1 = obj.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        // WriteInt32 as a varint spends one byte per 7 bits; a negative id is sign-extended and
        // takes the full ten bytes.
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Mirror of the write above. Field 1 sets DiscardPileId, any other field is skipped, and an
    /// absent field 1 leaves the id at whatever the new or passed-in object already held.
    /// </summary>
    private static DiscardPileAssociation Read(DiscardPileAssociation obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new DiscardPileAssociation();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // If field 1 appears more than once, each occurrence overwrites the last,
                        // so the final value in the stream wins, as protobuf requires for scalar
                        // fields.
                        int a = reader.ReadInt32();
                        obj.DiscardPileId = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new DiscardPileAssociation();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new DiscardPileAssociation();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Same layout as DiscardPileAssociation: a single int32 DiscardPileId under field 1, so the
    /// bytes of the two types are interchangeable on the wire.
    /// </summary>
    private static void Write(DiscardPileElement obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(DiscardPileElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DiscardPileElement), behaviourType);
        }

        int num1 = obj.DiscardPileId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Reads DiscardPileId from field 1; the lazy creation and skip rules are the same as for the
    /// other single-field readers in this class.
    /// </summary>
    private static DiscardPileElement Read(DiscardPileElement obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new DiscardPileElement();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.DiscardPileId = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new DiscardPileElement();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new DiscardPileElement();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Emits the three draw counts as fields 1, 2 and 3, always in that order and always present,
    /// zeros included. With values 5, 1 and 2 the output is 08 05 10 01 18 02: each header byte is
    /// the field number shifted left by three with wire type 0.
    /// </summary>
    private static void Write(DrawConfig obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(DrawConfig))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(DrawConfig), behaviourType);
        }

        int num1 = obj.InitialDrawsFromDeck;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        int num2 = obj.InitialDrawsFromSuperpowerPool;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num2, writer);
        int num3 = obj.NumToDrawFromDeckPerTurn;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num3, writer);
    }
    /// <summary>
    /// Field order on the wire does not matter here. Each case sets its own property independently,
    /// so a stream with field 3 before field 1 gives the same result, and a missing field leaves
    /// that property at its existing value.
    /// </summary>
    private static DrawConfig Read(DrawConfig obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new DrawConfig();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.InitialDrawsFromDeck = a;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            var newObj = new DrawConfig();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.InitialDrawsFromSuperpowerPool = a;
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            var newObj = new DrawConfig();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.NumToDrawFromDeckPerTurn = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new DrawConfig();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new DrawConfig();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes each entity id as its own field 1 header and varint, the unpacked form. A null list
    /// and an empty list both produce no bytes at all, so a reader cannot tell them apart.
    /// </summary>
    private static void Write(EffectEntities obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(EffectEntities))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EffectEntities), behaviourType);
        }

        var r_EntityIds = obj.EntityIds;
        if (r_EntityIds == null)
        {
            return;
        }
        var x = r_EntityIds;
        // Indexing with Count in a plain for loop walks the list in order; the order of the ids on
        // the wire is the list order, which the reader keeps when it appends.
        for (int i = 0; i < x.Count; i++)
        {
            int num = x[i];
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }
    /// <summary>
    /// Accepts both the packed and the unpacked form of field 1 and appends to any existing
    /// EntityIds list. This means that reading into an object that already has ids accumulates them
    /// rather than replacing them.
    /// </summary>
    private static EffectEntities Read(EffectEntities obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new EffectEntities();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        var r_EntityIds = obj.EntityIds;
                        var r_EntityIds2 = r_EntityIds;
                        if (r_EntityIds == null)
                        {
                            r_EntityIds = new List<int>();
                        }
                        if (reader.WireType == WireType.String)
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                r_EntityIds.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field = reader.FieldNumber;
                            do
                            {
                                r_EntityIds.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }

                        // The list is assigned back only if a fresh one was created because the
                        // property was null.
                        if ((r_EntityIds2 != r_EntityIds))
                        {
                            obj.EntityIds = r_EntityIds;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new EffectEntities();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new EffectEntities();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes SourceId as field 1, always present; the exact-type check rejects derived types.
    /// </summary>
    private static void Write(EffectEntity obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(EffectEntity))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(EffectEntity), behaviourType);
        }

        int num1 = obj.SourceId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Reads SourceId from field 1 with last-value-wins semantics; other fields are skipped.
    /// </summary>
    private static EffectEntity Read(EffectEntity obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new EffectEntity();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.SourceId = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new EffectEntity();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new EffectEntity();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// A TargetEntityFilter is written as a nested message under field 1, ahead of the base-class
    /// fields. The shared Query field is then written for both the base type and the subtype, so
    /// subtype data always precedes field 2 in the output.
    /// </summary>
    private static void Write(EntityFilter obj, ProtoWriter writer)
    {
        // The is check also matches any type that derives from TargetEntityFilter. Such an object
        // is written through the TargetEntityFilter overload and is not stopped by the exact-type
        // check in the else branch.
        if (obj is TargetEntityFilter)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            var token = ProtoWriter.StartSubItem(null, writer);
            Write((TargetEntityFilter)obj, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        else
        {
            // Anything that is neither a TargetEntityFilter nor exactly EntityFilter throws here,
            // before any base field is written.
            global::System.Type behaviourType = obj.GetType();
            if (behaviourType != typeof(EntityFilter))
            {
                TypeModel.ThrowUnexpectedSubtype(typeof(EntityFilter), behaviourType);
            }

        }
        // Query is optional: when it is null nothing is emitted for field 2. Because it is the
        // last field, the early return skips nothing else.
        var query = obj.Query;
        if (query == null)
        {
            return;
        }
        ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        var token2 = ProtoWriter.StartSubItem(query, writer);
        Write(query, writer);
        ProtoWriter.EndSubItem(token2, writer);
    }
    /// <summary>
    /// Field 1 means that the object is a TargetEntityFilter, and its nested content is read by
    /// that type's Read overload. Field 2 holds the Query message, which is merged into any
    /// existing query. A stream with only field 2 produces a plain EntityFilter.
    /// </summary>
    private static EntityFilter Read(EntityFilter obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // If a plain EntityFilter already exists, for example because field 2
                        // arrived first or the caller passed one in, a new TargetEntityFilter is
                        // created. ProtoReader.Merge carries the existing object's serializable
                        // state into it, and the new object replaces obj.
                        if (obj != null && !(obj is TargetEntityFilter))
                        {
                            var subObj = new TargetEntityFilter();
                            ProtoReader.NoteObject(subObj, reader);
                            obj = (EntityFilter)ProtoReader.Merge(reader, obj, subObj);
                        }
                        // When obj is still null the cast yields null, and the TargetEntityFilter
                        // overload of Read receives that null; its result becomes the object
                        // returned by this method.
                        var value = (TargetEntityFilter)obj;
                        var token = ProtoReader.StartSubItem(reader);
                        var result = Read(value, reader);
                        ProtoReader.EndSubItem(token, reader);
                        obj = result;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            var newObj = new EntityFilter();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The current Query is passed in so that the nested read merges into it. A
                        // null result leaves the property unchanged rather than clearing it.
                        var value2 = obj.Query;
                        var token = ProtoReader.StartSubItem(reader);
                        var result = Read(value2, reader);
                        ProtoReader.EndSubItem(token, reader);
                        var value = result;
                        if (value != null)
                        {
                            obj.Query = value;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new EntityFilter();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new EntityFilter();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes MaxCards as field 1 and then each card id as a separate field 2. For MaxCards 7 and
    /// cards [3, 5] this gives 08 07 10 03 10 05.
    /// </summary>
    private static void Write(Hand obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(Hand))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Hand), behaviourType);
        }

        int num1 = obj.MaxCards;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
        // A null CardIds list ends the write here. This is harmless only because CardIds is the
        // last field; any field added after it would also be skipped whenever the list is null.
        var r_CardIds = obj.CardIds;
        if (r_CardIds == null)
        {
            return;
        }
        var x = r_CardIds;
        for (int i = 0; i < x.Count; i++)
        {
            int num = x[i];
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }
    /// <summary>
    /// Reads MaxCards from field 1 and card ids from field 2. Field 2 may arrive packed, as 12 02
    /// 03 05, or unpacked, as 10 03 10 05, and both forms append 3 and then 5 to the existing list.
    /// </summary>
    private static Hand Read(Hand obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new Hand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.MaxCards = a;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            var newObj = new Hand();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        var r_CardIds = obj.CardIds;
                        var r_CardIds2 = r_CardIds;
                        if (r_CardIds == null)
                        {
                            r_CardIds = new List<int>();
                        }
                        // The same field number can arrive in both forms within one stream. Each
                        // occurrence goes through this case again and appends to the same list.
                        if (reader.WireType == WireType.String)
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                r_CardIds.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field = reader.FieldNumber;
                            do
                            {
                                r_CardIds.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }

                        if ((r_CardIds2 != r_CardIds))
                        {
                            obj.CardIds = r_CardIds;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new Hand();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new Hand();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes HandEntityId as field 1, always present, and throws for any subtype of
    /// HandAssociation.
    /// </summary>
    private static void Write(HandAssociation obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(HandAssociation))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(HandAssociation), behaviourType);
        }

        int num1 = obj.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Reads HandEntityId from field 1; other fields are skipped, and an empty stream yields a new
    /// instance with its default id.
    /// </summary>
    private static HandAssociation Read(HandAssociation obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new HandAssociation();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.HandEntityId = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new HandAssociation();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new HandAssociation();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Same single-field layout as HandAssociation, with HandEntityId under field 1.
    /// </summary>
    private static void Write(HandElement obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(HandElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(HandElement), behaviourType);
        }

        int num1 = obj.HandEntityId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Reads HandEntityId from field 1 using the same lazy-create, skip-unknown pattern as the
    /// other readers.
    /// </summary>
    private static HandElement Read(HandElement obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new HandElement();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.HandEntityId = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new HandElement();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new HandElement();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// MaxHealth is written as a nested message under field 1 only when it is non-null.
    /// CurrentDamage always follows as a varint under field 2, so a Health with no MaxHealth still
    /// encodes its damage.
    /// </summary>
    private static void Write(Health obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(Health))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Health), behaviourType);
        }

        var r_MaxHealth = obj.MaxHealth;
        if (r_MaxHealth != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // The sub-item token must be passed back to EndSubItem after the nested write, so that
            // the writer can complete the length-delimited field around it.
            var token = ProtoWriter.StartSubItem(r_MaxHealth, writer);
            Write(r_MaxHealth, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int num1 = obj.CurrentDamage;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num1, writer);
    }
    /// <summary>
    /// Reads MaxHealth as a nested message from field 1 and CurrentDamage from field 2; the two can
    /// arrive in either order.
    /// </summary>
    private static Health Read(Health obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new Health();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The existing MaxHealth is handed to the nested reader so that its values
                        // are merged into it. A repeated field 1 therefore updates the same object
                        // instead of replacing it.
                        var value2 = obj.MaxHealth;
                        var token = ProtoReader.StartSubItem(reader);
                        var result = Read(value2, reader);
                        ProtoReader.EndSubItem(token, reader);
                        var value = result;
                        if (value != null)
                        {
                            obj.MaxHealth = value;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            var newObj = new Health();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        int a = reader.ReadInt32();
                        obj.CurrentDamage = a;
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new Health();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new Health();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Guid and AssetId are written as length-delimited strings under fields 1 and 2 only when they
    /// are non-null. An empty string is still written, as a header followed by a zero length, so
    /// the reader can tell empty apart from absent.
    /// </summary>
    private static void Write(Hero obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(Hero))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Hero), behaviourType);
        }

        var r_Guid = obj.Guid;
        if (r_Guid != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            ProtoWriter.WriteString(r_Guid, writer);
        }
        var r_AssetId = obj.AssetId;
        if (r_AssetId != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(r_AssetId, writer);
        }
    }
    /// <summary>
    /// Reads Guid from field 1 and AssetId from field 2. A missing field leaves the existing string
    /// untouched, and a later duplicate of either field overwrites the earlier one.
    /// </summary>
    private static Hero Read(Hero obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new Hero();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        // The null check means the read never clears a string that the object
                        // already holds.
                        var value = reader.ReadString();
                        if (value != null)
                        {
                            obj.Guid = value;
                        }
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            var newObj = new Hero();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        var value = reader.ReadString();
                        if (value != null)
                        {
                            obj.AssetId = value;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new Hero();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new Hero();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes each lane id under field 1 in unpacked form; a null or empty LaneIds list writes
    /// nothing.
    /// </summary>
    private static void Write(LaneElement obj, ProtoWriter writer)
    {
        global::System.Type behaviourType = obj.GetType();
        if (behaviourType != typeof(LaneElement))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(LaneElement), behaviourType);
        }

        var r_LaneIds = obj.LaneIds;
        if (r_LaneIds == null)
        {
            return;
        }
        var x = r_LaneIds;
        for (int i = 0; i < x.Count; i++)
        {
            int num = x[i];
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
    }
    /// <summary>
    /// Reads lane ids from field 1 in packed or unpacked form and appends them to any existing
    /// LaneIds list. A new list is created and assigned only when the property was null.
    /// </summary>
    private static LaneElement Read(LaneElement obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            var newObj = new LaneElement();
                            ProtoReader.NoteObject(newObj, reader);
                            obj = newObj;
                        }
                        var r_LaneIds = obj.LaneIds;
                        var r_LaneIds2 = r_LaneIds;
                        if (r_LaneIds == null)
                        {
                            r_LaneIds = new List<int>();
                        }
                        // A length-delimited header here means a packed run of varints; any other
                        // wire type is treated as a single unpacked element followed by further
                        // headers with the same field number.
                        if (reader.WireType == WireType.String)
                        {
                            var token = ProtoReader.StartSubItem(reader);
                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            {
                                r_LaneIds.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int field = reader.FieldNumber;
                            do
                            {
                                r_LaneIds.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(field));
                        }

                        if ((r_LaneIds2 != r_LaneIds))
                        {
                            obj.LaneIds = r_LaneIds;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                var newObj = new LaneElement();
                ProtoReader.NoteObject(newObj, reader);
                obj = newObj;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            var newObj = new LaneElement();
            ProtoReader.NoteObject(newObj, reader);
            obj = newObj;
        }
        return obj;
    }
}
