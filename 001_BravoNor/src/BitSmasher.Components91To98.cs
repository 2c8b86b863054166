/*
 * Serializes and deserializes a set of engine component types in the Protocol Buffers wire format,
 * using protobuf-net's ProtoWriter and ProtoReader as part of a custom TypeModel. Each type has a
 * Write overload that emits its members under fixed field numbers and a Read overload that loops
 * over field headers, dispatches on the field number, and skips any field it does not recognise.
 * Nested values such as ModifiableInt, ModifiableCounterGroup and dictionary entries go to other
 * Write/Read overloads of this partial class, each wrapped in a StartSubItem/EndSubItem pair so
 * the reader knows where the nested message ends. GrantableAbility is polymorphic: its concrete
 * subtype is carried as a nested message under fields 1 to 7, and its shared Counters member under
 * field 8.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Returns the instance passed in, filled with any fields read, or a fresh Subtypes when null
    /// is passed; reading stops when ReadFieldHeader returns zero at the end of the current message
    /// or sub-item.
    /// </summary>
    private static global::BravoNor.Engine.Components.Subtypes Read(global::BravoNor.Engine.Components.Subtypes obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // The object is created only on the first field, and NoteObject registers it
                    // with the reader before any of its contents are read.
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Subtypes(), source);
                    // Accepts both int list encodings. A length-delimited header means packed, so
                    // varints are read until the sub-item is exhausted. Otherwise each value is
                    // its own field-1 entry, and the do/while keeps reading while the next header
                    // repeats the same field number. For example, 5 and 7 sent as two separate
                    // entries or as one packed entry both append 5 then 7. Values are appended to
                    // any existing list, so reading into a populated object adds to SubtypeList
                    // instead of replacing it.
                    var dest = obj.SubtypeList;{List<int> __list = dest??new List<int>();if ((source.WireType== WireType.String)){var __will = ProtoReader.StartSubItem(source);while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))__list.Add(source.ReadInt32());ProtoReader.EndSubItem(__will, source);} else {int __fieldNumber=source.FieldNumber; do {__list.Add(source.ReadInt32());}while (source.TryReadFieldHeader(__fieldNumber));}if (dest!=__list) obj.SubtypeList = __list;};
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Subtypes(), source);
                    // Unknown field numbers are skipped rather than rejected, so data carrying
                    // extra fields still loads.
                    source.SkipField();
                    break;
            }
        // An empty message still yields a new instance, so callers never get null back from this
        // overload.
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Subtypes(), source);
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.Tags obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        // Only the exact Tags type is accepted; an instance of a derived class throws instead of
        // being written with its extra members silently dropped.
        if (type != typeof(global::BravoNor.Engine.Components.Tags)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Tags), type);
        {List<String> lst = obj.TagList;if (lst!=null)
        {
        // Each tag is written as its own field-1 entry, since strings cannot be packed. A null
        // TagList writes nothing at all, so on reading the list keeps whatever the Tags
        // constructor gave it.
        foreach(string elem in lst)
        {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        ProtoWriter.WriteString(elem, dest);
        }}
        }
    }
    private static global::BravoNor.Engine.Components.Tags Read(global::BravoNor.Engine.Components.Tags obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Tags(), source);
                    // Strings are never packed, so only the repeated form is read here: one string
                    // per header, continuing while the next header is field 1 again. New strings
                    // are appended to an existing TagList.
                    var dest = obj.TagList;{List<string> __list = dest??new List<string>();int __fieldNumber=source.FieldNumber; do {__list.Add(source.ReadString());}while (source.TryReadFieldHeader(__fieldNumber));if (dest!=__list) obj.TagList = __list;};
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Tags(), source);
                    source.SkipField();
                    break;
            }
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Tags(), source);
        return obj;
    }
    /// <summary>
    /// The concrete subtype decides the field number, 1 to 7, and its own members go inside a
    /// nested message under that field. The base members follow afterwards under field 8. The
    /// reader depends on this order, because it cannot create a bare GrantableAbility and needs the
    /// subtype field to produce an instance first.
    /// </summary>
    private static void Write(global::BravoNor.Engine.Components.GrantableAbility obj, ProtoWriter dest)
    {
        SubItemToken st_;
        if(obj is global::BravoNor.Engine.Components.DamageImmunity tmp1)
        {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        // No instance is passed to StartSubItem here, unlike the Counters block below, which
        // passes the field object.
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp1, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.Deadly tmp2)
        {ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp2, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.Frenzy tmp3)
        {ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp3, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.Truestrike tmp4)
        {ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp4, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.Strikethrough tmp5)
        {ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp5, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.Afterlife tmp6)
        {ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp6, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else if(obj is global::BravoNor.Engine.Components.MinHealth tmp7)
        {ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(null, dest);
        Write(tmp7, dest);
        ProtoWriter.EndSubItem(st_, dest);}
        else{Type type = obj.GetType();
        if (type != typeof(global::BravoNor.Engine.Components.GrantableAbility)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.GrantableAbility), type);
        };
    {global::BravoNor.Engine.Components.Data.ModifiableCounterGroup field = obj.Counters;
        if (field!=null)
        {ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
        st_ = ProtoWriter.StartSubItem(field, dest);
        Write(field, dest);
        ProtoWriter.EndSubItem(st_, dest);};}
    }
    /// <summary>
    /// Returns an instance of the concrete subtype named by the first subtype field it meets. The
    /// base type is never constructed here, so a message that lacks a subtype field cannot produce
    /// an object.
    /// </summary>
    private static global::BravoNor.Engine.Components.GrantableAbility Read(global::BravoNor.Engine.Components.GrantableAbility obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // When an object already exists but has a different concrete type, a new
                    // instance of the wanted subtype is created and ProtoReader.Merge carries the
                    // existing object's state over into it. When obj is null, this step is skipped
                    // and the cast below passes null, so the subtype's own Read overload creates
                    // the instance.
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.DamageImmunity)){var __new = new global::BravoNor.Engine.Components.DamageImmunity();ProtoReader.NoteObject(__new, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new);}

                    var __type = (global::BravoNor.Engine.Components.DamageImmunity)obj;
                    // The subtype's members are read from inside the nested message, and the token
                    // makes sure the reader ends exactly at its boundary.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    obj = Read(__type, source);
                    ProtoReader.EndSubItem(token, source);
                    break;
                case 2:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.Deadly)){var __new1 = new global::BravoNor.Engine.Components.Deadly();ProtoReader.NoteObject(__new1, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new1);}

                    var __type1 = (global::BravoNor.Engine.Components.Deadly)obj;
                    SubItemToken token1 = ProtoReader.StartSubItem(source);
                    obj = Read(__type1, source);
                    ProtoReader.EndSubItem(token1, source);
                    break;
                case 3:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.Frenzy)){var __new2 = new global::BravoNor.Engine.Components.Frenzy();ProtoReader.NoteObject(__new2, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new2);}

                    var __type2 = (global::BravoNor.Engine.Components.Frenzy)obj;
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    obj = Read(__type2, source);
                    ProtoReader.EndSubItem(token2, source);
                    break;
                case 4:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.Truestrike)){var __new3 = new global::BravoNor.Engine.Components.Truestrike();ProtoReader.NoteObject(__new3, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new3);}

                    var __type3 = (global::BravoNor.Engine.Components.Truestrike)obj;
                    SubItemToken token3 = ProtoReader.StartSubItem(source);
                    obj = Read(__type3, source);
                    ProtoReader.EndSubItem(token3, source);
                    break;
                case 5:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.Strikethrough)){var __new4 = new global::BravoNor.Engine.Components.Strikethrough();ProtoReader.NoteObject(__new4, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new4);}

                    var __type4 = (global::BravoNor.Engine.Components.Strikethrough)obj;
                    SubItemToken token4 = ProtoReader.StartSubItem(source);
                    obj = Read(__type4, source);
                    ProtoReader.EndSubItem(token4, source);
                    break;
                case 6:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.Afterlife)){var __new5 = new global::BravoNor.Engine.Components.Afterlife();ProtoReader.NoteObject(__new5, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new5);}

                    var __type5 = (global::BravoNor.Engine.Components.Afterlife)obj;
                    SubItemToken token5 = ProtoReader.StartSubItem(source);
                    obj = Read(__type5, source);
                    ProtoReader.EndSubItem(token5, source);
                    break;
                case 7:
                    if(obj != null&&!(obj is global::BravoNor.Engine.Components.MinHealth)){var __new6 = new global::BravoNor.Engine.Components.MinHealth();ProtoReader.NoteObject(__new6, source);obj = (global::BravoNor.Engine.Components.GrantableAbility)ProtoReader.Merge(source, obj, __new6);}

                    var __type6 = (global::BravoNor.Engine.Components.MinHealth)obj;
                    SubItemToken token6 = ProtoReader.StartSubItem(source);
                    obj = Read(__type6, source);
                    ProtoReader.EndSubItem(token6, source);
                    break;
                case 8:
                    // Field 8 needs an existing instance to assign to. If Counters arrives before
                    // any subtype field, this throws because no GrantableAbility can be created.
                    if(obj == null) TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    var field = obj.Counters;
                    var token7 = ProtoReader.StartSubItem(source);
                    // The current Counters value is passed in, so the nested Read can fill the
                    // existing object rather than replace it.
                    field = Read(field, source);
                    ProtoReader.EndSubItem(token7, source);
                    // A null result leaves the existing Counters in place.
                    if (field != null) obj.Counters = field;
                    break;
                default:
                    // Unknown fields are skipped too, but only after an instance exists, so an
                    // unknown field ahead of the subtype field also throws.
                    if(obj == null) TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
                    source.SkipField();
                    break;
            }
        // An empty message, or one with no subtype field, throws here instead of returning null.
        if(obj == null) TypeModel.ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Components.GrantableAbility));
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.Armor obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        // Only the exact Armor type is accepted; derived types throw.
        if (type != typeof(global::BravoNor.Engine.Components.Armor)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.Armor), type);
    {global::BravoNor.Engine.Components.Data.ModifiableInt field = obj.ArmorAmount;
        // A null ArmorAmount is omitted, so no field 1 appears on the wire.
        if (field!=null)
        {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
        var st_ = ProtoWriter.StartSubItem(field, dest);
        Write(field, dest);
        ProtoWriter.EndSubItem(st_, dest);};}
    }
    private static global::BravoNor.Engine.Components.Armor Read(global::BravoNor.Engine.Components.Armor obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Armor(), source);
                    var field = obj.ArmorAmount;
                    var token = ProtoReader.StartSubItem(source);
                    // Any existing ArmorAmount is handed to the ModifiableInt reader, so the
                    // incoming fields are merged into it; if the reader returns null, the old
                    // value stays.
                    field = Read(field, source);
                    ProtoReader.EndSubItem(token, source);
                    if (field != null) obj.ArmorAmount = field;
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Armor(), source);
                    source.SkipField();
                    break;
            }
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.Armor(), source);
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.LaneCombatHistory obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if (type != typeof(global::BravoNor.Engine.Components.LaneCombatHistory)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LaneCombatHistory), type);
        // KilledACard is always written, even when false, so field 1 is present in every
        // LaneCombatHistory message.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        bool val = obj.KilledACard;ProtoWriter.WriteBoolean(val, dest);
        {List<int> lst = obj.PotentialVictims;if (lst!=null)
        {
        // Victims are written one field-2 entry per value, unpacked. The reader below accepts both
        // this form and the packed form.
        foreach(int elem in (List<int>)lst)
        {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(elem, dest);
        }}
        }
    }
    private static global::BravoNor.Engine.Components.LaneCombatHistory Read(global::BravoNor.Engine.Components.LaneCombatHistory obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LaneCombatHistory(), source);
                    bool val2 = source.ReadBoolean();
                    obj.KilledACard = val2;
                    break;
                case 2:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LaneCombatHistory(), source);
                    // The same dual-format list read as in Subtypes, here applied to field 2.
                    // Values are appended to an existing PotentialVictims list.
                    var dest = obj.PotentialVictims;{List<int> __list = dest??new List<int>();if ((source.WireType== WireType.String)){var __will = ProtoReader.StartSubItem(source);while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))__list.Add(source.ReadInt32());ProtoReader.EndSubItem(__will, source);} else {int __fieldNumber=source.FieldNumber; do {__list.Add(source.ReadInt32());}while (source.TryReadFieldHeader(__fieldNumber));}if (dest!=__list) obj.PotentialVictims = __list;};
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LaneCombatHistory(), source);
                    source.SkipField();
                    break;
            }
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LaneCombatHistory(), source);
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.LethalDamageList obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if (type != typeof(global::BravoNor.Engine.Components.LethalDamageList)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.LethalDamageList), type);
        {List<int> lst = obj.PotentialKillers;if (lst!=null)
        {
        // Each killer id is written as a separate unpacked field-1 varint, and a null list writes
        // nothing.
        foreach(int elem in (List<int>)lst)
        {ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(elem, dest);
        }}
        }
    }
    private static global::BravoNor.Engine.Components.LethalDamageList Read(global::BravoNor.Engine.Components.LethalDamageList obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LethalDamageList(), source);
                    // Reads packed or repeated field-1 values and appends them to
                    // PotentialKillers.
                    var dest = obj.PotentialKillers;{List<int> __list = dest??new List<int>();if ((source.WireType== WireType.String)){var __will = ProtoReader.StartSubItem(source);while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))__list.Add(source.ReadInt32());ProtoReader.EndSubItem(__will, source);} else {int __fieldNumber=source.FieldNumber; do {__list.Add(source.ReadInt32());}while (source.TryReadFieldHeader(__fieldNumber));}if (dest!=__list) obj.PotentialKillers = __list;};
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LethalDamageList(), source);
                    source.SkipField();
                    break;
            }
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.LethalDamageList(), source);
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.PlayerIdData obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if (type != typeof(global::BravoNor.Engine.Components.PlayerIdData)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.PlayerIdData), type);
        {string val = obj.PlayerId;if (val!=null) {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);ProtoWriter.WriteString(val, dest);}}
        // EntityId is always written, even when it is zero.
        int val2 = obj.EntityId;ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val2, dest);
    }
    private static global::BravoNor.Engine.Components.PlayerIdData Read(global::BravoNor.Engine.Components.PlayerIdData obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.PlayerIdData(), source);
                    string val = source.ReadString();
                    // PlayerId is assigned only when a string was actually returned, so a null
                    // result never overwrites the existing value.
                    if ((object)val != null) obj.PlayerId = val;
                    break;
                case 2:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.PlayerIdData(), source);
                    int val2 = source.ReadInt32();
                    obj.EntityId = val2;
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.PlayerIdData(), source);
                    source.SkipField();
                    break;
            }
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.PlayerIdData(), source);
        return obj;
    }
    private static void Write(global::BravoNor.Engine.Components.SuperBlockHistory obj, ProtoWriter dest)
    {
        Type type = obj.GetType();
        if (type != typeof(global::BravoNor.Engine.Components.SuperBlockHistory)) ThrowUnexpectedSubtype(typeof(global::BravoNor.Engine.Components.SuperBlockHistory), type);
        {Dictionary<int, bool> map = obj.Rolls;if (map!=null)
        {
        
            // Each dictionary entry becomes its own field-1 sub-message, with the key and value
            // written by the KeyValuePair overload. Entries follow the dictionary's enumeration
            // order, which Dictionary does not guarantee.
            foreach(KeyValuePair<int, bool> kv in map)
            {ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken pairTok_ = ProtoWriter.StartSubItem(null, dest);
            Write(kv, dest);
            ProtoWriter.EndSubItem(pairTok_, dest);
}};}
    }
    private static global::BravoNor.Engine.Components.SuperBlockHistory Read(global::BravoNor.Engine.Components.SuperBlockHistory obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.SuperBlockHistory(), source);
                    // Each entry is read from its own sub-message and added through
                    // ICollection.Add, which for Dictionary throws ArgumentException on a key that
                    // is already present. A key repeated in the stream, or one already held in an
                    // existing Rolls dictionary, therefore makes the read fail rather than
                    // overwrite. Reading continues while the next header is field 1 again.
                    var dest = obj.Rolls;{Dictionary<int, bool> __map = dest ?? new Dictionary<int, bool>();int __fieldNumber=source.FieldNumber; do {KeyValuePair<int, bool> __kv = default(KeyValuePair<int, bool>);SubItemToken t_= ProtoReader.StartSubItem(source);
                              __kv = Read(__kv, source);
                            ProtoReader.EndSubItem(t_, source);
                            ((ICollection<KeyValuePair<int, bool>>)__map).Add(__kv);}while(source.TryReadFieldHeader(__fieldNumber));if (dest!=__map) obj.Rolls = __map;};
                    break;
                default:
                    if(obj == null)
                        ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.SuperBlockHistory(), source);
                    source.SkipField();
                    break;
            }
        // With no fields present, an empty SuperBlockHistory is returned, and Rolls holds whatever
        // its constructor set.
        if(obj == null)
            ProtoReader.NoteObject(obj = new global::BravoNor.Engine.Components.SuperBlockHistory(), source);
        return obj;
    }
}
