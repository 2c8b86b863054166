/*
 * Adapts untyped reads to BitSmasher's typed Read overloads. Each method takes an object and a
 * ProtoReader, casts the object to one type and passes it to the matching Read. When the object is
 * null, it passes that type's default instead. It returns the result boxed as object. The return
 * value is what counts: for a struct or enum the cast produces a copy, so changes made by Read
 * never reach the caller's object. The covered types are engine types and the KeyValuePair types
 * that dictionary fields read one entry at a time.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Data;
using static BravoNor.Engine.Data.QuestProgression;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.EventArgs;
using BravoNor.Engine.Queries;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Covers BoosterPackContents, the element type of UnopenedBoosterPack.Contents.
	/// </summary>
	internal static object _229(object obj, ProtoReader source)
	{
		// The null check matters for value types, because unboxing null throws
		// NullReferenceException. default gives the zero value, or null for a class.
		if (obj != null)
		{
			// An obj of an unrelated type makes this cast throw InvalidCastException.
			return Read((BoosterPackContents)obj, source);
		}
		return Read(default(BoosterPackContents), source);
	}

	internal static object _258(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((DeckResponseDto)obj, source);
		}
		return Read(default(DeckResponseDto), source);
	}

	/// <summary>
	/// Direction is a nested type, named through its enclosing InAdjacentLaneQuery.
	/// </summary>
	internal static object _259(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((InAdjacentLaneQuery.Direction)obj, source);
		}
		return Read(default(InAdjacentLaneQuery.Direction), source);
	}

	internal static object _260(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((StatComparisonOperator)obj, source);
		}
		return Read(default(StatComparisonOperator), source);
	}

	/// <summary>
	/// The entry's value is a whole list, so one Read call returns the key together with all its
	/// ints.
	/// </summary>
	internal static object _261(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<int, List<int>>)obj, source);
		}
		// For a KeyValuePair, default has the key's and value's defaults, here 0 and null.
		return Read(default(KeyValuePair<int, List<int>>), source);
	}

	internal static object _262(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((RarityValue)obj, source);
		}
		return Read(default(RarityValue), source);
	}

	internal static object _263(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((LaneType)obj, source);
		}
		return Read(default(LaneType), source);
	}

	internal static object _264(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<int, bool>)obj, source);
		}
		return Read(default(KeyValuePair<int, bool>), source);
	}

	internal static object _265(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<EffectValue, EffectValue>)obj, source);
		}
		return Read(default(KeyValuePair<EffectValue, EffectValue>), source);
	}

	/// <summary>
	/// Wraps the same typed overload that PlayerInventory.Cards calls directly for each entry.
	/// </summary>
	internal static object _266(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<int, int>)obj, source);
		}
		return Read(default(KeyValuePair<int, int>), source);
	}

	internal static object _267(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((FactionType)obj, source);
		}
		return Read(default(FactionType), source);
	}

	internal static object _268(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((EffectDuration)obj, source);
		}
		return Read(default(EffectDuration), source);
	}

	internal static object _269(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((DeckPosition)obj, source);
		}
		return Read(default(DeckPosition), source);
	}

	internal static object _270(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((GrantableAbilityType)obj, source);
		}
		return Read(default(GrantableAbilityType), source);
	}

	internal static object _271(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((TargetSelectionType)obj, source);
		}
		return Read(default(TargetSelectionType), source);
	}

	internal static object _272(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((TargetScopeType)obj, source);
		}
		return Read(default(TargetScopeType), source);
	}

	internal static object _273(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((TargetScopeSortValue)obj, source);
		}
		return Read(default(TargetScopeSortValue), source);
	}

	internal static object _274(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((TargetScopeSortMethod)obj, source);
		}
		return Read(default(TargetScopeSortMethod), source);
	}

	internal static object _275(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((AdditionalTargetType)obj, source);
		}
		return Read(default(AdditionalTargetType), source);
	}

	internal static object _276(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((QueryEntityConditionEvaluationType)obj, source);
		}
		return Read(default(QueryEntityConditionEvaluationType), source);
	}

	internal static object _277(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((EffectValue)obj, source);
		}
		return Read(default(EffectValue), source);
	}

	/// <summary>
	/// The key here is a System.Type, so a dictionary of this shape maps types to Component
	/// instances.
	/// </summary>
	internal static object _278(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<Type, Component>)obj, source);
		}
		return Read(default(KeyValuePair<Type, Component>), source);
	}

	/// <summary>
	/// The value is a list of IntModifier, read whole with its key.
	/// </summary>
	internal static object _279(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, List<IntModifier>>)obj, source);
		}
		return Read(default(KeyValuePair<string, List<IntModifier>>), source);
	}

	internal static object _280(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<int, NodeWinLossRecord>)obj, source);
		}
		return Read(default(KeyValuePair<int, NodeWinLossRecord>), source);
	}

	internal static object _281(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<int, ProgressionNodeRecord>)obj, source);
		}
		return Read(default(KeyValuePair<int, ProgressionNodeRecord>), source);
	}

	internal static object _282(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, string>)obj, source);
		}
		return Read(default(KeyValuePair<string, string>), source);
	}

	/// <summary>
	/// Wraps the overload that Heroes and TagCounters entries use.
	/// </summary>
	internal static object _283(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, int>)obj, source);
		}
		return Read(default(KeyValuePair<string, int>), source);
	}

	/// <summary>
	/// Wraps the overload behind User.NamedDates. Its default value is a null inner dictionary,
	/// which Read has to supply.
	/// </summary>
	internal static object _284(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, Dictionary<string, long>>)obj, source);
		}
		return Read(default(KeyValuePair<string, Dictionary<string, long>>), source);
	}

	internal static object _285(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, DateTime>)obj, source);
		}
		return Read(default(KeyValuePair<string, DateTime>), source);
	}

	/// <summary>
	/// The value is itself a KeyValuePair, so one read yields a nested pair.
	/// </summary>
	internal static object _286(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<FactionType, KeyValuePair<string, string>>)obj, source);
		}
		return Read(default(KeyValuePair<FactionType, KeyValuePair<string, string>>), source);
	}

	internal static object _287(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((PvpMode)obj, source);
		}
		return Read(default(PvpMode), source);
	}

	/// <summary>
	/// Unlike the previous pair, the value here is a list of string pairs.
	/// </summary>
	internal static object _288(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<FactionType, List<KeyValuePair<string, string>>>)obj, source);
		}
		return Read(default(KeyValuePair<FactionType, List<KeyValuePair<string, string>>>), source);
	}

	internal static object _289(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, List<CustomDeckList>>)obj, source);
		}
		return Read(default(KeyValuePair<string, List<CustomDeckList>>), source);
	}

	/// <summary>
	/// ProgressionState is cast like any other type and passed to its own Read overload.
	/// </summary>
	internal static object _290(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((ProgressionState)obj, source);
		}
		return Read(default(ProgressionState), source);
	}

	internal static object _291(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((PlayType)obj, source);
		}
		return Read(default(PlayType), source);
	}

	internal static object _292(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, Dictionary<int, int>>)obj, source);
		}
		return Read(default(KeyValuePair<string, Dictionary<int, int>>), source);
	}

	/// <summary>
	/// Wraps the overload for a single string-to-long pair, the entry shape of the inner
	/// dictionaries in NamedDates.
	/// </summary>
	internal static object _293(object obj, ProtoReader source)
	{
		if (obj != null)
		{
			return Read((KeyValuePair<string, long>)obj, source);
		}
		return Read(default(KeyValuePair<string, long>), source);
	}
}
