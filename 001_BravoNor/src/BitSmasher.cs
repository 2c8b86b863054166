/*
 * Serializes an EntityQuery for protobuf-net by testing its runtime type against a fixed chain of
 * subtypes. The matching subtype's data is wrapped in one length-delimited field, and the field's
 * number identifies which subtype it is. On the first match, control writes a field header, opens
 * a sub-item, and passes the down-cast object to the Write overload chosen for that static type.
 * It then closes the sub-item with the same token. Field numbers rise from 1 to 45 in chain order,
 * and no branch uses 23. The method is static and keeps no state of its own, so all output state
 * lives in the ProtoWriter passed in.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel 
{
	/// <summary>
	/// Maps a Type to an int. Because it is static readonly, the reference is fixed after type
	/// initialization and shared across the class, though the dictionary's entries can still
	/// change.
	/// </summary>
	private static readonly Dictionary<Type, int> knownTypes;


	/// <summary>
	/// Writes one EntityQuery as at most one tagged sub-message, since exactly one branch of the
	/// chain runs per call. The is tests run top to bottom, so if one listed query type derives
	/// from another, an instance is written under whichever of the two appears first. A null query
	/// fails every is test and reaches query.GetType() at the bottom, which throws
	/// NullReferenceException.
	/// </summary>
	private static void Write (BravoNor.Engine.EntityQuery query, ProtoBuf.ProtoWriter writer) {
		// as yields null on a mismatch while the is test below picks the branch. For reference
		// types the cast is non-null exactly when that test is true, so each cast variable is used
		// only where it holds the query.
		BravoNor.Engine.Queries.CompositeQuery compositeQuery = query as BravoNor.Engine.Queries.CompositeQuery;
		if (query is BravoNor.Engine.Queries.CompositeQuery) {
			// Field 1 with wire type String (protobuf wire type 2, length-delimited) gives the tag
			// (1 << 3) | 2 = 10, written as the single varint byte 0x0A. The field number goes
			// into the output, so renumbering a case changes the bytes emitted for that subtype.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// The token marks where this sub-item starts, and the String wire type's length prefix
			// is settled when EndSubItem receives this same token. Opening a sub-item without
			// closing it, or closing it with another token, leaves the writer's nesting
			// unbalanced.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
			// The argument's static type is CompositeQuery, so C# overload resolution binds this
			// call to the Write overload with the most specific parameter type for it. Whatever
			// that call writes lands between StartSubItem and EndSubItem.
			Write(compositeQuery, writer);
			// Closing here, right after the nested write, makes the sub-item's length cover
			// exactly the bytes that call produced.
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		} else {
			// Reached only when the query is not a CompositeQuery. Each else level below narrows
			// the remaining possibilities by one more type.
			BravoNor.Engine.Queries.OnTerrainQuery onTerrainQuery = query as BravoNor.Engine.Queries.OnTerrainQuery;
			if (query is BravoNor.Engine.Queries.OnTerrainQuery) {
				// Field 2 gives the tag (2 << 3) | 2 = 18, one byte 0x12.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				// Each branch declares its own token inside its block, so the name can be reused
				// and a token from one branch cannot reach another branch's EndSubItem.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
				Write(onTerrainQuery, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			} else {
				BravoNor.Engine.Queries.NotQuery notQuery = query as BravoNor.Engine.Queries.NotQuery;
				if (query is BravoNor.Engine.Queries.NotQuery) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
					Write(notQuery, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				} else {
					BravoNor.Engine.Queries.EffectSourceQuery effectSourceQuery = query as BravoNor.Engine.Queries.EffectSourceQuery;
					if (query is BravoNor.Engine.Queries.EffectSourceQuery) {
						ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
						Write(effectSourceQuery, writer);
						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
					} else {
						BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery effectEntityOwnerWillTriggerEffectsQuery = query as BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery;
						if (query is BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery) {
							// Field 5 gives the tag (5 << 3) | 2 = 42, written as 0x2A.
							ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
							Write(effectEntityOwnerWillTriggerEffectsQuery, writer);
							ProtoBuf.ProtoWriter.EndSubItem(token, writer);
						} else {
							BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery laneWithoutFighterForPlayerQuery = query as BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery;
							if (query is BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery) {
								ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
								ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
								Write(laneWithoutFighterForPlayerQuery, writer);
								ProtoBuf.ProtoWriter.EndSubItem(token, writer);
							} else {
								BravoNor.Engine.Queries.OpponentQuery opponentQuery = query as BravoNor.Engine.Queries.OpponentQuery;
								if (query is BravoNor.Engine.Queries.OpponentQuery) {
									// Field 7 gives the tag (7 << 3) | 2 = 58, still a single
									// byte, 0x3A.
									ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
									ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
									Write(opponentQuery, writer);
									ProtoBuf.ProtoWriter.EndSubItem(token, writer);
								} else {
									BravoNor.Engine.Queries.SelfQuery selfQuery = query as BravoNor.Engine.Queries.SelfQuery;
									if (query is BravoNor.Engine.Queries.SelfQuery) {
										ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
										ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
										Write(selfQuery, writer);
										ProtoBuf.ProtoWriter.EndSubItem(token, writer);
									} else {
										BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery effectEntityOwnerIsAliveQuery = query as BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery;
										if (query is BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery) {
											// Field 9 gives the tag (9 << 3) | 2 = 74, written as
											// 0x4A.
											ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
											ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
											Write(effectEntityOwnerIsAliveQuery, writer);
											ProtoBuf.ProtoWriter.EndSubItem(token, writer);
										} else {
											BravoNor.Engine.Queries.HasComponentQuery hasComponentQuery = query as BravoNor.Engine.Queries.HasComponentQuery;
											if (query is BravoNor.Engine.Queries.HasComponentQuery) {
												ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
												ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
												Write(hasComponentQuery, writer);
												ProtoBuf.ProtoWriter.EndSubItem(token, writer);
											} else {
												BravoNor.Engine.Queries.InLaneQuery inLaneQuery = query as BravoNor.Engine.Queries.InLaneQuery;
												if (query is BravoNor.Engine.Queries.InLaneQuery) {
													ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
													ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
													Write(inLaneQuery, writer);
													ProtoBuf.ProtoWriter.EndSubItem(token, writer);
												} else {
													BravoNor.Engine.Queries.NullQuery nullQuery = query as BravoNor.Engine.Queries.NullQuery;
													if (query is BravoNor.Engine.Queries.NullQuery) {
														// Field 12 gives the tag (12 << 3) | 2 = 98, written
														// as the one byte 0x62.
														ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
														ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
														Write(nullQuery, writer);
														ProtoBuf.ProtoWriter.EndSubItem(token, writer);
													} else {
														BravoNor.Engine.Queries.TargetQuery targetQuery = query as BravoNor.Engine.Queries.TargetQuery;
														if (query is BravoNor.Engine.Queries.TargetQuery) {
															// Field 13 gives the tag (13 << 3) | 2 = 106,
															// written as 0x6A.
															ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
															ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
															Write(targetQuery, writer);
															ProtoBuf.ProtoWriter.EndSubItem(token, writer);
														} else {
															BravoNor.Engine.Queries.ZeroHealthQuery zeroHealthQuery = query as BravoNor.Engine.Queries.ZeroHealthQuery;
															if (query is BravoNor.Engine.Queries.ZeroHealthQuery) {
																ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
																ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																Write(zeroHealthQuery, writer);
																ProtoBuf.ProtoWriter.EndSubItem(token, writer);
															} else {
																BravoNor.Engine.Queries.LaneOfIndexQuery laneOfIndexQuery = query as BravoNor.Engine.Queries.LaneOfIndexQuery;
																if (query is BravoNor.Engine.Queries.LaneOfIndexQuery) {
																	// Field 15 is the last whose tag fits one varint
																	// byte: (15 << 3) | 2 = 122, below 128, written as
																	// 0x7A.
																	ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
																	ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																	Write(laneOfIndexQuery, writer);
																	ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																} else {
																	BravoNor.Engine.Queries.LacksComponentQuery lacksComponentQuery = query as BravoNor.Engine.Queries.LacksComponentQuery;
																	if (query is BravoNor.Engine.Queries.LacksComponentQuery) {
																		// From field 16 on, tags need two varint bytes. Here
																		// (16 << 3) | 2 = 130 is written low seven bits
																		// first with the continuation bit set, giving 0x82,
																		// and then 130 >> 7 = 1 gives 0x01.
																		ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
																		ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																		Write(lacksComponentQuery, writer);
																		ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																	} else {
																		BravoNor.Engine.Queries.WillTriggerEffectsQuery willTriggerEffectsQuery = query as BravoNor.Engine.Queries.WillTriggerEffectsQuery;
																		if (query is BravoNor.Engine.Queries.WillTriggerEffectsQuery) {
																			ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
																			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																			Write(willTriggerEffectsQuery, writer);
																			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																		} else {
																			BravoNor.Engine.Queries.FighterQuery fighterQuery = query as BravoNor.Engine.Queries.FighterQuery;
																			if (query is BravoNor.Engine.Queries.FighterQuery) {
																				ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
																				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																				Write(fighterQuery, writer);
																				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																			} else {
																				BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery isTargetableInFieldOfPlayQuery = query as BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery;
																				if (query is BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery) {
																					// Field 19 gives the tag (19 << 3) | 2 = 154. Since
																					// 154 - 128 = 26 = 0x1A, it is written as 0x9A 0x01.
																					ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
																					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																					Write(isTargetableInFieldOfPlayQuery, writer);
																					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																				} else {
																					BravoNor.Engine.Queries.OpenLaneQuery openLaneQuery = query as BravoNor.Engine.Queries.OpenLaneQuery;
																					if (query is BravoNor.Engine.Queries.OpenLaneQuery) {
																						ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
																						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																						Write(openLaneQuery, writer);
																						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																					} else {
																						BravoNor.Engine.Queries.SubtypeQuery subtypeQuery = query as BravoNor.Engine.Queries.SubtypeQuery;
																						if (query is BravoNor.Engine.Queries.SubtypeQuery) {
																							ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
																							ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																							Write(subtypeQuery, writer);
																							ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																						} else {
																							BravoNor.Engine.Queries.CustomTagQuery customTagQuery = query as BravoNor.Engine.Queries.CustomTagQuery;
																							if (query is BravoNor.Engine.Queries.CustomTagQuery) {
																								// Field 22 gives the tag (22 << 3) | 2 = 178,
																								// written as 0xB2 0x01, because 178 - 128 = 50 =
																								// 0x32 plus the continuation bit.
																								ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
																								ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																								Write(customTagQuery, writer);
																								ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																							} else {
																								BravoNor.Engine.Queries.SameLaneQuery sameLaneQuery = query as BravoNor.Engine.Queries.SameLaneQuery;
																								if (query is BravoNor.Engine.Queries.SameLaneQuery) {
																									// Numbering jumps from 22 to 24 here, and no branch
																									// writes field 23. The tag (24 << 3) | 2 = 194
																									// becomes 0xC2 0x01.
																									ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
																									ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																									Write(sameLaneQuery, writer);
																									ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																								} else {
																									BravoNor.Engine.Queries.InSameLaneQuery inSameLaneQuery = query as BravoNor.Engine.Queries.InSameLaneQuery;
																									if (query is BravoNor.Engine.Queries.InSameLaneQuery) {
																										ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
																										ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																										Write(inSameLaneQuery, writer);
																										ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																									} else {
																										BravoNor.Engine.Queries.SameLaneAsTargetQuery sameLaneAsTargetQuery = query as BravoNor.Engine.Queries.SameLaneAsTargetQuery;
																										if (query is BravoNor.Engine.Queries.SameLaneAsTargetQuery) {
																											// Field 26 gives the tag (26 << 3) | 2 = 210. Since
																											// 210 - 128 = 82 = 0x52, it is written as 0xD2 0x01.
																											ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
																											ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																											Write(sameLaneAsTargetQuery, writer);
																											ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																										} else {
																											BravoNor.Engine.Queries.KilledByMeQuery killedByMeQuery = query as BravoNor.Engine.Queries.KilledByMeQuery;
																											if (query is BravoNor.Engine.Queries.KilledByMeQuery) {
																												ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, writer);
																												ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																												Write(killedByMeQuery, writer);
																												ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																											} else {
																												BravoNor.Engine.Queries.InAdjacentLaneQuery inAdjacentLaneQuery = query as BravoNor.Engine.Queries.InAdjacentLaneQuery;
																												if (query is BravoNor.Engine.Queries.InAdjacentLaneQuery) {
																													ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
																													ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																													Write(inAdjacentLaneQuery, writer);
																													ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																												} else {
																													BravoNor.Engine.Queries.InFrontSameLaneQuery inFrontSameLaneQuery = query as BravoNor.Engine.Queries.InFrontSameLaneQuery;
																													if (query is BravoNor.Engine.Queries.InFrontSameLaneQuery) {
																														ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, writer);
																														ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																														Write(inFrontSameLaneQuery, writer);
																														ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																													} else {
																														BravoNor.Engine.Queries.BehindSameLaneQuery behindSameLaneQuery = query as BravoNor.Engine.Queries.BehindSameLaneQuery;
																														if (query is BravoNor.Engine.Queries.BehindSameLaneQuery) {
																															// Field 30 gives the tag (30 << 3) | 2 = 242,
																															// written as 0xF2 0x01 (low bits 114 = 0x72 with the
																															// continuation bit).
																															ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, writer);
																															ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																															Write(behindSameLaneQuery, writer);
																															ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																														} else {
																															BravoNor.Engine.Queries.InUnopposedLaneQuery inUnopposedLaneQuery = query as BravoNor.Engine.Queries.InUnopposedLaneQuery;
																															if (query is BravoNor.Engine.Queries.InUnopposedLaneQuery) {
																																ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, writer);
																																ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																Write(inUnopposedLaneQuery, writer);
																																ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																															} else {
																																BravoNor.Engine.Queries.SourceQuery sourceQuery = query as BravoNor.Engine.Queries.SourceQuery;
																																if (query is BravoNor.Engine.Queries.SourceQuery) {
																																	// Field 32 takes the tag past 256: (32 << 3) | 2 =
																																	// 258 is written as 0x82 (low bits 2 with
																																	// continuation) then 0x02 (258 >> 7).
																																	ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, writer);
																																	ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																	Write(sourceQuery, writer);
																																	ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																} else {
																																	BravoNor.Engine.Queries.AttackComparisonQuery attackComparisonQuery = query as BravoNor.Engine.Queries.AttackComparisonQuery;
																																	if (query is BravoNor.Engine.Queries.AttackComparisonQuery) {
																																		ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, writer);
																																		ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																		Write(attackComparisonQuery, writer);
																																		ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																	} else {
																																		BravoNor.Engine.Queries.HealthComparisonQuery healthComparisonQuery = query as BravoNor.Engine.Queries.HealthComparisonQuery;
																																		if (query is BravoNor.Engine.Queries.HealthComparisonQuery) {
																																			// Field 34 gives the tag (34 << 3) | 2 = 274. Since
																																			// 274 = 2 × 128 + 18, it is written as 0x92 0x02.
																																			ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
																																			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																			Write(healthComparisonQuery, writer);
																																			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																		} else {
																																			BravoNor.Engine.Queries.SunCounterComparisonQuery sunCounterComparisonQuery = query as BravoNor.Engine.Queries.SunCounterComparisonQuery;
																																			if (query is BravoNor.Engine.Queries.SunCounterComparisonQuery) {
																																				ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, writer);
																																				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																				Write(sunCounterComparisonQuery, writer);
																																				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																			} else {
																																				BravoNor.Engine.Queries.IsAliveQuery isAliveQuery = query as BravoNor.Engine.Queries.IsAliveQuery;
																																				if (query is BravoNor.Engine.Queries.IsAliveQuery) {
																																					ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, writer);
																																					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																					Write(isAliveQuery, writer);
																																					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																				} else {
																																					BravoNor.Engine.Queries.InHandQuery inHandQuery = query as BravoNor.Engine.Queries.InHandQuery;
																																					if (query is BravoNor.Engine.Queries.InHandQuery) {
																																						ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, writer);
																																						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																						Write(inHandQuery, writer);
																																						ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																					} else {
																																						BravoNor.Engine.Queries.AdjacentLaneQuery adjacentLaneQuery = query as BravoNor.Engine.Queries.AdjacentLaneQuery;
																																						if (query is BravoNor.Engine.Queries.AdjacentLaneQuery) {
																																							// Field 38 gives the tag (38 << 3) | 2 = 306. Since
																																							// 306 = 2 × 128 + 50, it is written as 0xB2 0x02.
																																							ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, writer);
																																							ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																							Write(adjacentLaneQuery, writer);
																																							ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																						} else {
																																							BravoNor.Engine.Queries.TrickQuery trickQuery = query as BravoNor.Engine.Queries.TrickQuery;
																																							if (query is BravoNor.Engine.Queries.TrickQuery) {
																																								ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, writer);
																																								ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																								Write(trickQuery, writer);
																																								ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																							} else {
																																								BravoNor.Engine.Queries.InLaneSameAsLaneQuery inLaneSameAsLaneQuery = query as BravoNor.Engine.Queries.InLaneSameAsLaneQuery;
																																								if (query is BravoNor.Engine.Queries.InLaneSameAsLaneQuery) {
																																									ProtoBuf.ProtoWriter.WriteFieldHeader(40, ProtoBuf.WireType.String, writer);
																																									ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																									Write(inLaneSameAsLaneQuery, writer);
																																									ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																								} else {
																																									BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery inLaneAdjacentToLaneQuery = query as BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery;
																																									if (query is BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery) {
																																										ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, writer);
																																										ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																										Write(inLaneAdjacentToLaneQuery, writer);
																																										ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																									} else {
																																										BravoNor.Engine.Queries.DamageTakenComparisonQuery damageTakenComparisonQuery = query as BravoNor.Engine.Queries.DamageTakenComparisonQuery;
																																										if (query is BravoNor.Engine.Queries.DamageTakenComparisonQuery) {
																																											// Field 42 gives the tag (42 << 3) | 2 = 338. Since
																																											// 338 = 2 × 128 + 82, it is written as 0xD2 0x02.
																																											ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, writer);
																																											ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																											Write(damageTakenComparisonQuery, writer);
																																											ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																										} else {
																																											BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery playerWithEmptyDeckQuery = query as BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery;
																																											if (query is BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery) {
																																												ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, writer);
																																												ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																												Write(playerWithEmptyDeckQuery, writer);
																																												ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																											} else {
																																												BravoNor.Engine.Queries.IsActiveQuery isActiveQuery = query as BravoNor.Engine.Queries.IsActiveQuery;
																																												if (query is BravoNor.Engine.Queries.IsActiveQuery) {
																																													// Field 44 gives the tag (44 << 3) | 2 = 354. Since
																																													// 354 = 2 × 128 + 98, it is written as 0xE2 0x02.
																																													ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, writer);
																																													ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																													Write(isActiveQuery, writer);
																																													ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																												} else {
																																													BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery willTriggerOnDeathEffectsQuery = query as BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery;
																																													if (query is BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery) {
																																														// The last listed case is field 45, with tag (45 <<
																																														// 3) | 2 = 362. Since 362 = 2 × 128 + 106 and 106 =
																																														// 0x6A, it is written as 0xEA 0x02.
																																														ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.String, writer);
																																														ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(null, writer);
																																														Write(willTriggerOnDeathEffectsQuery, writer);
																																														ProtoBuf.ProtoWriter.EndSubItem(token, writer);
																																													} else {
																																														// Reached only when no listed subtype matched.
																																														// GetType compares the exact runtime type, not
																																														// assignability, so only a plain EntityQuery passes,
																																														// and it returns with no bytes emitted. Any other
																																														// type, such as a subclass not in the chain, goes to
																																														// ThrowUnexpectedSubtype. A new EntityQuery subtype
																																														// therefore needs its own branch here before it can
																																														// be written, and reusing another branch's number
																																														// would make the two subtypes' headers identical.
																																														if (query.GetType() != typeof(BravoNor.Engine.EntityQuery)) {
																																															// Receives both the expected base type and the
																																															// actual runtime type, and throws. Nothing has been
																																															// written for this query at that point.
																																															ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.EntityQuery), query.GetType());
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
	} // Write
}
