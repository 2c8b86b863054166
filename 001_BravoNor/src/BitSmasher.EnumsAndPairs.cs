/*
 * Converts the engine's option enums and key/value pairs to and from protobuf wire data, using
 * private static Write and Read overloads on a TypeModel subclass that are chosen by parameter
 * type. Each enum Write emits field 1 as a varint holding a fixed small integer per member and
 * throws through the writer for any other value. Each enum Read maps those integers back and
 * throws for unknown numbers. Pair writers put the key in field 1 and the value in field 2,
 * nesting messages as length-prefixed sub-items between matching StartSubItem and EndSubItem
 * calls. Pair readers loop over field headers until none remain, skip unknown fields, and start
 * from the passed-in pair, so absent fields keep its values.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using BravoNor.Engine.Effects;
using ProtoBuf;
using ProtoBuf.Serializers;
#pragma warning disable CS1591, CS0612, CS3021, IDE1006

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// The field 1 header is written before the switch, so each case only supplies the varint
	/// payload: Entity becomes 0 and Zone becomes 1. Any other value, such as an out-of-range cast
	/// integer, reaches ThrowEnumException after the header has already gone out.
	/// </summary>
	private static void Write(TargetScopeType a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case TargetScopeType.Entity:
			ProtoWriter.WriteInt32(0, b);
			break;
		case TargetScopeType.Zone:
			ProtoWriter.WriteInt32(1, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	/// <summary>
	/// Reads a varint whose header was already consumed by the caller and maps 0 to Entity and 1 to
	/// Zone. The incoming a is not consulted, so the result depends only on the wire value.
	/// </summary>
	private static TargetScopeType Read(TargetScopeType a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return TargetScopeType.Entity;
		case 1:
			return TargetScopeType.Zone;
		default:
			// protobuf-net's ThrowEnumException raises an exception for unknown numbers such as 2,
			// so the default return after it is not reached.
			b.ThrowEnumException(typeof(TargetScopeType), num);
			return default(TargetScopeType);
		}
	}

	/// <summary>
	/// The numbering must match the Read overload below: ProtoId is 0, Attack is 1 and
	/// CurrentHealth is 2. A new member needs a case in both switches, or it throws on write and is
	/// rejected on read.
	/// </summary>
	private static void Write(TargetScopeSortValue a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case TargetScopeSortValue.ProtoId:
			ProtoWriter.WriteInt32(0, b);
			break;
		case TargetScopeSortValue.Attack:
			ProtoWriter.WriteInt32(1, b);
			break;
		case TargetScopeSortValue.CurrentHealth:
			ProtoWriter.WriteInt32(2, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	/// <summary>
	/// Inverse of the writer above. For example, wire value 1 yields Attack, while 3 throws.
	/// </summary>
	private static TargetScopeSortValue Read(TargetScopeSortValue a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return TargetScopeSortValue.ProtoId;
		case 1:
			return TargetScopeSortValue.Attack;
		case 2:
			return TargetScopeSortValue.CurrentHealth;
		default:
			b.ThrowEnumException(typeof(TargetScopeSortValue), num);
			return default(TargetScopeSortValue);
		}
	}

	/// <summary>
	/// Random is 0, LowToHigh is 1 and HighToLow is 2, mirrored exactly by the reader that follows.
	/// </summary>
	private static void Write(TargetScopeSortMethod a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case TargetScopeSortMethod.Random:
			ProtoWriter.WriteInt32(0, b);
			break;
		case TargetScopeSortMethod.LowToHigh:
			ProtoWriter.WriteInt32(1, b);
			break;
		case TargetScopeSortMethod.HighToLow:
			ProtoWriter.WriteInt32(2, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	private static TargetScopeSortMethod Read(TargetScopeSortMethod a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return TargetScopeSortMethod.Random;
		case 1:
			return TargetScopeSortMethod.LowToHigh;
		case 2:
			return TargetScopeSortMethod.HighToLow;
		default:
			b.ThrowEnumException(typeof(TargetScopeSortMethod), num);
			return default(TargetScopeSortMethod);
		}
	}

	/// <summary>
	/// Neighbours is written as 0 and All as 1. Any other value throws instead of being written as
	/// a raw number.
	/// </summary>
	private static void Write(AdditionalTargetType a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case AdditionalTargetType.Neighbours:
			ProtoWriter.WriteInt32(0, b);
			break;
		case AdditionalTargetType.All:
			ProtoWriter.WriteInt32(1, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	private static AdditionalTargetType Read(AdditionalTargetType a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return AdditionalTargetType.Neighbours;
		case 1:
			return AdditionalTargetType.All;
		default:
			b.ThrowEnumException(typeof(AdditionalTargetType), num);
			return default(AdditionalTargetType);
		}
	}

	/// <summary>
	/// All is 0 and Any is 1. Because 0 is the protobuf default, All is also what a reader sees
	/// from a zero varint.
	/// </summary>
	private static void Write(QueryEntityConditionEvaluationType a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case QueryEntityConditionEvaluationType.All:
			ProtoWriter.WriteInt32(0, b);
			break;
		case QueryEntityConditionEvaluationType.Any:
			ProtoWriter.WriteInt32(1, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	private static QueryEntityConditionEvaluationType Read(QueryEntityConditionEvaluationType a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return QueryEntityConditionEvaluationType.All;
		case 1:
			return QueryEntityConditionEvaluationType.Any;
		default:
			b.ThrowEnumException(typeof(QueryEntityConditionEvaluationType), num);
			return default(QueryEntityConditionEvaluationType);
		}
	}

	/// <summary>
	/// The six members map to 0 through 5 in declaration order, with None as 0. Reordering these
	/// cases would change the meaning of data that is already stored.
	/// </summary>
	private static void Write(EffectValue a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case EffectValue.None:
			ProtoWriter.WriteInt32(0, b);
			break;
		case EffectValue.Damage:
			ProtoWriter.WriteInt32(1, b);
			break;
		case EffectValue.Healing:
			ProtoWriter.WriteInt32(2, b);
			break;
		case EffectValue.MaxHP:
			ProtoWriter.WriteInt32(3, b);
			break;
		case EffectValue.Attack:
			ProtoWriter.WriteInt32(4, b);
			break;
		case EffectValue.Lifespan:
			ProtoWriter.WriteInt32(5, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	private static EffectValue Read(EffectValue a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return EffectValue.None;
		case 1:
			return EffectValue.Damage;
		case 2:
			return EffectValue.Healing;
		case 3:
			return EffectValue.MaxHP;
		case 4:
			return EffectValue.Attack;
		case 5:
			return EffectValue.Lifespan;
		default:
			b.ThrowEnumException(typeof(EffectValue), num);
			return default(EffectValue);
		}
	}

	/// <summary>
	/// A null key leaves out field 1, and a null value returns early so field 2 is absent. A reader
	/// then keeps whatever its starting pair held for that side.
	/// </summary>
	private static void Write(KeyValuePair<Type, Component> a, ProtoWriter b)
	{
		Type key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteType(key, b);
		}
		Component value = a.Value;
		if (value == null)
		{
			return;
		}
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		// StartSubItem returns a token that EndSubItem needs to close the length-prefixed block.
		// The nested Component write must run between the two calls.
		SubItemToken token = ProtoWriter.StartSubItem(value, b);
		Write(value, b);
		ProtoWriter.EndSubItem(token, b);
	}

	/// <summary>
	/// Starts from a's key and value, so fields missing from the data leave those untouched. A
	/// later occurrence of field 1 or 2 overrides an earlier one.
	/// </summary>
	private static KeyValuePair<Type, Component> Read(KeyValuePair<Type, Component> a, ProtoReader b)
	{
		Type key = a.Key;
		Component value = a.Value;
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				Type val2 = b.ReadType();
				if (val2 != null)
				{
					key = val2;
				}
				break;
			}
			case 2:
			{
				Component val3 = value;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				// The nested read receives the current Component, and a null result keeps the
				// previous value rather than clearing it.
				Component val4 = Read(val3, b);
				ProtoReader.EndSubItem(token2, b);
				if (val4 != null)
				{
					value = val4;
				}
				break;
			}
			default:
				// Unknown field numbers are discarded, so data carrying extra fields still reads.
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<Type, Component>(key, value);
	}

	/// <summary>
	/// Each modifier is written as its own field 2 sub-item rather than as a packed block. For
	/// example, a two-item list produces two field 2 entries, while an empty list writes nothing
	/// for field 2, just like a null list.
	/// </summary>
	private static void Write(KeyValuePair<string, List<IntModifier>> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		List<IntModifier> value = a.Value;
		if (value == null)
		{
			return;
		}
		List<IntModifier> list = value;
		// The explicit enumerator with Dispose in finally behaves like a foreach loop. Changing
		// the list during the loop makes MoveNext throw.
		List<IntModifier>.Enumerator enumerator = list.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				IntModifier current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(current, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
	}

	/// <summary>
	/// Collects consecutive field 2 entries in one inner loop. Separate runs of field 2 are all
	/// appended to the same list.
	/// </summary>
	private static KeyValuePair<string, List<IntModifier>> Read(KeyValuePair<string, List<IntModifier>> a, ProtoReader b)
	{
		string key = a.Key;
		List<IntModifier> list = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string val2 = b.ReadString();
				if (val2 != null)
				{
					key = val2;
				}
				break;
			}
			case 2:
			{
				List<IntModifier> val3 = list;
				// A list supplied through a is extended in place. A new list is only created when
				// none was given.
				if (list == null)
				{
					list = new List<IntModifier>();
				}
				// TryReadFieldHeader continues only while the next header repeats this field
				// number, and leaves any other header for the outer loop.
				int fieldNumber = b.FieldNumber;
				do
				{
					List<IntModifier> list2 = list;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					// Each element is read starting from null, so items never reuse an earlier
					// object.
					IntModifier item = Read((IntModifier)null, b);
					ProtoReader.EndSubItem(token2, b);
					list2.Add(item);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				// Whether the list came in through a or was created above, list ends up as that
				// same object with the items appended.
				List<IntModifier> list3 = ((val3 == list) ? null : list);
				if (list3 != null)
				{
					list = list3;
				}
				break;
			}
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<string, List<IntModifier>>(key, list);
	}

	/// <summary>
	/// The int key is always written, even when it is 0, so field 1 appears for every entry. A null
	/// record skips field 2.
	/// </summary>
	private static void Write(KeyValuePair<int, NodeWinLossRecord> a, ProtoWriter b)
	{
		int key = a.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(key, b);
		NodeWinLossRecord value = a.Value;
		if (value == null)
		{
			return;
		}
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		SubItemToken token = ProtoWriter.StartSubItem(value, b);
		Write(value, b);
		ProtoWriter.EndSubItem(token, b);
	}

	/// <summary>
	/// The switch lists default first, but matching still goes by field number. A repeated field 1
	/// leaves the last key read.
	/// </summary>
	private static KeyValuePair<int, NodeWinLossRecord> Read(KeyValuePair<int, NodeWinLossRecord> a, ProtoReader b)
	{
		int key = a.Key;
		NodeWinLossRecord value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			default:
			{
				b.SkipField();
				break;
			}
			case 1:
				key = b.ReadInt32();
				break;
			case 2:
			{
				NodeWinLossRecord val2 = value;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				NodeWinLossRecord val3 = Read(val2, b);
				ProtoReader.EndSubItem(token2, b);
				if (val3 != null)
				{
					value = val3;
				}
				break;
			}
			}
		}
		return new KeyValuePair<int, NodeWinLossRecord>(key, value);
	}

	/// <summary>
	/// Same layout as the win/loss pair above: a varint key in field 1 and, when the record is not
	/// null, a nested record in field 2.
	/// </summary>
	private static void Write(KeyValuePair<int, ProgressionNodeRecord> a, ProtoWriter b)
	{
		int key = a.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		ProtoWriter.WriteInt32(key, b);
		ProgressionNodeRecord value = a.Value;
		if (value == null)
		{
			return;
		}
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		SubItemToken token = ProtoWriter.StartSubItem(value, b);
		Write(value, b);
		ProtoWriter.EndSubItem(token, b);
	}

	/// <summary>
	/// A null record from the nested read keeps the value that came in through a.
	/// </summary>
	private static KeyValuePair<int, ProgressionNodeRecord> Read(KeyValuePair<int, ProgressionNodeRecord> a, ProtoReader b)
	{
		int key = a.Key;
		ProgressionNodeRecord value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			default:
			{
				b.SkipField();
				break;
			}
			case 1:
				key = b.ReadInt32();
				break;
			case 2:
			{
				ProgressionNodeRecord val2 = value;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				ProgressionNodeRecord val3 = Read(val2, b);
				ProtoReader.EndSubItem(token2, b);
				if (val3 != null)
				{
					value = val3;
				}
				break;
			}
			}
		}
		return new KeyValuePair<int, ProgressionNodeRecord>(key, value);
	}

	/// <summary>
	/// Either side that is null is left out, and reading it back then yields a's value for that
	/// side. As a result, null and missing cannot be told apart.
	/// </summary>
	private static void Write(KeyValuePair<string, string> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		string value = a.Value;
		if (value != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(value, b);
		}
	}

	private static KeyValuePair<string, string> Read(KeyValuePair<string, string> a, ProtoReader b)
	{
		string key = a.Key;
		string value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string val3 = b.ReadString();
				if (val3 != null)
				{
					key = val3;
				}
				break;
			}
			case 2:
			{
				string val2 = b.ReadString();
				if (val2 != null)
				{
					value = val2;
				}
				break;
			}
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<string, string>(key, value);
	}

	/// <summary>
	/// Unlike the string, the int value is always written, so 0 appears explicitly on the wire.
	/// </summary>
	private static void Write(KeyValuePair<string, int> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		int value = a.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
		ProtoWriter.WriteInt32(value, b);
	}

	private static KeyValuePair<string, int> Read(KeyValuePair<string, int> a, ProtoReader b)
	{
		string key = a.Key;
		int value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string val2 = b.ReadString();
				if (val2 != null)
				{
					key = val2;
				}
				break;
			}
			case 2:
				value = b.ReadInt32();
				break;
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<string, int>(key, value);
	}

	/// <summary>
	/// The inner dictionary appears as repeated field 2 messages, one per entry, each framed by its
	/// own sub-item. The entries come out in the dictionary's enumeration order.
	/// </summary>
	private static void Write(KeyValuePair<string, Dictionary<string, long>> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		Dictionary<string, long> value = a.Value;
		if (value == null)
		{
			return;
		}
		Dictionary<string, long> dictionary = value;
		Dictionary<string, long>.Enumerator enumerator = dictionary.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<string, long> current = enumerator.Current;
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(null, b);
				Write(current, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		finally
		{
			((IDisposable)enumerator).Dispose();
		}
	}

	/// <summary>
	/// Dictionary.Add throws ArgumentException if a key repeats, whether the repeat is within the
	/// data or the key is already present in a dictionary supplied through a.
	/// </summary>
	private static KeyValuePair<string, Dictionary<string, long>> Read(KeyValuePair<string, Dictionary<string, long>> a, ProtoReader b)
	{
		string key = a.Key;
		Dictionary<string, long> dictionary = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string val2 = b.ReadString();
				if (val2 != null)
				{
					key = val2;
				}
				break;
			}
			case 2:
			{
				Dictionary<string, long> val3 = dictionary;
				if (dictionary == null)
				{
					dictionary = new Dictionary<string, long>();
				}
				// Consecutive inner entries are read in one pass. A later run of field 2 adds to
				// the same dictionary.
				int fieldNumber = b.FieldNumber;
				do
				{
					Dictionary<string, long> dictionary2 = dictionary;
					KeyValuePair<string, long> val4 = default(KeyValuePair<string, long>);
					KeyValuePair<string, long> thisValue = val4;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					KeyValuePair<string, long> val5 = Read(thisValue, b);
					ProtoReader.EndSubItem(token2, b);
					dictionary2.Add(val5.Key, val5.Value);
				}
				while (b.TryReadFieldHeader(fieldNumber));
				Dictionary<string, long> dictionary3 = ((val3 == dictionary) ? null : dictionary);
				if (dictionary3 != null)
				{
					dictionary = dictionary3;
				}
				break;
			}
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<string, Dictionary<string, long>>(key, dictionary);
	}

	/// <summary>
	/// The timestamp is always written to field 2 with the length-delimited wire type, because
	/// BclHelpers encodes a DateTime as a nested message.
	/// </summary>
	private static void Write(KeyValuePair<string, DateTime> a, ProtoWriter b)
	{
		string key = a.Key;
		if (key != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(key, b);
		}
		DateTime value = a.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		BclHelpers.WriteDateTime(value, b);
	}

	/// <summary>
	/// BclHelpers.ReadDateTime expects the field 2 header to be consumed already. It reads the
	/// nested timestamp message itself.
	/// </summary>
	private static KeyValuePair<string, DateTime> Read(KeyValuePair<string, DateTime> a, ProtoReader b)
	{
		string key = a.Key;
		DateTime value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				string val2 = b.ReadString();
				if (val2 != null)
				{
					key = val2;
				}
				break;
			}
			case 2:
				value = BclHelpers.ReadDateTime(b);
				break;
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<string, DateTime>(key, value);
	}

	/// <summary>
	/// The faction enum is encoded inline as the key: Neutral is 0, Premium is 1 and Other is 2.
	/// The string pair is always written as a sub-item, so two null strings still produce an empty
	/// field 2 message.
	/// </summary>
	private static void Write(KeyValuePair<FactionType, KeyValuePair<string, string>> a, ProtoWriter b)
	{
		FactionType key = a.Key;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (key)
		{
		case FactionType.Neutral:
			ProtoWriter.WriteInt32(0, b);
			break;
		case FactionType.Premium:
			ProtoWriter.WriteInt32(1, b);
			break;
		case FactionType.Other:
			ProtoWriter.WriteInt32(2, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, key);
			break;
		}
		KeyValuePair<string, string> value = a.Value;
		ProtoWriter.WriteFieldHeader(2, WireType.String, b);
		// The string pair is written through the string-pair overload above, so its own null
		// checks apply inside the sub-item.
		SubItemToken token = ProtoWriter.StartSubItem(null, b);
		Write(value, b);
		ProtoWriter.EndSubItem(token, b);
	}

	/// <summary>
	/// An unknown faction number throws during the read instead of falling back to a default key.
	/// </summary>
	private static KeyValuePair<FactionType, KeyValuePair<string, string>> Read(KeyValuePair<FactionType, KeyValuePair<string, string>> a, ProtoReader b)
	{
		FactionType key = a.Key;
		KeyValuePair<string, string> value = a.Value;
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				int factionValue = b.ReadInt32();
				switch (factionValue)
				{
				case 0:
					key = FactionType.Neutral;
					break;
				case 1:
					key = FactionType.Premium;
					break;
				case 2:
					key = FactionType.Other;
					break;
				default:
					b.ThrowEnumException(typeof(FactionType), factionValue);
					key = default(FactionType);
					break;
				}
				break;
			}
			case 2:
			{
				KeyValuePair<string, string> val2 = value;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				// The inner read starts from the current string pair. A second field 2 entry
				// therefore overwrites only the strings it carries.
				KeyValuePair<string, string> thisValue = Read(val2, b);
				ProtoReader.EndSubItem(token2, b);
				value = thisValue;
				break;
			}
			default:
				b.SkipField();
				break;
			}
		}
		return new KeyValuePair<FactionType, KeyValuePair<string, string>>(key, value);
	}

	/// <summary>
	/// Normal is 0, Blitz is 1 and Frenzy is 2. The reader below must keep exactly this numbering.
	/// </summary>
	private static void Write(PvpMode a, ProtoWriter b)
	{
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
		switch (a)
		{
		case PvpMode.Normal:
			ProtoWriter.WriteInt32(0, b);
			break;
		case PvpMode.Blitz:
			ProtoWriter.WriteInt32(1, b);
			break;
		case PvpMode.Frenzy:
			ProtoWriter.WriteInt32(2, b);
			break;
		default:
			ProtoWriter.ThrowEnumException(b, a);
			break;
		}
	}

	/// <summary>
	/// The incoming a is not used. For example, wire value 2 gives Frenzy, and anything above 2
	/// throws.
	/// </summary>
	private static PvpMode Read(PvpMode a, ProtoReader b)
	{
		int num = b.ReadInt32();
		switch (num)
		{
		case 0:
			return PvpMode.Normal;
		case 1:
			return PvpMode.Blitz;
		case 2:
			return PvpMode.Frenzy;
		default:
			b.ThrowEnumException(typeof(PvpMode), num);
			return default(PvpMode);
		}
	}
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
