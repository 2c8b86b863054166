/*
 * Reads and writes protobuf streams for LocalData, CustomDeckList, CustomDeckListCollection and
 * PlayerDeck as static overloads on the BitSmasher type model, each keyed by fixed field numbers.
 * Each Read loops over field headers until ReadFieldHeader returns 0. It creates its target
 * lazily, registers the target with NoteObject, and skips unknown fields. Repeated and map fields
 * merge into any collection the target already holds, and the property is set again only when a
 * new collection had to be created. Map entries and booster packs go through further Read/Write
 * overloads, framed by a StartSubItem token that must be handed back to EndSubItem in the same
 * order.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using System;
using System.Collections.Generic;

public sealed partial class BitSmasher : TypeModel
{
	/// <summary>
	/// Decodes fields 1 to 24 into instance, or into a new LocalData when instance is null, and
	/// returns it. The field numbers must match the LocalData writer; for example, field 5 is
	/// SfxVolume and 6 is MusicVolume, both 32-bit floats. An empty stream still yields a fresh
	/// LocalData from the check after the loop.
	/// </summary>
	private static LocalData Read(LocalData instance, ProtoReader source)
	{
		// The enum results are declared outside the loop. Each one is assigned before it is
		// stored, because an unknown number throws rather than falling through.
		FactionType value = default(FactionType);
		PvpMode value2 = default(PvpMode);
		int num;
		// ReadFieldHeader returns 0 at the end of the message or sub-item, which ends the loop.
		// num is also reused below for enum numbers, which is harmless because the loop condition
		// overwrites it with the next header.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			HashSet<int> list;
			if (num != 1)
			{
				if (num != 2)
				{
					HashSet<string> list2;
					if (num == 3)
					{
						// Every branch creates the instance on first use and calls NoteObject
						// before setting any member, so the reader can track the object for
						// references.
						if (instance == null)
						{
							instance = new LocalData();
							ProtoReader.NoteObject(instance, source);
						}
						// The existing set is kept and added to, so entries already present stay
						// and duplicates from the stream are dropped by HashSet.Add. list3
						// remembers the original, so the property is set only when a new set was
						// made.
						list2 = instance.SeenHeroes;
						HashSet<string> list3 = list2;
						if (list2 == null)
						{
							list2 = new HashSet<string>();
						}
						// Repeated strings are unpacked, with one header per element.
						// TryReadFieldHeader consumes the next header only when it has the same
						// field number, so a run like 3,3,3 is read in one pass.
						int fieldNumber = source.FieldNumber;
						do
						{
							list2.Add(source.ReadString());
						}
						while (source.TryReadFieldHeader(fieldNumber));
						if (list3 != list2)
						{
							instance.SeenHeroes = list2;
						}
					}
					else
					{
						DateTime dateTime;
						if (num == 4)
						{
							if (instance == null)
							{
								instance = new LocalData();
								ProtoReader.NoteObject(instance, source);
							}
							// DateTime values are length-delimited sub-messages decoded by
							// BclHelpers, matching the String wire type the writer uses for fields
							// 4, 9, 12 and 17.
							dateTime = BclHelpers.ReadDateTime(source);
							instance.LastGameCompleted = dateTime;
						}
						else
						{
							float sfxVolume;
							if (num == 5)
							{
								if (instance == null)
								{
									instance = new LocalData();
									ProtoReader.NoteObject(instance, source);
								}
								// The float is read as fixed 32-bit, matching the Fixed32 header
								// the writer emits.
								sfxVolume = source.ReadSingle();
								instance.SfxVolume = sfxVolume;
							}
							else if (num == 6)
							{
								if (instance == null)
								{
									instance = new LocalData();
									ProtoReader.NoteObject(instance, source);
								}
								sfxVolume = source.ReadSingle();
								instance.MusicVolume = sfxVolume;
							}
							else
							{
								bool value3;
								if (num == 7)
								{
									if (instance == null)
									{
										instance = new LocalData();
										ProtoReader.NoteObject(instance, source);
									}
									value3 = source.ReadBoolean();
									instance.SendNotifications = value3;
								}
								else if (num == 8)
								{
									if (instance == null)
									{
										instance = new LocalData();
										ProtoReader.NoteObject(instance, source);
									}
									value3 = source.ReadBoolean();
									instance.EnableUsageSharing = value3;
								}
								else if (num == 9)
								{
									if (instance == null)
									{
										instance = new LocalData();
										ProtoReader.NoteObject(instance, source);
									}
									dateTime = BclHelpers.ReadDateTime(source);
									instance.Birthdate = dateTime;
								}
								else if (num == 10)
								{
									if (instance == null)
									{
										instance = new LocalData();
										ProtoReader.NoteObject(instance, source);
									}
									value3 = source.ReadBoolean();
									instance.IsAgeCompliant = value3;
								}
								else
								{
									string text;
									if (num == 11)
									{
										if (instance == null)
										{
											instance = new LocalData();
											ProtoReader.NoteObject(instance, source);
										}
										text = source.ReadString();
										// A null string leaves the existing LastNodeAttempted
										// unchanged instead of clearing it.
										if (text != null)
										{
											instance.LastNodeAttempted = text;
										}
									}
									else if (num == 12)
									{
										if (instance == null)
										{
											instance = new LocalData();
											ProtoReader.NoteObject(instance, source);
										}
										dateTime = BclHelpers.ReadDateTime(source);
										instance.LastQuestRefresh = dateTime;
									}
									else
									{
										List<string> list4;
										if (num == 13)
										{
											if (instance == null)
											{
												instance = new LocalData();
												ProtoReader.NoteObject(instance, source);
											}
											// NarrativesSeen is a List rather than a HashSet, so
											// reading into an instance that already has entries
											// appends to them and can repeat names.
											list4 = instance.NarrativesSeen;
											List<string> list5 = list4;
											if (list4 == null)
											{
												list4 = new List<string>();
											}
											int fieldNumber = source.FieldNumber;
											do
											{
												list4.Add(source.ReadString());
											}
											while (source.TryReadFieldHeader(fieldNumber));
											if (list5 != list4)
											{
												instance.NarrativesSeen = list4;
											}
										}
										else if (num == 14)
										{
											if (instance == null)
											{
												instance = new LocalData();
												ProtoReader.NoteObject(instance, source);
											}
											value3 = source.ReadBoolean();
											instance.ClickedOnRateUsDraperAd = value3;
										}
										else
										{
											Dictionary<string, DateTime> dictionary;
											KeyValuePair<string, DateTime> keyValuePair;
											SubItemToken token;
											if (num == 15)
											{
												if (instance == null)
												{
													instance = new LocalData();
													ProtoReader.NoteObject(instance, source);
												}
												// Map entries arrive as repeated sub-messages. Each
												// one is read into a KeyValuePair by its own Read
												// overload between StartSubItem and EndSubItem, then
												// added with Dictionary.Add. Add throws if the key
												// already exists, including keys that were present
												// before reading.
												dictionary = instance.LastDeckRefreshSuggestedForHero;
												Dictionary<string, DateTime> dictionary2 = dictionary;
												if (dictionary == null)
												{
													dictionary = new Dictionary<string, DateTime>();
												}
												int fieldNumber = source.FieldNumber;
												do
												{
													Dictionary<string, DateTime> dictionary3 = dictionary;
													keyValuePair = default(KeyValuePair<string, DateTime>);
													KeyValuePair<string, DateTime> instance2 = keyValuePair;
													token = ProtoReader.StartSubItem(source);
													KeyValuePair<string, DateTime> keyValuePair2 = Read(instance2, source);
													ProtoReader.EndSubItem(token, source);
													dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
												}
												while (source.TryReadFieldHeader(fieldNumber));
												if (dictionary2 != dictionary)
												{
													instance.LastDeckRefreshSuggestedForHero = dictionary;
												}
											}
											else if (num == 16)
											{
												if (instance == null)
												{
													instance = new LocalData();
													ProtoReader.NoteObject(instance, source);
												}
												dictionary = instance.LastDeckRefreshedForHero;
												Dictionary<string, DateTime> dictionary4 = dictionary;
												if (dictionary == null)
												{
													dictionary = new Dictionary<string, DateTime>();
												}
												int fieldNumber = source.FieldNumber;
												do
												{
													Dictionary<string, DateTime> dictionary3 = dictionary;
													keyValuePair = default(KeyValuePair<string, DateTime>);
													KeyValuePair<string, DateTime> instance3 = keyValuePair;
													token = ProtoReader.StartSubItem(source);
													KeyValuePair<string, DateTime> keyValuePair2 = Read(instance3, source);
													ProtoReader.EndSubItem(token, source);
													dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
												}
												while (source.TryReadFieldHeader(fieldNumber));
												if (dictionary4 != dictionary)
												{
													instance.LastDeckRefreshedForHero = dictionary;
												}
											}
											else if (num == 17)
											{
												if (instance == null)
												{
													instance = new LocalData();
													ProtoReader.NoteObject(instance, source);
												}
												dateTime = BclHelpers.ReadDateTime(source);
												instance.LastReceivedNewCards = dateTime;
											}
											else if (num == 18)
											{
												if (instance == null)
												{
													instance = new LocalData();
													ProtoReader.NoteObject(instance, source);
												}
												value3 = source.ReadBoolean();
												instance.SwrveHasEverBeenFullyInitialized = value3;
											}
											else
											{
												List<UnopenedBoosterPack> list7;
												if (num == 19)
												{
													if (instance == null)
													{
														instance = new LocalData();
														ProtoReader.NoteObject(instance, source);
													}
													// RecentDecks maps a faction to a pair of strings
													// and follows the same merge and Add rules as the
													// other maps.
													Dictionary<FactionType, KeyValuePair<string, string>> dictionary5 = instance.RecentDecks;
													Dictionary<FactionType, KeyValuePair<string, string>> dictionary6 = dictionary5;
													if (dictionary5 == null)
													{
														dictionary5 = new Dictionary<FactionType, KeyValuePair<string, string>>();
													}
													int fieldNumber = source.FieldNumber;
													do
													{
														Dictionary<FactionType, KeyValuePair<string, string>> dictionary3 = dictionary5;
														KeyValuePair<FactionType, KeyValuePair<string, string>> keyValuePair5 = default(KeyValuePair<FactionType, KeyValuePair<string, string>>);
														KeyValuePair<FactionType, KeyValuePair<string, string>> instance4 = keyValuePair5;
														token = ProtoReader.StartSubItem(source);
														KeyValuePair<FactionType, KeyValuePair<string, string>> keyValuePair2 = Read(instance4, source);
														ProtoReader.EndSubItem(token, source);
														dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
													}
													while (source.TryReadFieldHeader(fieldNumber));
													if (dictionary6 != dictionary5)
													{
														instance.RecentDecks = dictionary5;
													}
												}
												else if (num == 20)
												{
													if (instance == null)
													{
														instance = new LocalData();
														ProtoReader.NoteObject(instance, source);
													}
													// Enum numbers map 0 to Plant, 1 to Zombie and 2 to
													// Machine. Any other value, such as 3, goes to
													// ThrowEnumException. The writer uses the same
													// table, so both must change together.
													num = source.ReadInt32();
													if (num != 0)
													{
														if (num != 1)
														{
															if (num != 2)
															{
																source.ThrowEnumException(typeof(FactionType), num);
															}
															else
															{
																value = FactionType.Machine;
															}
														}
														else
														{
															value = FactionType.Zombie;
														}
													}
													else
													{
														value = FactionType.Plant;
													}
													instance.PvpFaction = value;
												}
												else if (num == 21)
												{
													if (instance == null)
													{
														instance = new LocalData();
														ProtoReader.NoteObject(instance, source);
													}
													// PvpMode uses the same scheme: 0 is Standard, 1 is
													// Quick, 2 is Ranked, and anything else throws.
													num = source.ReadInt32();
													if (num != 0)
													{
														if (num != 1)
														{
															if (num != 2)
															{
																source.ThrowEnumException(typeof(PvpMode), num);
															}
															else
															{
																value2 = PvpMode.Ranked;
															}
														}
														else
														{
															value2 = PvpMode.Quick;
														}
													}
													else
													{
														value2 = PvpMode.Standard;
													}
													instance.PvpMode = value2;
												}
												else if (num == 22)
												{
													if (instance == null)
													{
														instance = new LocalData();
														ProtoReader.NoteObject(instance, source);
													}
													value3 = source.ReadBoolean();
													instance.HasCompletedFtue = value3;
												}
												else if (num == 23)
												{
													if (instance == null)
													{
														instance = new LocalData();
														ProtoReader.NoteObject(instance, source);
													}
													// Each booster pack is a sub-message read by the
													// UnopenedBoosterPack overload with a null start
													// instance, so every element is a new object
													// appended to the list.
													list7 = instance.UnopenedBoosterPacks;
													List<UnopenedBoosterPack> list8 = list7;
													if (list7 == null)
													{
														list7 = new List<UnopenedBoosterPack>();
													}
													int fieldNumber = source.FieldNumber;
													do
													{
														List<UnopenedBoosterPack> list6 = list7;
														token = ProtoReader.StartSubItem(source);
														UnopenedBoosterPack item = Read((UnopenedBoosterPack)null, source);
														ProtoReader.EndSubItem(token, source);
														list6.Add(item);
													}
													while (source.TryReadFieldHeader(fieldNumber));
													if (list8 != list7)
													{
														instance.UnopenedBoosterPacks = list7;
													}
												}
												else
												{
													KeyValuePair<FactionType, List<KeyValuePair<string, string>>> keyValuePair3;
													if (num == 24)
													{
														if (instance == null)
														{
															instance = new LocalData();
															ProtoReader.NoteObject(instance, source);
														}
														// The values here are lists of string pairs built
														// inside the entry's Read overload. A duplicate
														// faction key makes Dictionary.Add throw.
														Dictionary<FactionType, List<KeyValuePair<string, string>>> dictionary7 = instance.RecentDeckLists;
														Dictionary<FactionType, List<KeyValuePair<string, string>>> dictionary8 = dictionary7;
														if (dictionary7 == null)
														{
															dictionary7 = new Dictionary<FactionType, List<KeyValuePair<string, string>>>();
														}
														int fieldNumber = source.FieldNumber;
														do
														{
															Dictionary<FactionType, List<KeyValuePair<string, string>>> dictionary3 = dictionary7;
															keyValuePair3 = default(KeyValuePair<FactionType, List<KeyValuePair<string, string>>>);
															KeyValuePair<FactionType, List<KeyValuePair<string, string>>> instance5 = keyValuePair3;
															token = ProtoReader.StartSubItem(source);
															KeyValuePair<FactionType, List<KeyValuePair<string, string>>> keyValuePair4 = Read(instance5, source);
															ProtoReader.EndSubItem(token, source);
															dictionary3.Add(keyValuePair4.Key, keyValuePair4.Value);
														}
														while (source.TryReadFieldHeader(fieldNumber));
														if (dictionary8 != dictionary7)
														{
															instance.RecentDeckLists = dictionary7;
														}
													}
													else
													{
														if (instance == null)
														{
															instance = new LocalData();
															ProtoReader.NoteObject(instance, source);
														}
														// Unknown field numbers, for example 25, are
														// skipped. The instance is still created, so the
														// result is never null.
														source.SkipField();
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					if (instance == null)
					{
						instance = new LocalData();
						ProtoReader.NoteObject(instance, source);
					}
					// Card ids accept two encodings: one Variant per header, or a packed
					// length-delimited block (wire type String) read until the sub-item is
					// exhausted.
					list = instance.SeenCardCopies;
					HashSet<int> list9 = list;
					if (list == null)
					{
						list = new HashSet<int>();
					}
					if (source.WireType != WireType.String)
					{
						int fieldNumber = source.FieldNumber;
						do
						{
							list.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						// In the packed form, StartSubItem limits reading to the block's length
						// and HasSubValue stops at its end. EndSubItem must follow to restore the
						// outer limit before the next header.
						SubItemToken token = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(WireType.Variant, source))
						{
							list.Add(source.ReadInt32());
						}
						ProtoReader.EndSubItem(token, source);
					}
					if (list9 != list)
					{
						instance.SeenCardCopies = list;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new LocalData();
					ProtoReader.NoteObject(instance, source);
				}
				// Field 1, SeenCards, uses the same dual encoding as field 2; the writer emits it
				// unpacked.
				list = instance.SeenCards;
				HashSet<int> list10 = list;
				if (list == null)
				{
					list = new HashSet<int>();
				}
				if (source.WireType != WireType.String)
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);
				}
				if (list10 != list)
				{
					instance.SeenCards = list;
				}
			}
		}
		// This is reached when the stream had no fields at all, so callers always get an object
		// back.
		if (instance == null)
		{
			instance = new LocalData();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a CustomDeckList as fields 1 to 4. Only the exact type is accepted; a subclass throws
	/// via ThrowUnexpectedSubtype. Null strings and a null Cards list are omitted, so reading the
	/// result back leaves the target's existing values in place.
	/// </summary>
	private static void Write(CustomDeckList instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CustomDeckList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CustomDeckList), instance.GetType());
		}
		string deckName = instance.DeckName;
		if (deckName != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(deckName, dest);
		}
		string deckFileName = instance.DeckFileName;
		if (deckFileName != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(deckFileName, dest);
		}
		string themeName = instance.ThemeName;
		if (themeName != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(themeName, dest);
		}
		List<int> cards = instance.Cards;
		if (cards != null)
		{
			List<int> list = cards;
			using (List<int>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num = enumerator.Current;
					// Cards are written unpacked, one header per card, in list order. Duplicates
					// are kept because Cards is a List; for example, [7,7] becomes two field-4
					// entries.
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
					ProtoWriter.WriteInt32(num, dest);
				}
			}
		}
	}
	/// <summary>
	/// Reads fields 1 to 4 back into a CustomDeckList. Cards accepts both packed and unpacked
	/// encodings and appends to any list the instance already has.
	/// </summary>
	private static CustomDeckList Read(CustomDeckList instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			List<int> list;
			if (num == 1)
			{
				if (instance == null)
				{
					instance = new CustomDeckList();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				// A null string leaves the current value instead of clearing it.
				if (text != null)
				{
					instance.DeckName = text;
				}
			}
			else if (num == 2)
			{
				if (instance == null)
				{
					instance = new CustomDeckList();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.DeckFileName = text;
				}
			}
			else if (num == 3)
			{
				if (instance == null)
				{
					instance = new CustomDeckList();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.ThemeName = text;
				}
			}
			else if (num == 4)
			{
				if (instance == null)
				{
					instance = new CustomDeckList();
					ProtoReader.NoteObject(instance, source);
				}
				list = instance.Cards;
				List<int> list2 = list;
				if (list == null)
				{
					list = new List<int>();
				}
				if (source.WireType != WireType.String)
				{
					int fieldNumber = source.FieldNumber;
					do
					{
						list.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						list.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);
				}
				if (list2 != list)
				{
					instance.Cards = list;
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new CustomDeckList();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			instance = new CustomDeckList();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes each map entry as a field-1 sub-message whose body comes from the
	/// KeyValuePair&lt;string, List&lt;CustomDeckList&gt;&gt; overload. StartSubItem is given null,
	/// so the pair itself is not tracked as a referenced object.
	/// </summary>
	private static void Write(CustomDeckListCollection instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(CustomDeckListCollection))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CustomDeckListCollection), instance.GetType());
		}
		Dictionary<string, List<CustomDeckList>> customDecks = instance.CustomDecks;
		if (customDecks != null)
		{
			Dictionary<string, List<CustomDeckList>> dictionary = customDecks;
			using (Dictionary<string, List<CustomDeckList>>.Enumerator enumerator = dictionary.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<CustomDeckList>> dictEntry = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(null, dest);
					Write(dictEntry, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds CustomDecks from repeated field-1 entries, merging into any existing dictionary. A
	/// key already present, whether from the stream or the instance, makes Dictionary.Add throw.
	/// </summary>
	private static CustomDeckListCollection Read(CustomDeckListCollection instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					instance = new CustomDeckListCollection();
					ProtoReader.NoteObject(instance, source);
				}
				Dictionary<string, List<CustomDeckList>> dictionary = instance.CustomDecks;
				Dictionary<string, List<CustomDeckList>> dictionary2 = dictionary;
				if (dictionary == null)
				{
					dictionary = new Dictionary<string, List<CustomDeckList>>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					Dictionary<string, List<CustomDeckList>> dictionary3 = dictionary;
					KeyValuePair<string, List<CustomDeckList>> keyValuePair = default(KeyValuePair<string, List<CustomDeckList>>);
					KeyValuePair<string, List<CustomDeckList>> instance2 = keyValuePair;
					SubItemToken token = ProtoReader.StartSubItem(source);
					KeyValuePair<string, List<CustomDeckList>> keyValuePair2 = Read(instance2, source);
					ProtoReader.EndSubItem(token, source);
					dictionary3.Add(keyValuePair2.Key, keyValuePair2.Value);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				if (dictionary2 != dictionary)
				{
					instance.CustomDecks = dictionary;
				}
			}
			else
			{
				if (instance == null)
				{
					instance = new CustomDeckListCollection();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
			}
		}
		if (instance == null)
		{
			instance = new CustomDeckListCollection();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	/// <summary>
	/// Writes a PlayerDeck as fields 1 to 5: four optional strings (Id, Name, HeroId, Theme), then
	/// every card id unpacked under field 5. Cards are field 4 in CustomDeckList, so the two
	/// layouts do not line up field for field.
	/// </summary>
	private static void Write(PlayerDeck instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(PlayerDeck))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerDeck), instance.GetType());
		}
		string id = instance.Id;
		if (id != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(id, dest);
		}
		string name = instance.Name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(name, dest);
		}
		string heroId = instance.HeroId;
		if (heroId != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(heroId, dest);
		}
		string theme = instance.Theme;
		if (theme != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(theme, dest);
		}
		List<int> cards = instance.Cards;
		if (cards != null)
		{
			List<int> list = cards;
			using (List<int>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
					ProtoWriter.WriteInt32(num, dest);
				}
			}
		}
	}
}
