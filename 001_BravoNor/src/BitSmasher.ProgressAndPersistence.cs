/*
 * Converts a set of progress and persistence records to and from the protobuf wire format, as
 * static Write and Read overloads on a TypeModel subclass. Each Write emits a record's fields by
 * field number through a ProtoWriter. The matching Read loops over field headers from a
 * ProtoReader until it gets 0, filling the object it was given or creating one. Nested records,
 * list entries and dictionary pairs travel as length-delimited sub-items. Every StartSubItem is
 * paired with an EndSubItem on both sides, so the stream position stays aligned for whatever field
 * follows.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using ProtoBuf;
using BravoNor.Engine.Entities;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;
using BravoNor.Engine.Data;
using BravoNor.Engine.Components.Cards;
using BravoNor.Engine.Components.Actions;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Components.Interfaces;
using BravoNor.Engine.GameStates;
using BravoNor.Engine.Actions.TargetingPriorities;
using BravoNor.Engine.Components.Stats;
using BravoNor.Engine.Quests;
using BravoNor.Engine.Networking;
using BravoNor.Engine.Components.Interfaces.Actions;
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Fills a ModifiableInt from the reader, creating one if a is null. Fields may arrive in any
    /// order. Field 1 sets BaseValue, and each entry of field 2 adds one string-keyed group of
    /// IntModifier lists to ModifierGroups.
    /// </summary>
    static ModifiableInt Read(ModifiableInt a, ProtoReader b)
    {
        int num;
        Dictionary<string, List<IntModifier>> dictionary;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any number of fields, in any order, can be consumed before that.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                // Creating the instance here rather than up front means a caller-supplied object
                // is filled in place. NoteObject registers the new instance with the reader as
                // soon as it exists.
                if (a == null)
                {
                    ProtoReader.NoteObject(a = new ModifiableInt(), b);
                }
                a.BaseValue = b.ReadInt32();
                break;

            case 2:
                if (a == null)
                {
                    ProtoReader.NoteObject(a = new ModifiableInt(), b);
                }
                // If ModifierGroups already holds a dictionary, decoded pairs are appended to it
                // in place; otherwise a fresh dictionary collects them.
                dictionary = a.ModifierGroups;
                Dictionary<string, List<IntModifier>> dictionary2 = dictionary;
                if (dictionary == null)
                {
                    dictionary = new Dictionary<string, List<IntModifier>>();
                }
                // A repeated field arrives as consecutive entries with the same number. The
                // do/while consumes the whole run, and TryReadFieldHeader only advances when the
                // next header matches this number.
                int fieldNumber = b.FieldNumber;
                do
                {
                    ICollection<KeyValuePair<string, List<IntModifier>>> collection = dictionary;
                    KeyValuePair<string, List<IntModifier>> item = default(KeyValuePair<string, List<IntModifier>>);
                    SubItemToken token = ProtoReader.StartSubItem(b);
                    // Each pair is decoded inside its own sub-item by the KeyValuePair overload of
                    // Read. Adding through ICollection on a Dictionary throws ArgumentException if
                    // a key repeats.
                    item = Read(item, b);
                    ProtoReader.EndSubItem(token, b);
                    collection.Add(item);
                }
                while (b.TryReadFieldHeader(fieldNumber));
                // The property is assigned only when a new dictionary was created. When the
                // existing one was used, it has already been updated in place. For example, a
                // second run of field 2 after other fields finds the dictionary from the first run
                // and simply appends to it.
                dictionary = dictionary == dictionary2 ? null : dictionary;
                if (dictionary != null)
                {
                    a.ModifierGroups = dictionary;
                }
                break;

            // Unknown field numbers are skipped rather than rejected, so data carrying extra
            // fields still loads.
            default:
                if (a == null)
                {
                    ProtoReader.NoteObject(a = new ModifiableInt(), b);
                }
                b.SkipField();
                break;
            }
        }
        // An empty message never enters the loop, so this guarantees a non-null result even when
        // no fields were present.
        if (a == null)
        {
            ProtoReader.NoteObject(a = new ModifiableInt(), b);
        }
        return a;
    }

	/// <summary>
	/// Writes each entry of TableEntries as a separate field 1. A null list writes nothing, and the
	/// reader then leaves TableEntries untouched.
	/// </summary>
	static void Write(SuperBlockTable a, ProtoWriter b)
	{
		// Only the exact type is accepted. A subclass would throw here instead of silently losing
		// its extra members.
		if (a.GetType() != typeof(SuperBlockTable))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SuperBlockTable), a.GetType());
		}
		List<SuperBlockTableEntry> tableEntries = a.TableEntries;
		if (tableEntries == null)
		{
			return;
		}
		List<SuperBlockTableEntry> list = tableEntries;
		int count = list.Count;
		SuperBlockTableEntry superBlockTableEntry;
		SubItemToken token;
		for (int num = 0; num < count; num++)
		{
			superBlockTableEntry = list[num];
			// WireType.String marks a length-prefixed payload. Here it frames an embedded entry,
			// not text.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// The token marks where the entry's length prefix belongs. EndSubItem closes it, so
			// the nested Write must run between the two calls.
			token = ProtoWriter.StartSubItem(superBlockTableEntry, b);
			Write(superBlockTableEntry, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Rebuilds a SuperBlockTable from repeated field 1. For example, a table written with two
	/// entries produces two field-1 headers. The first is matched by the switch, the second by
	/// TryReadFieldHeader, and the loop stops at the next header or at the end.
	/// </summary>
	static SuperBlockTable Read(SuperBlockTable a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SuperBlockTable(), b);
				}
				List<SuperBlockTableEntry> list = a.TableEntries;
				List<SuperBlockTableEntry> list2 = list;
				if (list == null)
				{
					list = new List<SuperBlockTableEntry>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
                    List<SuperBlockTableEntry> obj = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					// Passing null makes the entry overload create a new SuperBlockTableEntry for
					// every item instead of reusing one.
					SuperBlockTableEntry item = Read((SuperBlockTableEntry)null, b);
					ProtoReader.EndSubItem(token, b);
					obj.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// The same rule as for dictionaries applies: only a newly created list is
				// assigned, and an existing list has already been appended to in place.
				list = ((list == list2) ? null : list);
				if (list != null)
				{
					a.TableEntries = list;
				}
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SuperBlockTable(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new SuperBlockTable(), b);
		}
		return a;
	}

	/// <summary>
	/// Both ints are always written, including zero, so a round trip restores explicit zeros rather
	/// than relying on defaults.
	/// </summary>
	static void Write(SuperBlockTableEntry a, ProtoWriter b)
	{
		if (a.GetType() != typeof(SuperBlockTableEntry))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SuperBlockTableEntry), a.GetType());
		}
		int rngWeight = a.RngWeight;
		// Int32 values go out as varints. A negative weight or charge still round-trips, but it
		// takes the full ten-byte varint form.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(rngWeight, b);
		int chargeAmount = a.ChargeAmount;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(chargeAmount, b);
	}

	/// <summary>
	/// Reads RngWeight from field 1 and ChargeAmount from field 2. If a field is absent, the
	/// property keeps whatever the new or supplied instance already held.
	/// </summary>
	static SuperBlockTableEntry Read(SuperBlockTableEntry a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SuperBlockTableEntry(), b);
				}
				a.RngWeight = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SuperBlockTableEntry(), b);
				}
				a.ChargeAmount = b.ReadInt32();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SuperBlockTableEntry(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new SuperBlockTableEntry(), b);
		}
		return a;
	}

	/// <summary>
	/// Same two-int layout as SuperBlockTableEntry: Wins is field 1 and Losses is field 2, both
	/// always written.
	/// </summary>
	static void Write(NodeWinLossRecord a, ProtoWriter b)
	{
		if (a.GetType() != typeof(NodeWinLossRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(NodeWinLossRecord), a.GetType());
		}
		int wins = a.Wins;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(wins, b);
		int losses = a.Losses;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(losses, b);
	}

	/// <summary>
	/// Mirrors the writer. A record missing both fields comes back as a freshly constructed
	/// NodeWinLossRecord.
	/// </summary>
	static NodeWinLossRecord Read(NodeWinLossRecord a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new NodeWinLossRecord(), b);
				}
				a.Wins = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new NodeWinLossRecord(), b);
				}
				a.Losses = b.ReadInt32();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new NodeWinLossRecord(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new NodeWinLossRecord(), b);
		}
		return a;
	}

	/// <summary>
	/// Serializes the NodeRecords dictionary as repeated field 1, one key/value pair per sub-item.
	/// Entries are emitted in the dictionary's enumeration order.
	/// </summary>
	static void Write(ProgressionNodeRecord a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ProgressionNodeRecord))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProgressionNodeRecord), a.GetType());
		}
		Dictionary<int, NodeWinLossRecord> nodeRecords = a.NodeRecords;
		if (nodeRecords == null)
		{
			return;
		}
		Dictionary<int, NodeWinLossRecord> dictionary = nodeRecords;
		SubItemToken token;
		foreach (KeyValuePair<int, NodeWinLossRecord> item in dictionary)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// Unlike the list writer, a null object is passed for each pair. The pair is a struct
			// built during enumeration, not a tracked reference.
			token = ProtoWriter.StartSubItem(null, b);
			Write(item, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Rebuilds NodeRecords from repeated field 1, appending to an existing dictionary if one is
	/// present. A key that appears twice in the stream makes the Add throw.
	/// </summary>
	static ProgressionNodeRecord Read(ProgressionNodeRecord a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new ProgressionNodeRecord(), b);
				}
				Dictionary<int, NodeWinLossRecord> dictionary = a.NodeRecords;
				Dictionary<int, NodeWinLossRecord> dictionary2 = dictionary;
				if (dictionary == null)
				{
					dictionary = new Dictionary<int, NodeWinLossRecord>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					// Adding through ICollection lets the decoded KeyValuePair be inserted whole,
					// without splitting it into key and value.
					ICollection<KeyValuePair<int, NodeWinLossRecord>> collection = dictionary;
					KeyValuePair<int, NodeWinLossRecord> item = default(KeyValuePair<int, NodeWinLossRecord>);
					SubItemToken token = ProtoReader.StartSubItem(b);
					item = Read(item, b);
					ProtoReader.EndSubItem(token, b);
					collection.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				dictionary = dictionary == dictionary2 ? null : dictionary;
				if (dictionary != null)
				{
					a.NodeRecords = dictionary;
				}
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new ProgressionNodeRecord(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new ProgressionNodeRecord(), b);
		}
		return a;
	}

	/// <summary>
	/// Writes the top-level ProgressionNodeRecords dictionary. Each value's own dictionary is
	/// nested one sub-item deeper through the pair writer.
	/// </summary>
	static void Write(ProgressionData a, ProtoWriter b)
	{
		if (a.GetType() != typeof(ProgressionData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ProgressionData), a.GetType());
		}
		Dictionary<int, ProgressionNodeRecord> progressionNodeRecords = a.ProgressionNodeRecords;
		if (progressionNodeRecords == null)
		{
			return;
		}
		Dictionary<int, ProgressionNodeRecord> dictionary = progressionNodeRecords;
		SubItemToken token;
		foreach (KeyValuePair<int, ProgressionNodeRecord> item in dictionary)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			token = ProtoWriter.StartSubItem(null, b);
			Write(item, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Decodes ProgressionNodeRecords with the same append-or-create rule. Each pair read recurses
	/// through the KeyValuePair overload into the nested record.
	/// </summary>
	static ProgressionData Read(ProgressionData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new ProgressionData(), b);
				}
				Dictionary<int, ProgressionNodeRecord> dictionary = a.ProgressionNodeRecords;
				Dictionary<int, ProgressionNodeRecord> dictionary2 = dictionary;
				if (dictionary == null)
				{
					dictionary = new Dictionary<int, ProgressionNodeRecord>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					ICollection<KeyValuePair<int, ProgressionNodeRecord>> collection = dictionary;
					KeyValuePair<int, ProgressionNodeRecord> item = default(KeyValuePair<int, ProgressionNodeRecord>);
					SubItemToken token = ProtoReader.StartSubItem(b);
					item = Read(item, b);
					ProtoReader.EndSubItem(token, b);
					collection.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				dictionary = dictionary == dictionary2 ? null : dictionary;
				if (dictionary != null)
				{
					a.ProgressionNodeRecords = dictionary;
				}
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new ProgressionData(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new ProgressionData(), b);
		}
		return a;
	}

	/// <summary>
	/// Writes the string-to-string SpkiHashCacheRecords dictionary, one pair per field-1 sub-item.
	/// A null dictionary emits no fields.
	/// </summary>
	static void Write(SpkiHashCache a, ProtoWriter b)
	{
		if (a.GetType() != typeof(SpkiHashCache))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SpkiHashCache), a.GetType());
		}
		Dictionary<string, string> spkiHashCacheRecords = a.SpkiHashCacheRecords;
		if (spkiHashCacheRecords == null)
		{
			return;
		}
		Dictionary<string, string> dictionary = spkiHashCacheRecords;
		SubItemToken token;
		foreach (KeyValuePair<string, string> item in dictionary)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			token = ProtoWriter.StartSubItem(null, b);
			Write(item, b);
			ProtoWriter.EndSubItem(token, b);
		}
	}

	/// <summary>
	/// Rebuilds the string dictionary, appending to an existing one when present. The dictionary
	/// uses default string equality, so keys are compared case-sensitively.
	/// </summary>
	static SpkiHashCache Read(SpkiHashCache a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SpkiHashCache(), b);
				}
				Dictionary<string, string> dictionary = a.SpkiHashCacheRecords;
				Dictionary<string, string> dictionary2 = dictionary;
				if (dictionary == null)
				{
					dictionary = new Dictionary<string, string>();
				}
				int fieldNumber = b.FieldNumber;
				do
				{
					ICollection<KeyValuePair<string, string>> collection = dictionary;
					KeyValuePair<string, string> item = default(KeyValuePair<string, string>);
					SubItemToken token = ProtoReader.StartSubItem(b);
					item = Read(item, b);
					ProtoReader.EndSubItem(token, b);
					collection.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				dictionary = dictionary == dictionary2 ? null : dictionary;
				if (dictionary != null)
				{
					a.SpkiHashCacheRecords = dictionary;
				}
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new SpkiHashCache(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new SpkiHashCache(), b);
		}
		return a;
	}

	/// <summary>
	/// Writes FunnelVersion, LastCompletedFunnelEvent and TimeSpentSoFarOnCurrentEvent as fields 1
	/// to 3, every one written even when zero.
	/// </summary>
	static void Write(FunnelPersistence a, ProtoWriter b)
	{
		if (a.GetType() != typeof(FunnelPersistence))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(FunnelPersistence), a.GetType());
		}
		int funnelVersion = a.FunnelVersion;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(funnelVersion, b);
		int lastCompletedFunnelEvent = a.LastCompletedFunnelEvent;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(lastCompletedFunnelEvent, b);
		int timeSpentSoFarOnCurrentEvent = a.TimeSpentSoFarOnCurrentEvent;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, b);
	}

	/// <summary>
	/// Each of the three fields is optional on read. A message containing only field 3 yields a new
	/// instance with just TimeSpentSoFarOnCurrentEvent set.
	/// </summary>
	static FunnelPersistence Read(FunnelPersistence a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new FunnelPersistence(), b);
				}
				a.FunnelVersion = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new FunnelPersistence(), b);
				}
				a.LastCompletedFunnelEvent = b.ReadInt32();
				break;
			case 3:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new FunnelPersistence(), b);
				}
				a.TimeSpentSoFarOnCurrentEvent = b.ReadInt32();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new FunnelPersistence(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new FunnelPersistence(), b);
		}
		return a;
	}

	/// <summary>
	/// The layout matches FunnelPersistence: three always-written ints as fields 1 to 3.
	/// </summary>
	static void Write(UIBehaviorProgressPersistence a, ProtoWriter b)
	{
		if (a.GetType() != typeof(UIBehaviorProgressPersistence))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UIBehaviorProgressPersistence), a.GetType());
		}
		int uIBehaviorEntrySource = a.UIBehaviorEntrySource;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(uIBehaviorEntrySource, b);
		int uIBehaviorType = a.UIBehaviorType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(uIBehaviorType, b);
		int timeSpentSoFarOnCurrentEvent = a.TimeSpentSoFarOnCurrentEvent;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		ProtoWriter.WriteInt32(timeSpentSoFarOnCurrentEvent, b);
	}

	/// <summary>
	/// Reads the three ints by field number. Unknown numbers are skipped, and a missing field
	/// leaves that property as constructed.
	/// </summary>
	static UIBehaviorProgressPersistence Read(UIBehaviorProgressPersistence a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new UIBehaviorProgressPersistence(), b);
				}
				a.UIBehaviorEntrySource = b.ReadInt32();
				break;
			case 2:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new UIBehaviorProgressPersistence(), b);
				}
				a.UIBehaviorType = b.ReadInt32();
				break;
			case 3:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new UIBehaviorProgressPersistence(), b);
				}
				a.TimeSpentSoFarOnCurrentEvent = b.ReadInt32();
				break;
			default:
				if (a == null)
				{
					ProtoReader.NoteObject(a = new UIBehaviorProgressPersistence(), b);
				}
				b.SkipField();
				break;
			}
		}
		if (a == null)
		{
			ProtoReader.NoteObject(a = new UIBehaviorProgressPersistence(), b);
		}
		return a;
	}

	/// <summary>
	/// Has no exact-type check. IsHero is always written as field 1.
	/// </summary>
	static void Write(BoosterPackContents a, ProtoWriter b)
	{
		bool isHero = a.IsHero;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteBoolean(isHero, b);
		// Id is written only when non-null, so a null Id produces no field 2 and the reader keeps
		// its current Id.
		string id = a.Id;
		if (id != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(id, b);
		}
	}

	/// <summary>
	/// Never creates an instance or calls NoteObject; it writes straight into the a it receives and
	/// returns it.
	/// </summary>
	static BoosterPackContents Read(BoosterPackContents a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				a.IsHero = b.ReadBoolean();
				break;
			case 2:
				// The null check mirrors the writer, so Id is assigned only when a string was
				// actually decoded.
				string id = b.ReadString();
				if (id != null)
				{
					a.Id = id;
				}
				break;
			default:
				b.SkipField();
				break;
			}
		}
		return a;
	}
}
