public partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes one faction entry. Field 1 holds the faction as a fixed number, and field 2 repeats
    /// once per text pair, each pair nested as its own length-prefixed sub-message. A null list and
    /// an empty list both write no field 2, so they read back the same way.
    /// </summary>
    static void Write(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp0 = obj.Key;
        // The header goes out before the faction is checked, so an unknown faction throws after
        // the header bytes are already in the writer.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    // The wire numbers are fixed here rather than taken from the enum's underlying values, so
    // renumbering the enum does not change the format. For example, Zombie always goes out as 1,
    // and any value outside the three cases throws through the writer.
    switch (tmp0)
    {
    case BravoNor.Engine.FactionType.Plant: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
    case BravoNor.Engine.FactionType.Zombie: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
    case BravoNor.Engine.FactionType.NoFaction: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
    default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp0); break;
    }
        var tmp1 = obj.Value;
        // A null list is skipped entirely rather than written as an empty repeated field.
        if (tmp1 is object)
        {
            var list = tmp1;
            for (int i = 0; i < list.Count; ++i)
            {
                var tmp2 = list[i];
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    // The pair is a struct, so no instance is handed to the writer. The token
                    // returned here must be passed to EndSubItem to close this sub-message after
                    // the pair's own fields are written.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(tmp2, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
    /// sub-message, so fields may arrive in any order and unknown numbers are skipped. Starting
    /// values come from the passed pair: a missing field 1 keeps value.Key, and a missing field 2
    /// keeps value.Value, which is null when a default pair is passed.
    /// </summary>
    static System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> Read(System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>> value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.FactionType enumValue = default(BravoNor.Engine.FactionType);
        
        BravoNor.Engine.FactionType keyTmp = value.Key;
        var tmp0 = value.Value;
        System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> secTmp2 = tmp0;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
    switch (num)
    {
    case 1:
        // Maps the wire number back to the faction by the same fixed table as Write. For example,
        // 2 becomes NoFaction and 7 throws.
        int tmp1 = source.ReadInt32();
    switch (tmp1)
    {
    case 0: enumValue = BravoNor.Engine.FactionType.Plant; break;
    case 1: enumValue = BravoNor.Engine.FactionType.Zombie; break;
    case 2: enumValue = BravoNor.Engine.FactionType.NoFaction; break;
    default: source.ThrowEnumException(typeof(BravoNor.Engine.FactionType), tmp1); break;
    }
        keyTmp = enumValue;
        break;
    case 2:
        var tmp2 = secTmp2;
        // The list is created only when the first entry arrives and is reused afterwards, so field
        // 2 entries separated by other fields still collect into one list.
        if (secTmp2 is null)
        {
            secTmp2 = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
        }
        int field1 = source.FieldNumber;
        // Consumes every consecutive field 2 entry in one pass. TryReadFieldHeader advances only
        // when the next header carries the same field number, leaving any other header for the
        // outer loop.
        do
        {
            var tmp5 = secTmp2;
            // Each entry starts from a default pair, so the nested Read fills it only from the
            // bytes between StartSubItem and EndSubItem.
            System.Collections.Generic.KeyValuePair<string, string> pair = default(System.Collections.Generic.KeyValuePair<string, string>);
            System.Collections.Generic.KeyValuePair<string, string> tmp3 = pair;
            ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
            System.Collections.Generic.KeyValuePair<string, string> tmp4 = Read(tmp3, source);
            ProtoBuf.ProtoReader.EndSubItem(token0, source);
            tmp5.Add(tmp4);
        }
        while (source.TryReadFieldHeader(field1));
        var tmp6 = ReferenceEquals(tmp2, secTmp2) ? null : secTmp2;
        if (tmp6 is object)
        {
            secTmp2 = tmp6;
        }

        break;
    default:
        source.SkipField();
        break;
    }
        }
        // A new pair is built because KeyValuePair is immutable; the passed value only seeds the
        // starting key and list.
        value = new System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>(keyTmp, secTmp2);
        return value;
    }
    /// <summary>
    /// Writes a name and its deck lists. Field 1 is the name, skipped when null, and field 2
    /// repeats once per deck, each nested as a sub-message written by the deck overload of Write.
    /// </summary>
    static void Write(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp0 = obj.Key;
        if (tmp0 is object)
        {
            var tmp1 = tmp0;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        var tmp2 = obj.Value;
        if (tmp2 is object)
        {
            var list = tmp2;
            for (int i = 0; i < list.Count; ++i)
            {
                var tmp3 = list[i];
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
                    Write(tmp3, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Mirrors the faction reader with a string key. A null or absent name keeps value.Key, and
    /// decks are appended in wire order to value.Value, or to a new list when that is null.
    /// </summary>
    static System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> Read(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>> value, ProtoBuf.ProtoReader source)
    {
        string keyTmp = value.Key;
        var tmp0 = value.Value;
        System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList> secTmp1 = tmp0;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
    switch (num)
    {
    case 1:
        string tmp1 = source.ReadString();
        if (tmp1 is object)
        {
            keyTmp = tmp1;
        }
        break;
    case 2:
        var tmp2 = secTmp1;
        if (secTmp1 is null)
        {
            secTmp1 = new System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>();
        }
        int field1 = source.FieldNumber;
        do
        {
            var tmp4 = secTmp1;
            ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
            // Each deck is read starting from its default, so no state carries over from the
            // previous entry.
            BravoNor.Engine.Data.CustomDeckList tmp3 = Read(default(BravoNor.Engine.Data.CustomDeckList), source);
            ProtoBuf.ProtoReader.EndSubItem(token0, source);
            tmp4.Add(tmp3);
        }
        while (source.TryReadFieldHeader(field1));
        var tmp5 = ReferenceEquals(tmp2, secTmp1) ? null : secTmp1;
        if (tmp5 is object)
        {
            secTmp1 = tmp5;
        }

        break;
    default:
        source.SkipField();
        break;
    }
        }
        value = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>(keyTmp, secTmp1);
        return value;
    }
    /// <summary>
    /// Writes a quest state as field 1 with a fixed number, from 0 for BEFORE_STARTED to 4 for
    /// COMPLETE; any other value throws.
    /// </summary>
    static void Write(BravoNor.Engine.Data.QuestProgression.ProgressionState obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp1 = obj;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (tmp1)
        {
    case BravoNor.Engine.Data.QuestProgression.ProgressionState.BEFORE_STARTED: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
    case BravoNor.Engine.Data.QuestProgression.ProgressionState.IN_PROGRESS: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
    case BravoNor.Engine.Data.QuestProgression.ProgressionState.QUEST_COMPLETE_PENDING_SCHEMEVALUES: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
    case BravoNor.Engine.Data.QuestProgression.ProgressionState.ATTEMPT_RESET_PENDING_SCHEMEVALUES: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
    case BravoNor.Engine.Data.QuestProgression.ProgressionState.COMPLETE: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
    default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1); break;
        }
    }
    /// <summary>
    /// Reads only the bare number, with no field header of its own, and ignores the passed value.
    /// For example, 3 yields ATTEMPT_RESET_PENDING_SCHEMEVALUES, while 5 or any negative number
    /// throws.
    /// </summary>
    static BravoNor.Engine.Data.QuestProgression.ProgressionState Read(BravoNor.Engine.Data.QuestProgression.ProgressionState value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Data.QuestProgression.ProgressionState enumValue = default(BravoNor.Engine.Data.QuestProgression.ProgressionState);
        
        int tmp1 = source.ReadInt32();
    switch (tmp1)
    {
    case 0: enumValue = BravoNor.Engine.Data.QuestProgression.ProgressionState.BEFORE_STARTED; break;
    case 1: enumValue = BravoNor.Engine.Data.QuestProgression.ProgressionState.IN_PROGRESS; break;
    case 2: enumValue = BravoNor.Engine.Data.QuestProgression.ProgressionState.QUEST_COMPLETE_PENDING_SCHEMEVALUES; break;
    case 3: enumValue = BravoNor.Engine.Data.QuestProgression.ProgressionState.ATTEMPT_RESET_PENDING_SCHEMEVALUES; break;
    case 4: enumValue = BravoNor.Engine.Data.QuestProgression.ProgressionState.COMPLETE; break;
    default: source.ThrowEnumException(typeof(BravoNor.Engine.Data.QuestProgression.ProgressionState), tmp1); break;
    }
        return enumValue;
    }
    /// <summary>
    /// Writes a move kind as field 1 with a fixed number, from 0 for CARD to 11 for RECRUIT. A kind
    /// missing from this table, including any added to the enum later, throws on write.
    /// </summary>
    static void Write(BravoNor.Engine.Dtos.PlayType obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp1 = obj;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (tmp1)
        {
    case BravoNor.Engine.Dtos.PlayType.CARD: ProtoBuf.ProtoWriter.WriteInt32(0, dest); break;
    case BravoNor.Engine.Dtos.PlayType.TRICK: ProtoBuf.ProtoWriter.WriteInt32(1, dest); break;
    case BravoNor.Engine.Dtos.PlayType.ABILITY: ProtoBuf.ProtoWriter.WriteInt32(2, dest); break;
    case BravoNor.Engine.Dtos.PlayType.PASS: ProtoBuf.ProtoWriter.WriteInt32(3, dest); break;
    case BravoNor.Engine.Dtos.PlayType.MULLIGAN: ProtoBuf.ProtoWriter.WriteInt32(4, dest); break;
    case BravoNor.Engine.Dtos.PlayType.ENCHANTMENT: ProtoBuf.ProtoWriter.WriteInt32(5, dest); break;
    case BravoNor.Engine.Dtos.PlayType.KEYWORD: ProtoBuf.ProtoWriter.WriteInt32(6, dest); break;
    case BravoNor.Engine.Dtos.PlayType.CONCEDE: ProtoBuf.ProtoWriter.WriteInt32(7, dest); break;
    case BravoNor.Engine.Dtos.PlayType.TARGETED_ABILITY: ProtoBuf.ProtoWriter.WriteInt32(8, dest); break;
    case BravoNor.Engine.Dtos.PlayType.TARGETED_KEYWORD: ProtoBuf.ProtoWriter.WriteInt32(9, dest); break;
    case BravoNor.Engine.Dtos.PlayType.FORECAST: ProtoBuf.ProtoWriter.WriteInt32(10, dest); break;
    case BravoNor.Engine.Dtos.PlayType.RECRUIT: ProtoBuf.ProtoWriter.WriteInt32(11, dest); break;
    default: ProtoBuf.ProtoWriter.ThrowEnumException(dest, tmp1); break;
        }
    }
    /// <summary>
    /// Reads the bare number and maps it back by the same table as Write. For example, 10 yields
    /// FORECAST, and a number above 11 or below 0 throws.
    /// </summary>
    static BravoNor.Engine.Dtos.PlayType Read(BravoNor.Engine.Dtos.PlayType value, ProtoBuf.ProtoReader source)
    {
        BravoNor.Engine.Dtos.PlayType enumValue = default(BravoNor.Engine.Dtos.PlayType);
        
        int tmp1 = source.ReadInt32();
    switch (tmp1)
    {
    case 0: enumValue = BravoNor.Engine.Dtos.PlayType.CARD; break;
    case 1: enumValue = BravoNor.Engine.Dtos.PlayType.TRICK; break;
    case 2: enumValue = BravoNor.Engine.Dtos.PlayType.ABILITY; break;
    case 3: enumValue = BravoNor.Engine.Dtos.PlayType.PASS; break;
    case 4: enumValue = BravoNor.Engine.Dtos.PlayType.MULLIGAN; break;
    case 5: enumValue = BravoNor.Engine.Dtos.PlayType.ENCHANTMENT; break;
    case 6: enumValue = BravoNor.Engine.Dtos.PlayType.KEYWORD; break;
    case 7: enumValue = BravoNor.Engine.Dtos.PlayType.CONCEDE; break;
    case 8: enumValue = BravoNor.Engine.Dtos.PlayType.TARGETED_ABILITY; break;
    case 9: enumValue = BravoNor.Engine.Dtos.PlayType.TARGETED_KEYWORD; break;
    case 10: enumValue = BravoNor.Engine.Dtos.PlayType.FORECAST; break;
    case 11: enumValue = BravoNor.Engine.Dtos.PlayType.RECRUIT; break;
    default: source.ThrowEnumException(typeof(BravoNor.Engine.Dtos.PlayType), tmp1); break;
    }
        return enumValue;
    }
    /// <summary>
    /// Writes a named number table. The name goes out as field 1 when not null, then each entry
    /// goes out as its own field 2 sub-message holding the key and value pair.
    /// </summary>
    static void Write(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp0 = obj.Key;
        if (tmp0 is object)
        {
            var tmp1 = tmp0;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        var tmp2 = obj.Value;
        if (tmp2 is object)
        {
            var dict = tmp2;
            // Entries go out in the dictionary's enumeration order; Read rebuilds the table by
            // key, so that order carries no meaning.
            foreach (System.Collections.Generic.KeyValuePair<int, int> tmp3 in dict)
            {
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
                    Write(tmp3, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Same reading pattern as the other named entries, except that entries are added by key into
    /// value.Value, or into a new dictionary when that is null.
    /// </summary>
    static System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> Read(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>> value, ProtoBuf.ProtoReader source)
    {
        string keyTmp = value.Key;
        var tmp0 = value.Value;
        System.Collections.Generic.Dictionary<int, int> secTmp1 = tmp0;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
    switch (num)
    {
    case 1:
        string tmp1 = source.ReadString();
        if (tmp1 is object)
        {
            keyTmp = tmp1;
        }
        break;
    case 2:
        var tmp2 = secTmp1;
        if (secTmp1 is null)
        {
            secTmp1 = new System.Collections.Generic.Dictionary<int, int>();
        }
        int field1 = source.FieldNumber;
        do
        {
            var tmp4 = secTmp1;
            System.Collections.Generic.KeyValuePair<int, int> pair = default(System.Collections.Generic.KeyValuePair<int, int>);
            System.Collections.Generic.KeyValuePair<int, int> tmp3 = pair;
            ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoReader.StartSubItem(source);
            System.Collections.Generic.KeyValuePair<int, int> tmp5 = Read(tmp3, source);
            ProtoBuf.ProtoReader.EndSubItem(token0, source);
            // Add throws on a key already present. A stream carrying the same key twice, or a
            // passed dictionary that already holds that key, fails instead of overwriting.
            tmp4.Add(tmp5.Key, tmp5.Value);
        }
        while (source.TryReadFieldHeader(field1));
        var tmp6 = ReferenceEquals(tmp2, secTmp1) ? null : secTmp1;
        if (tmp6 is object)
        {
            secTmp1 = tmp6;
        }

        break;
    default:
        source.SkipField();
        break;
    }
        }
        value = new System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>>(keyTmp, secTmp1);
        return value;
    }
    /// <summary>
    /// Writes a named counter. The name goes out as field 1 when not null, and the count always
    /// goes out as field 2, even when it is zero.
    /// </summary>
    static void Write(System.Collections.Generic.KeyValuePair<string, long> obj, ProtoBuf.ProtoWriter dest)
    {
        var tmp0 = obj.Key;
        if (tmp0 is object)
        {
            var tmp1 = tmp0;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        long tmp2 = obj.Value;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        // Written as a plain varint, a negative count such as -1 takes ten bytes on the wire,
        // while small positive counts take one or two.
        ProtoBuf.ProtoWriter.WriteInt64(tmp2, dest);
    }
    /// <summary>
    /// An absent name keeps value.Key and an absent count keeps value.Value. When field 2 appears
    /// more than once, the last one read wins.
    /// </summary>
    static System.Collections.Generic.KeyValuePair<string, long> Read(System.Collections.Generic.KeyValuePair<string, long> value, ProtoBuf.ProtoReader source)
    {
        string keyTmp = value.Key;
        long secTmp1 = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
    switch (num)
    {
    case 1:
        string tmp0 = source.ReadString();
        if (tmp0 is object)
        {
            keyTmp = tmp0;
        }
        break;
    case 2:
        long tmp1 = source.ReadInt64();
        secTmp1 = tmp1;
        break;
    default:
        source.SkipField();
        break;
    }
        }
        value = new System.Collections.Generic.KeyValuePair<string, long>(keyTmp, secTmp1);
        return value;
    }
    /// <summary>
    /// Looks up the key assigned to a type in knownTypes and returns -1 when the type is not
    /// registered there.
    /// </summary>
    protected override int GetKeyImpl(System.Type type)
    {
        if (knownTypes.TryGetValue(type, out var result))
        {
            return result;
        }

        return -1;
    }
}
#pragma warning restore CS0169, CS0649, CS1591, CS0612, CS0419, CS3021, CS8981
