/*
 * Serializes one polymorphic Component into an open protobuf-net ProtoWriter by finding its
 * concrete kind and writing it as a single length-delimited field whose number identifies that
 * kind. The static Write(Component, ProtoWriter) tests the component against each known kind in a
 * fixed order using as-casts. The first match writes the field header, opens a sub-item, hands the
 * typed object to that kind's own Write overload, and then closes the sub-item. The writer's
 * position is the only state shared between steps, and each StartSubItem must be closed by
 * EndSubItem with the same token before anything else is written. A component whose kind has no
 * test ends in ThrowUnexpectedSubtype.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine;
using BravoNor.Engine.Components;
public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Expects a non-null component and a writer positioned between fields of the enclosing
	/// message. At most one field is emitted per call, because the tests form a single else-if
	/// chain and the first successful cast ends the search. The field number depends only on which
	/// test matched, so it is part of the wire format: a decoder maps the number back to the kind,
	/// and renumbering a test would make data already written decode as a different kind. A null
	/// component fails every cast and then throws NullReferenceException at component.GetType().
	/// </summary>
	private static void Write(Component component, ProtoWriter writer) {
		// The as operator yields null instead of throwing when the runtime type does not match,
		// which lets each failed test fall through to the next else. It also succeeds for any
		// subclass of the tested type. If one listed kind derives from another, whichever is
		// tested earlier in this chain claims the object and decides its field number. Reordering
		// tests can therefore change the bytes written for such a subclass.
		BravoNor.Engine.Components.MarkerComponent markerComponent = component as BravoNor.Engine.Components.MarkerComponent;
		// Declared once and left unassigned. Every path that uses it assigns it from StartSubItem
		// first, so definite assignment holds and no token is ever carried from one test to
		// another.
		SubItemToken token;
		if (markerComponent != null) {
			// Field 1 with WireType.String (wire type 2, length-delimited) gives the tag 1 * 8 + 2
			// = 10, the single byte 0x0A. Fields 1 to 15 always fit a one-byte tag, because the
			// largest, 15 * 8 + 2 = 122, is below 128.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// Opens the nested message that the length-delimited field carries. The returned token
			// identifies this open sub-item and must be given back to EndSubItem, and sub-items
			// close in the reverse order of opening.
			token = ProtoWriter.StartSubItem(null, writer);
			// Overload resolution picks the Write overload for the static type of markerComponent
			// at compile time, so the nested message holds that kind's own fields. Passing the
			// Component-typed variable instead would resolve to this method again.
			Write(markerComponent, writer);
			// Closes the nested message, and only now is the field's length settled. If the Write
			// call above throws, this line is not reached and the exception propagates to the
			// caller with the sub-item still open in the writer.
			ProtoWriter.EndSubItem(token, writer);
		} else {
			// Reached only when the component is not a MarkerComponent, including MarkerComponent
			// subclasses. Every later test likewise runs only after all earlier casts have failed.
			BravoNor.Engine.Components.Condition condition = component as BravoNor.Engine.Components.Condition;
			if (condition != null) {
				// Tag for field 2, length-delimited: 2 * 8 + 2 = 18, the byte 0x12.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				token = ProtoWriter.StartSubItem(null, writer);
				Write(condition, writer);
				ProtoWriter.EndSubItem(token, writer);
			} else {
				// A Lane object fails the two casts above and matches here. Its output starts with
				// tag 3 * 8 + 2 = 26 (0x1A), followed by the nested message's length and then
				// whatever the Lane overload writes.
				BravoNor.Engine.Components.Lane lane = component as BravoNor.Engine.Components.Lane;
				if (lane != null) {
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					token = ProtoWriter.StartSubItem(null, writer);
					Write(lane, writer);
					// Past this point the Lane field is complete, and further bytes in the writer
					// belong to whatever the caller writes after this component.
					ProtoWriter.EndSubItem(token, writer);
				} else {
					// Any subclass of Lane has already been claimed at field 3, so only objects
					// that are not Lanes can reach this test.
					BravoNor.Engine.Components.Terrain terrain = component as BravoNor.Engine.Components.Terrain;
					if (terrain != null) {
						// Terrain tag: 4 * 8 + 2 = 34, the byte 0x22.
						ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
						token = ProtoWriter.StartSubItem(null, writer);
						Write(terrain, writer);
						ProtoWriter.EndSubItem(token, writer);
					} else {
						// DamageEffectDescriptor is tested well before EffectDescriptor at field
						// 8. If it derives from EffectDescriptor, this order is what gives it
						// field 5 rather than 8, and swapping the two tests would change its
						// encoding.
						BravoNor.Engine.Components.DamageEffectDescriptor damageEffectDescriptor = component as BravoNor.Engine.Components.DamageEffectDescriptor;
						if (damageEffectDescriptor != null) {
							// Tag 5 * 8 + 2 = 42, the byte 0x2A.
							ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
							token = ProtoWriter.StartSubItem(null, writer);
							Write(damageEffectDescriptor, writer);
							ProtoWriter.EndSubItem(token, writer);
						} else {
							// Tested long before Targets at field 36, so any subclass relationship
							// between the two is resolved in favour of field 6.
							BravoNor.Engine.Components.ActiveTargets activeTargets = component as BravoNor.Engine.Components.ActiveTargets;
							if (activeTargets != null) {
								// Tag 6 * 8 + 2 = 50, the byte 0x32.
								ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
								token = ProtoWriter.StartSubItem(null, writer);
								Write(activeTargets, writer);
								ProtoWriter.EndSubItem(token, writer);
							} else {
								// Tag for Attack at field 7: 7 * 8 + 2 = 58, the byte 0x3A.
								BravoNor.Engine.Components.Attack attack = component as BravoNor.Engine.Components.Attack;
								if (attack != null) {
									ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
									token = ProtoWriter.StartSubItem(null, writer);
									Write(attack, writer);
									ProtoWriter.EndSubItem(token, writer);
								} else {
									// Any EffectDescriptor that is not a DamageEffectDescriptor
									// lands here, with tag 8 * 8 + 2 = 66 (0x42). Kinds tested
									// later, such as EffectEntitiesDescriptor at 38 or
									// EffectValueDescriptor at 57, reach their own tests only if
									// they are not EffectDescriptor subclasses.
									BravoNor.Engine.Components.EffectDescriptor effectDescriptor = component as BravoNor.Engine.Components.EffectDescriptor;
									if (effectDescriptor != null) {
										ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
										token = ProtoWriter.StartSubItem(null, writer);
										Write(effectDescriptor, writer);
										ProtoWriter.EndSubItem(token, writer);
									} else {
										// The whole card travels as one nested message of tag 9 *
										// 8 + 2 = 74 (0x4A). Because the field is
										// length-delimited, a protobuf reader can skip it by its
										// length without understanding the card's contents.
										BravoNor.Engine.Components.Card card = component as BravoNor.Engine.Components.Card;
										if (card != null) {
											ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
											token = ProtoWriter.StartSubItem(null, writer);
											Write(card, writer);
											ProtoWriter.EndSubItem(token, writer);
										} else {
											// Deck, DeckAssociation and DeckElement use the
											// consecutive numbers 10 to 12. The chain alone fixes
											// each number, not any relation between the types.
											// Deck's tag is 10 * 8 + 2 = 82 (0x52).
											BravoNor.Engine.Components.Deck deck = component as BravoNor.Engine.Components.Deck;
											if (deck != null) {
												ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
												token = ProtoWriter.StartSubItem(null, writer);
												Write(deck, writer);
												ProtoWriter.EndSubItem(token, writer);
											} else {
												BravoNor.Engine.Components.DeckAssociation deckAssociation = component as BravoNor.Engine.Components.DeckAssociation;
												if (deckAssociation != null) {
													// Tag 11 * 8 + 2 = 90, the byte 0x5A.
													ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
													token = ProtoWriter.StartSubItem(null, writer);
													Write(deckAssociation, writer);
													ProtoWriter.EndSubItem(token, writer);
												} else {
													BravoNor.Engine.Components.DeckElement deckElement = component as BravoNor.Engine.Components.DeckElement;
													if (deckElement != null) {
														// Tag 12 * 8 + 2 = 98, the byte 0x62.
														ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
														token = ProtoWriter.StartSubItem(null, writer);
														Write(deckElement, writer);
														ProtoWriter.EndSubItem(token, writer);
													} else {
														// DiscardPile at field 13 has tag 13 * 8 + 2 = 106
														// (0x6A).
														BravoNor.Engine.Components.DiscardPile discardPile = component as BravoNor.Engine.Components.DiscardPile;
														if (discardPile != null) {
															ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
															token = ProtoWriter.StartSubItem(null, writer);
															Write(discardPile, writer);
															ProtoWriter.EndSubItem(token, writer);
														} else {
															BravoNor.Engine.Components.DiscardPileAssociation discardPileAssociation = component as BravoNor.Engine.Components.DiscardPileAssociation;
															if (discardPileAssociation != null) {
																// Tag 14 * 8 + 2 = 114, the byte 0x72.
																ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
																token = ProtoWriter.StartSubItem(null, writer);
																Write(discardPileAssociation, writer);
																ProtoWriter.EndSubItem(token, writer);
															} else {
																BravoNor.Engine.Components.DiscardPileElement discardPileElement = component as BravoNor.Engine.Components.DiscardPileElement;
																if (discardPileElement != null) {
																	// Field 15 is the last number here with a one-byte
																	// tag: 15 * 8 + 2 = 122 (0x7A).
																	ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
																	token = ProtoWriter.StartSubItem(null, writer);
																	Write(discardPileElement, writer);
																	ProtoWriter.EndSubItem(token, writer);
																} else {
																	// From field 16 onward the tag needs two varint
																	// bytes. 16 * 8 + 2 = 130 exceeds 127, so it is
																	// written as 0x82 0x01: the low seven bits (2) with
																	// the continuation bit set, then 130 >> 7 = 1.
																	BravoNor.Engine.Components.DrawConfig drawConfig = component as BravoNor.Engine.Components.DrawConfig;
																	if (drawConfig != null) {
																		ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
																		token = ProtoWriter.StartSubItem(null, writer);
																		Write(drawConfig, writer);
																		ProtoWriter.EndSubItem(token, writer);
																	} else {
																		BravoNor.Engine.Components.EffectEntities effectEntities = component as BravoNor.Engine.Components.EffectEntities;
																		if (effectEntities != null) {
																			// Tag 17 * 8 + 2 = 138, written as 0x8A 0x01.
																			ProtoWriter.WriteFieldHeader(17, WireType.String, writer);
																			token = ProtoWriter.StartSubItem(null, writer);
																			Write(effectEntities, writer);
																			ProtoWriter.EndSubItem(token, writer);
																		} else {
																			// EffectEntity and EffectEntities are separate tests
																			// with separate numbers (18 and 17). An object
																			// matches here only if it failed the EffectEntities
																			// cast just above.
																			BravoNor.Engine.Components.EffectEntity effectEntity = component as BravoNor.Engine.Components.EffectEntity;
																			if (effectEntity != null) {
																				// Tag 18 * 8 + 2 = 146, written as 0x92 0x01.
																				ProtoWriter.WriteFieldHeader(18, WireType.String, writer);
																				token = ProtoWriter.StartSubItem(null, writer);
																				Write(effectEntity, writer);
																				ProtoWriter.EndSubItem(token, writer);
																			} else {
																				BravoNor.Engine.Components.EntityFilter entityFilter = component as BravoNor.Engine.Components.EntityFilter;
																				if (entityFilter != null) {
																					// Tag 19 * 8 + 2 = 154, written as 0x9A 0x01.
																					ProtoWriter.WriteFieldHeader(19, WireType.String, writer);
																					token = ProtoWriter.StartSubItem(null, writer);
																					Write(entityFilter, writer);
																					ProtoWriter.EndSubItem(token, writer);
																				} else {
																					// Hand, HandAssociation and HandElement take fields
																					// 20 to 22. Hand's tag is 20 * 8 + 2 = 162, written
																					// as 0xA2 0x01.
																					BravoNor.Engine.Components.Hand hand = component as BravoNor.Engine.Components.Hand;
																					if (hand != null) {
																						ProtoWriter.WriteFieldHeader(20, WireType.String, writer);
																						token = ProtoWriter.StartSubItem(null, writer);
																						Write(hand, writer);
																						ProtoWriter.EndSubItem(token, writer);
																					} else {
																						BravoNor.Engine.Components.HandAssociation handAssociation = component as BravoNor.Engine.Components.HandAssociation;
																						if (handAssociation != null) {
																							ProtoWriter.WriteFieldHeader(21, WireType.String, writer);
																							token = ProtoWriter.StartSubItem(null, writer);
																							Write(handAssociation, writer);
																							ProtoWriter.EndSubItem(token, writer);
																						} else {
																							// Like the other Element and Association kinds,
																							// HandElement has its own number (22) rather than
																							// sharing Hand's 20. A decoder therefore tells them
																							// apart by field number alone, without looking
																							// inside the nested message.
																							BravoNor.Engine.Components.HandElement handElement = component as BravoNor.Engine.Components.HandElement;
																							if (handElement != null) {
																								ProtoWriter.WriteFieldHeader(22, WireType.String, writer);
																								token = ProtoWriter.StartSubItem(null, writer);
																								Write(handElement, writer);
																								ProtoWriter.EndSubItem(token, writer);
																							} else {
																								BravoNor.Engine.Components.Health health = component as BravoNor.Engine.Components.Health;
																								if (health != null) {
																									// Health tag: 23 * 8 + 2 = 186, written as 0xBA
																									// 0x01.
																									ProtoWriter.WriteFieldHeader(23, WireType.String, writer);
																									token = ProtoWriter.StartSubItem(null, writer);
																									Write(health, writer);
																									ProtoWriter.EndSubItem(token, writer);
																								} else {
																									// A Hero object has to fail 23 casts before it
																									// matches here, so kinds placed further down the
																									// chain cost more type tests per call. Its tag is 24
																									// * 8 + 2 = 194, written as 0xC2 0x01.
																									BravoNor.Engine.Components.Hero hero = component as BravoNor.Engine.Components.Hero;
																									if (hero != null) {
																										ProtoWriter.WriteFieldHeader(24, WireType.String, writer);
																										token = ProtoWriter.StartSubItem(null, writer);
																										Write(hero, writer);
																										ProtoWriter.EndSubItem(token, writer);
																									} else {
																										// LaneElement sits at field 25, far from Lane at
																										// field 3. Field numbers follow position in this
																										// chain, not similarity of names.
																										BravoNor.Engine.Components.LaneElement laneElement = component as BravoNor.Engine.Components.LaneElement;
																										if (laneElement != null) {
																											ProtoWriter.WriteFieldHeader(25, WireType.String, writer);
																											token = ProtoWriter.StartSubItem(null, writer);
																											Write(laneElement, writer);
																											ProtoWriter.EndSubItem(token, writer);
																										} else {
																											// Tag 26 * 8 + 2 = 210, written as 0xD2 0x01.
																											BravoNor.Engine.Components.OneTimeEffectZone oneTimeEffectZone = component as BravoNor.Engine.Components.OneTimeEffectZone;
																											if (oneTimeEffectZone != null) {
																												ProtoWriter.WriteFieldHeader(26, WireType.String, writer);
																												token = ProtoWriter.StartSubItem(null, writer);
																												Write(oneTimeEffectZone, writer);
																												ProtoWriter.EndSubItem(token, writer);
																											} else {
																												// Reaches this test only after OneTimeEffectZone at
																												// field 26 has failed, and is written as field 27.
																												BravoNor.Engine.Components.OneTimeEffectZoneElement oneTimeEffectZoneElement = component as BravoNor.Engine.Components.OneTimeEffectZoneElement;
																												if (oneTimeEffectZoneElement != null) {
																													ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
																													token = ProtoWriter.StartSubItem(null, writer);
																													Write(oneTimeEffectZoneElement, writer);
																													ProtoWriter.EndSubItem(token, writer);
																												} else {
																													// Tag 28 * 8 + 2 = 226, written as 0xE2 0x01.
																													BravoNor.Engine.Components.OrderedCardPool orderedCardPool = component as BravoNor.Engine.Components.OrderedCardPool;
																													if (orderedCardPool != null) {
																														ProtoWriter.WriteFieldHeader(28, WireType.String, writer);
																														token = ProtoWriter.StartSubItem(null, writer);
																														Write(orderedCardPool, writer);
																														ProtoWriter.EndSubItem(token, writer);
																													} else {
																														// Owner is written as field 29, with tag 29 * 8 + 2
																														// = 234, written as 0xEA 0x01.
																														BravoNor.Engine.Components.Owner owner = component as BravoNor.Engine.Components.Owner;
																														if (owner != null) {
																															ProtoWriter.WriteFieldHeader(29, WireType.String, writer);
																															token = ProtoWriter.StartSubItem(null, writer);
																															Write(owner, writer);
																															ProtoWriter.EndSubItem(token, writer);
																														} else {
																															// Tag 30 * 8 + 2 = 242, written as 0xF2 0x01.
																															BravoNor.Engine.Components.SunCoins sunCoins = component as BravoNor.Engine.Components.SunCoins;
																															if (sunCoins != null) {
																																ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
																																token = ProtoWriter.StartSubItem(null, writer);
																																Write(sunCoins, writer);
																																ProtoWriter.EndSubItem(token, writer);
																															} else {
																																// Field 31 is the last number whose tag ends in the
																																// byte 0x01: 31 * 8 + 2 = 250, written as 0xFA 0x01.
																																BravoNor.Engine.Components.SunCost sunCost = component as BravoNor.Engine.Components.SunCost;
																																if (sunCost != null) {
																																	ProtoWriter.WriteFieldHeader(31, WireType.String, writer);
																																	token = ProtoWriter.StartSubItem(null, writer);
																																	Write(sunCost, writer);
																																	ProtoWriter.EndSubItem(token, writer);
																																} else {
																																	// At field 32 the tag passes 255: 32 * 8 + 2 = 258.
																																	// Its low seven bits are 2 and 258 >> 7 = 2, so the
																																	// bytes are 0x82 0x02.
																																	BravoNor.Engine.Components.SunCounter sunCounter = component as BravoNor.Engine.Components.SunCounter;
																																	if (sunCounter != null) {
																																		ProtoWriter.WriteFieldHeader(32, WireType.String, writer);
																																		token = ProtoWriter.StartSubItem(null, writer);
																																		Write(sunCounter, writer);
																																		ProtoWriter.EndSubItem(token, writer);
																																	} else {
																																		// SuperBlocker at field 33 and ForcedSuperblock at
																																		// field 45 are independent tests. An object is
																																		// written under 33 only if this cast succeeds first.
																																		BravoNor.Engine.Components.SuperBlocker superBlocker = component as BravoNor.Engine.Components.SuperBlocker;
																																		if (superBlocker != null) {
																																			ProtoWriter.WriteFieldHeader(33, WireType.String, writer);
																																			token = ProtoWriter.StartSubItem(null, writer);
																																			Write(superBlocker, writer);
																																			ProtoWriter.EndSubItem(token, writer);
																																		} else {
																																			// SuperpowerPool and SuperpowerPoolAssociation take
																																			// fields 34 and 35, and each is closed off by its
																																			// own sub-item.
																																			BravoNor.Engine.Components.SuperpowerPool superpowerPool = component as BravoNor.Engine.Components.SuperpowerPool;
																																			if (superpowerPool != null) {
																																				ProtoWriter.WriteFieldHeader(34, WireType.String, writer);
																																				token = ProtoWriter.StartSubItem(null, writer);
																																				Write(superpowerPool, writer);
																																				ProtoWriter.EndSubItem(token, writer);
																																			} else {
																																				BravoNor.Engine.Components.SuperpowerPoolAssociation superpowerPoolAssociation = component as BravoNor.Engine.Components.SuperpowerPoolAssociation;
																																				if (superpowerPoolAssociation != null) {
																																					ProtoWriter.WriteFieldHeader(35, WireType.String, writer);
																																					token = ProtoWriter.StartSubItem(null, writer);
																																					Write(superpowerPoolAssociation, writer);
																																					ProtoWriter.EndSubItem(token, writer);
																																				} else {
																																					// Targets is tested only after ActiveTargets at
																																					// field 6 has failed. Its tag is 36 * 8 + 2 = 290,
																																					// written as 0xA2 0x02.
																																					BravoNor.Engine.Components.Targets targets = component as BravoNor.Engine.Components.Targets;
																																					if (targets != null) {
																																						ProtoWriter.WriteFieldHeader(36, WireType.String, writer);
																																						token = ProtoWriter.StartSubItem(null, writer);
																																						Write(targets, writer);
																																						ProtoWriter.EndSubItem(token, writer);
																																					} else {
																																						// TurnCounter at field 37 and TurnTimer at field 62
																																						// are separate kinds. An object matching this cast
																																						// never reaches the TurnTimer test.
																																						BravoNor.Engine.Components.TurnCounter turnCounter = component as BravoNor.Engine.Components.TurnCounter;
																																						if (turnCounter != null) {
																																							ProtoWriter.WriteFieldHeader(37, WireType.String, writer);
																																							token = ProtoWriter.StartSubItem(null, writer);
																																							Write(turnCounter, writer);
																																							ProtoWriter.EndSubItem(token, writer);
																																						} else {
																																							BravoNor.Engine.Components.EffectEntitiesDescriptor effectEntitiesDescriptor = component as BravoNor.Engine.Components.EffectEntitiesDescriptor;
																																							if (effectEntitiesDescriptor != null) {
																																								// Tag 38 * 8 + 2 = 306, written as 0xB2 0x02.
																																								ProtoWriter.WriteFieldHeader(38, WireType.String, writer);
																																								token = ProtoWriter.StartSubItem(null, writer);
																																								Write(effectEntitiesDescriptor, writer);
																																								ProtoWriter.EndSubItem(token, writer);
																																							} else {
																																								// ScriptedPlay (39) is tested before
																																								// OrderedScriptedPlays (40). Any subclass
																																								// relationship between them is therefore settled in
																																								// favour of 39.
																																								BravoNor.Engine.Components.ScriptedPlay scriptedPlay = component as BravoNor.Engine.Components.ScriptedPlay;
																																								if (scriptedPlay != null) {
																																									ProtoWriter.WriteFieldHeader(39, WireType.String, writer);
																																									token = ProtoWriter.StartSubItem(null, writer);
																																									Write(scriptedPlay, writer);
																																									ProtoWriter.EndSubItem(token, writer);
																																								} else {
																																									BravoNor.Engine.Components.OrderedScriptedPlays orderedScriptedPlays = component as BravoNor.Engine.Components.OrderedScriptedPlays;
																																									if (orderedScriptedPlays != null) {
																																										// Tag 40 * 8 + 2 = 322, written as 0xC2 0x02.
																																										ProtoWriter.WriteFieldHeader(40, WireType.String, writer);
																																										token = ProtoWriter.StartSubItem(null, writer);
																																										Write(orderedScriptedPlays, writer);
																																										ProtoWriter.EndSubItem(token, writer);
																																									} else {
																																										// Rarity is written as field 41.
																																										BravoNor.Engine.Components.Rarity rarity = component as BravoNor.Engine.Components.Rarity;
																																										if (rarity != null) {
																																											ProtoWriter.WriteFieldHeader(41, WireType.String, writer);
																																											token = ProtoWriter.StartSubItem(null, writer);
																																											Write(rarity, writer);
																																											ProtoWriter.EndSubItem(token, writer);
																																										} else {
																																											BravoNor.Engine.Components.CreateLane createLane = component as BravoNor.Engine.Components.CreateLane;
																																											if (createLane != null) {
																																												// Tag 42 * 8 + 2 = 338, written as 0xD2 0x02.
																																												ProtoWriter.WriteFieldHeader(42, WireType.String, writer);
																																												token = ProtoWriter.StartSubItem(null, writer);
																																												Write(createLane, writer);
																																												ProtoWriter.EndSubItem(token, writer);
																																											} else {
																																												// EffectEntityGrouping takes field 43. It is
																																												// distinct from EffectEntity (18) and EffectEntities
																																												// (17), which were already tested and failed.
																																												BravoNor.Engine.Components.EffectEntityGrouping effectEntityGrouping = component as BravoNor.Engine.Components.EffectEntityGrouping;
																																												if (effectEntityGrouping != null) {
																																													ProtoWriter.WriteFieldHeader(43, WireType.String, writer);
																																													token = ProtoWriter.StartSubItem(null, writer);
																																													Write(effectEntityGrouping, writer);
																																													ProtoWriter.EndSubItem(token, writer);
																																												} else {
																																													// MoveCardToTopOfDeck is written as field 44. Like
																																													// every kind here, its payload is produced entirely
																																													// by its own overload.
																																													BravoNor.Engine.Components.MoveCardToTopOfDeck moveCardToTopOfDeck = component as BravoNor.Engine.Components.MoveCardToTopOfDeck;
																																													if (moveCardToTopOfDeck != null) {
																																														ProtoWriter.WriteFieldHeader(44, WireType.String, writer);
																																														token = ProtoWriter.StartSubItem(null, writer);
																																														Write(moveCardToTopOfDeck, writer);
																																														ProtoWriter.EndSubItem(token, writer);
																																													} else {
																																														// ForcedSuperblock takes field 45, well after
																																														// SuperBlocker at 33.
																																														BravoNor.Engine.Components.ForcedSuperblock forcedSuperblock = component as BravoNor.Engine.Components.ForcedSuperblock;
																																														if (forcedSuperblock != null) {
																																															ProtoWriter.WriteFieldHeader(45, WireType.String, writer);
																																															token = ProtoWriter.StartSubItem(null, writer);
																																															Write(forcedSuperblock, writer);
																																															ProtoWriter.EndSubItem(token, writer);
																																														} else {
																																															// Subtypes (46) and Tags (47) are tested in that
																																															// order.
																																															BravoNor.Engine.Components.Subtypes subtypes = component as BravoNor.Engine.Components.Subtypes;
																																															if (subtypes != null) {
																																																ProtoWriter.WriteFieldHeader(46, WireType.String, writer);
																																																token = ProtoWriter.StartSubItem(null, writer);
																																																Write(subtypes, writer);
																																																ProtoWriter.EndSubItem(token, writer);
																																															} else {
																																																BravoNor.Engine.Components.Tags tags = component as BravoNor.Engine.Components.Tags;
																																																if (tags != null) {
																																																	// Tag 47 * 8 + 2 = 378, written as 0xFA 0x02.
																																																	ProtoWriter.WriteFieldHeader(47, WireType.String, writer);
																																																	token = ProtoWriter.StartSubItem(null, writer);
																																																	Write(tags, writer);
																																																	ProtoWriter.EndSubItem(token, writer);
																																																} else {
																																																	BravoNor.Engine.Components.GrantableAbility grantableAbility = component as BravoNor.Engine.Components.GrantableAbility;
																																																	if (grantableAbility != null) {
																																																		// Tag 48 * 8 + 2 = 386, whose low seven bits are 2
																																																		// and 386 >> 7 = 3, so the bytes are 0x82 0x03.
																																																		ProtoWriter.WriteFieldHeader(48, WireType.String, writer);
																																																		token = ProtoWriter.StartSubItem(null, writer);
																																																		Write(grantableAbility, writer);
																																																		ProtoWriter.EndSubItem(token, writer);
																																																	} else {
																																																		// Armor is written as field 49, after Health at 23.
																																																		// The two kinds stay separate fields, each with its
																																																		// own nested message.
																																																		BravoNor.Engine.Components.Armor armor = component as BravoNor.Engine.Components.Armor;
																																																		if (armor != null) {
																																																			ProtoWriter.WriteFieldHeader(49, WireType.String, writer);
																																																			token = ProtoWriter.StartSubItem(null, writer);
																																																			Write(armor, writer);
																																																			ProtoWriter.EndSubItem(token, writer);
																																																		} else {
																																																			// LaneCombatHistory takes field 50, separate from
																																																			// Lane (3) and LaneElement (25).
																																																			BravoNor.Engine.Components.LaneCombatHistory laneCombatHistory = component as BravoNor.Engine.Components.LaneCombatHistory;
																																																			if (laneCombatHistory != null) {
																																																				ProtoWriter.WriteFieldHeader(50, WireType.String, writer);
																																																				token = ProtoWriter.StartSubItem(null, writer);
																																																				Write(laneCombatHistory, writer);
																																																				ProtoWriter.EndSubItem(token, writer);
																																																			} else {
																																																				// The variable name is shortened, but the type is
																																																				// LethalDamageList. Its tag is 51 * 8 + 2 = 410,
																																																				// written as 0x9A 0x03.
																																																				BravoNor.Engine.Components.LethalDamageList lethalDmgList = component as BravoNor.Engine.Components.LethalDamageList;
																																																				if (lethalDmgList != null) {
																																																					ProtoWriter.WriteFieldHeader(51, WireType.String, writer);
																																																					token = ProtoWriter.StartSubItem(null, writer);
																																																					Write(lethalDmgList, writer);
																																																					ProtoWriter.EndSubItem(token, writer);
																																																				} else {
																																																					// Numbering jumps from 51 to 54 here, so this method
																																																					// never writes fields 52 or 53. A new kind should
																																																					// take a number not already used, because two kinds
																																																					// sharing a number could not be told apart on the
																																																					// wire.
																																																					BravoNor.Engine.Components.PlayerIdData playerIdData = component as BravoNor.Engine.Components.PlayerIdData;
																																																					if (playerIdData != null) {
																																																						// Tag 54 * 8 + 2 = 434, written as 0xB2 0x03. This
																																																						// object has failed 51 casts before matching.
																																																						ProtoWriter.WriteFieldHeader(54, WireType.String, writer);
																																																						token = ProtoWriter.StartSubItem(null, writer);
																																																						Write(playerIdData, writer);
																																																						ProtoWriter.EndSubItem(token, writer);
																																																					} else {
																																																						// SuperBlockHistory is written as field 55, with tag
																																																						// 55 * 8 + 2 = 442 (0xBA 0x03).
																																																						BravoNor.Engine.Components.SuperBlockHistory superBlockHistory = component as BravoNor.Engine.Components.SuperBlockHistory;
																																																						if (superBlockHistory != null) {
																																																							ProtoWriter.WriteFieldHeader(55, WireType.String, writer);
																																																							token = ProtoWriter.StartSubItem(null, writer);
																																																							Write(superBlockHistory, writer);
																																																							ProtoWriter.EndSubItem(token, writer);
																																																						} else {
																																																							// MinHealthSource takes field 56 and is tested after
																																																							// Health (23) and Armor (49).
																																																							BravoNor.Engine.Components.MinHealthSource minHealthSource = component as BravoNor.Engine.Components.MinHealthSource;
																																																							if (minHealthSource != null) {
																																																								ProtoWriter.WriteFieldHeader(56, WireType.String, writer);
																																																								token = ProtoWriter.StartSubItem(null, writer);
																																																								Write(minHealthSource, writer);
																																																								ProtoWriter.EndSubItem(token, writer);
																																																							} else {
																																																								BravoNor.Engine.Components.EffectValueDescriptor effectValueDescriptor = component as BravoNor.Engine.Components.EffectValueDescriptor;
																																																								if (effectValueDescriptor != null) {
																																																									// Tag 57 * 8 + 2 = 458, written as 0xCA 0x03.
																																																									// EffectValueDescriptor reaches this test only if
																																																									// the EffectDescriptor cast at field 8 failed for
																																																									// it.
																																																									ProtoWriter.WriteFieldHeader(57, WireType.String, writer);
																																																									token = ProtoWriter.StartSubItem(null, writer);
																																																									Write(effectValueDescriptor, writer);
																																																									ProtoWriter.EndSubItem(token, writer);
																																																								} else {
																																																									// SplashDamage takes field 58 and is tested after
																																																									// DamageEffectDescriptor at 5. Any subclass of that
																																																									// type would already have been written as field 5.
																																																									BravoNor.Engine.Components.SplashDamage splashDamage = component as BravoNor.Engine.Components.SplashDamage;
																																																									if (splashDamage != null) {
																																																										ProtoWriter.WriteFieldHeader(58, WireType.String, writer);
																																																										token = ProtoWriter.StartSubItem(null, writer);
																																																										Write(splashDamage, writer);
																																																										ProtoWriter.EndSubItem(token, writer);
																																																									} else {
																																																										// Multiplier is written as field 59.
																																																										BravoNor.Engine.Components.Multiplier multiplier = component as BravoNor.Engine.Components.Multiplier;
																																																										if (multiplier != null) {
																																																											ProtoWriter.WriteFieldHeader(59, WireType.String, writer);
																																																											token = ProtoWriter.StartSubItem(null, writer);
																																																											Write(multiplier, writer);
																																																											ProtoWriter.EndSubItem(token, writer);
																																																										} else {
																																																											BravoNor.Engine.Components.DamageEffectRedirectorContext damageEffectRedirectorContext = component as BravoNor.Engine.Components.DamageEffectRedirectorContext;
																																																											if (damageEffectRedirectorContext != null) {
																																																												// Tag 60 * 8 + 2 = 482, written as 0xE2 0x03.
																																																												ProtoWriter.WriteFieldHeader(60, WireType.String, writer);
																																																												token = ProtoWriter.StartSubItem(null, writer);
																																																												Write(damageEffectRedirectorContext, writer);
																																																												ProtoWriter.EndSubItem(token, writer);
																																																											} else {
																																																												// ShowTriggeredIcon is written as field 61.
																																																												BravoNor.Engine.Components.ShowTriggeredIcon showTriggeredIcon = component as BravoNor.Engine.Components.ShowTriggeredIcon;
																																																												if (showTriggeredIcon != null) {
																																																													ProtoWriter.WriteFieldHeader(61, WireType.String, writer);
																																																													token = ProtoWriter.StartSubItem(null, writer);
																																																													Write(showTriggeredIcon, writer);
																																																													ProtoWriter.EndSubItem(token, writer);
																																																												} else {
																																																													// TurnTimer is written as field 62 after 59 failed
																																																													// casts, and only if the TurnCounter test at 37 did
																																																													// not match first.
																																																													BravoNor.Engine.Components.TurnTimer turnTimer = component as BravoNor.Engine.Components.TurnTimer;
																																																													if (turnTimer != null) {
																																																														ProtoWriter.WriteFieldHeader(62, WireType.String, writer);
																																																														token = ProtoWriter.StartSubItem(null, writer);
																																																														Write(turnTimer, writer);
																																																														ProtoWriter.EndSubItem(token, writer);
																																																													} else {
																																																														// InLimbo is the last kind tested, the 61st, so an
																																																														// InLimbo object passes through 60 failed casts. Its
																																																														// tag, 63 * 8 + 2 = 506 written as 0xFA 0x03, is the
																																																														// largest here, and any field number up to 2047
																																																														// would still fit a two-byte tag.
																																																														BravoNor.Engine.Components.InLimbo limbo = component as BravoNor.Engine.Components.InLimbo;
																																																														if (limbo != null) {
																																																															ProtoWriter.WriteFieldHeader(63, WireType.String, writer);
																																																															token = ProtoWriter.StartSubItem(null, writer);
																																																															Write(limbo, writer);
																																																															ProtoWriter.EndSubItem(token, writer);
																																																														} else if (component.GetType() != typeof(Component)) {
																																																															// TypeModel.ThrowUnexpectedSubtype is given both the
																																																															// base type and the actual type and throws, so the
																																																															// write fails instead of silently dropping the
																																																															// component. Supporting a new kind means adding a
																																																															// test with an unused field number before this else.
																																																															TypeModel.ThrowUnexpectedSubtype(typeof(Component), component.GetType());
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
		}
	}
}
