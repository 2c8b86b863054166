/*
 * Writes a LocalData as protobuf fields 1 to 24, in field-number order, mirroring the LocalData
 * reader. Value-typed members (dates, volumes, flags, enums) are always written, even at their
 * defaults, while null strings and null collections are left out. Repeated values go out unpacked,
 * one header per element. Map entries and booster packs go out as length-delimited sub-messages
 * built by other Write overloads between StartSubItem and EndSubItem.
 */
using System;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class BitSmasher : TypeModel {
	/// <summary>
	/// Only an exact LocalData is accepted; a subclass reaches ThrowUnexpectedSubtype.
	/// </summary>
	private static void Write(LocalData instance, ProtoBuf.ProtoWriter dest) {
	if(!(instance.GetType() == typeof(LocalData))) {
		ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(LocalData), instance.GetType());
	}

		if (instance.SeenCards != null)
		{
			// HashSet enumeration order is not specified, so the byte output for the same set can
			// vary. The reader puts the values back into a HashSet, so order does not matter
			// there.
			HashSet<Int32>.Enumerator enumerator39 = instance.SeenCards.GetEnumerator();
			try
			{
				while (enumerator39.MoveNext())
				{
					Int32 current39 = enumerator39.Current;
					// Each card id gets its own Variant header; the reader also accepts the packed
					// form.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(current39, dest);
				}
			}
			finally
			{
				enumerator39.Dispose();
			}
		}
		if (instance.SeenCardCopies != null)
		{
			HashSet<Int32>.Enumerator enumerator40 = instance.SeenCardCopies.GetEnumerator();
			try
			{
				while (enumerator40.MoveNext())
				{
					Int32 current40 = enumerator40.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(current40, dest);
				}
			}
			finally
			{
				enumerator40.Dispose();
			}
		}
		if (instance.SeenHeroes != null)
		{
			using (HashSet<String>.Enumerator enumerator41 = instance.SeenHeroes.GetEnumerator())
			{
				while (enumerator41.MoveNext())
				{
					String current41 = enumerator41.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					ProtoBuf.ProtoWriter.WriteString(current41, dest);
				}
			}
		}
		// The DateTime is written with a String header because BclHelpers encodes it as a nested
		// message; the reader uses BclHelpers.ReadDateTime to match.
		DateTime lastGameCompleted = instance.LastGameCompleted;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(lastGameCompleted, dest);
		Single sfxVolume = instance.SfxVolume;
		// Fixed32 matches the 4-byte float encoding that ReadSingle expects.
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(sfxVolume, dest);
		Single musicVolume = instance.MusicVolume;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(musicVolume, dest);
		Boolean sendNotifications = instance.SendNotifications;
		ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(sendNotifications, dest);
		Boolean enableUsageSharing = instance.EnableUsageSharing;
		ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(enableUsageSharing, dest);
		DateTime birthdate = instance.Birthdate;
		ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(birthdate, dest);
		Boolean isAgeCompliant = instance.IsAgeCompliant;
		ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(isAgeCompliant, dest);
		 // A null value is skipped, so reading the output leaves the target's LastNodeAttempted as
		 // it was.
		 string lastNodeAttempted = instance.LastNodeAttempted;
		if (lastNodeAttempted != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(lastNodeAttempted, dest);
		}
		DateTime lastQuestRefresh = instance.LastQuestRefresh;
		ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(lastQuestRefresh, dest);
		if (instance.NarrativesSeen != null)
		{
			using (List<String>.Enumerator enumerator42 = instance.NarrativesSeen.GetEnumerator())
			{
				while (enumerator42.MoveNext())
				{
					String current42 = enumerator42.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
					ProtoBuf.ProtoWriter.WriteString(current42, dest);
				}
			}
		}
		Boolean clickedOnRateUsDraperAd = instance.ClickedOnRateUsDraperAd;
		ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(clickedOnRateUsDraperAd, dest);
		if (instance.LastDeckRefreshSuggestedForHero != null)
		{
			using (Dictionary<String, DateTime>.Enumerator enumerator43 = instance.LastDeckRefreshSuggestedForHero.GetEnumerator())
			{
				while (enumerator43.MoveNext())
				{
					KeyValuePair<String, DateTime> current43 = enumerator43.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
					// The pair is passed to StartSubItem as null, so it is framed without being
					// tracked as an object, unlike the booster packs below.
					ProtoBuf.SubItemToken token58 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current43, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token58, dest);
				}
			}
		}
		if (instance.LastDeckRefreshedForHero != null)
		{
			using (Dictionary<String, DateTime>.Enumerator enumerator44 = instance.LastDeckRefreshedForHero.GetEnumerator())
			{
				while (enumerator44.MoveNext())
				{
					KeyValuePair<String, DateTime> current44 = enumerator44.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
					ProtoBuf.SubItemToken token59 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current44, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token59, dest);
				}
			}
		}
		DateTime lastReceivedNewCards = instance.LastReceivedNewCards;
		ProtoBuf.ProtoWriter.WriteFieldHeader(17, WireType.String, dest);
		ProtoBuf.BclHelpers.WriteDateTime(lastReceivedNewCards, dest);
		Boolean swrveHasEverBeenFullyInitialized = instance.SwrveHasEverBeenFullyInitialized;
		ProtoBuf.ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(swrveHasEverBeenFullyInitialized, dest);
		if (instance.RecentDecks != null)
		{
			using (Dictionary<FactionType, KeyValuePair<String, String>>.Enumerator enumerator45 = instance.RecentDecks.GetEnumerator())
			{
				while (enumerator45.MoveNext())
				{
					KeyValuePair<FactionType, KeyValuePair<String, String>> current45 = enumerator45.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(19, WireType.String, dest);
					ProtoBuf.SubItemToken token60 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current45, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token60, dest);
				}
			}
		}
		FactionType pvpFaction = instance.PvpFaction;
		// The header is written before the switch. Plant, Zombie and Machine become 0, 1 and 2,
		// the same table the reader uses, and any other value throws.
		ProtoBuf.ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
		switch(pvpFaction) {
		case FactionType.Plant:
			ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			break;
		case FactionType.Zombie:
			ProtoBuf.ProtoWriter.WriteInt32(1, dest);
			break;
		case FactionType.Machine:
			ProtoBuf.ProtoWriter.WriteInt32(2, dest);
			break;
		default:
			ProtoBuf.ProtoWriter.ThrowEnumException(dest, pvpFaction);
			break;
		}
		PvpMode pvpMode = instance.PvpMode;
		// PvpMode follows the same scheme: Standard is 0, Quick is 1, Ranked is 2.
		ProtoBuf.ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
		switch(pvpMode) {
		case PvpMode.Standard:
			ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			break;
		case PvpMode.Quick:
			ProtoBuf.ProtoWriter.WriteInt32(1, dest);
			break;
		case PvpMode.Ranked:
			ProtoBuf.ProtoWriter.WriteInt32(2, dest);
			break;
		default:
			ProtoBuf.ProtoWriter.ThrowEnumException(dest, pvpMode);
			break;
		}
		Boolean hasCompletedFtue = instance.HasCompletedFtue;
		ProtoBuf.ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteBoolean(hasCompletedFtue, dest);
		if (instance.UnopenedBoosterPacks != null)
		{
			using (List<UnopenedBoosterPack>.Enumerator enumerator46 = instance.UnopenedBoosterPacks.GetEnumerator())
			{
				while (enumerator46.MoveNext())
				{
					UnopenedBoosterPack current46 = enumerator46.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
					// The pack itself is handed to StartSubItem, so it takes part in object
					// tracking; its fields come from the UnopenedBoosterPack overload.
					ProtoBuf.SubItemToken token61 = ProtoBuf.ProtoWriter.StartSubItem(current46, dest);
					Write(current46, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token61, dest);
				}
			}
		}
		if (instance.RecentDeckLists != null)
		{
			using (Dictionary<FactionType, List<KeyValuePair<String, String>>>.Enumerator enumerator47 = instance.RecentDeckLists.GetEnumerator())
			{
				while (enumerator47.MoveNext())
				{
					KeyValuePair<FactionType, List<KeyValuePair<String, String>>> current47 = enumerator47.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(24, WireType.String, dest);
					// Each faction key with its list of string pairs becomes one field-24
					// sub-message. An empty or null RecentDeckLists writes nothing, and reading
					// that output leaves the target's map untouched.
					ProtoBuf.SubItemToken token62 = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
					Write(current47, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token62, dest);
				}
			}
		}
	}
}
