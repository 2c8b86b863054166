/*
 * Converts a set of engine component types to and from protobuf wire format with protobuf-net's
 * low-level ProtoWriter and ProtoReader, as static Write/Read pairs on this partial TypeModel.
 * Condition is polymorphic: Write tags each known subtype with its own field number and nests that
 * subtype's serializer in a length-delimited sub-item, and Read maps the number back to the
 * subtype. The other types write their members under fixed field numbers. Their readers loop over
 * field headers until none remain and skip unknown fields. Each field number in a Write must match
 * the one its Read expects.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;

#pragma warning disable CS1591

	public sealed partial class BitSmasher : TypeModel
	{
		/// <summary>
		/// Tests the subtypes in a fixed order with `as` and writes only the first match, so a
		/// class derived from one of them is written as that ancestor. Field numbers 1 to 8 here
		/// must stay in step with the branches in Read(Condition, ProtoReader).
		/// </summary>
		private static void Write(Condition obj, ProtoWriter writer)
		{
			TriggerSourceFilter triggerSourceFilter;
			if ((object)(triggerSourceFilter = (obj as TriggerSourceFilter)) != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(triggerSourceFilter, writer);
				ProtoWriter.EndSubItem(token, writer);
				return;
			}
			TriggerTargetFilter triggerTargetFilter;
			if ((object)(triggerTargetFilter = (obj as TriggerTargetFilter)) != null)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(triggerTargetFilter, writer);
				ProtoWriter.EndSubItem(token2, writer);
				return;
			}
			SelfEntityFilter selfEntityFilter;
			if ((object)(selfEntityFilter = (obj as SelfEntityFilter)) != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token3 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(selfEntityFilter, writer);
				ProtoWriter.EndSubItem(token3, writer);
				return;
			}
			SelfLaneEntityFilter selfLaneEntityFilter;
			if ((object)(selfLaneEntityFilter = (obj as SelfLaneEntityFilter)) != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token4 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(selfLaneEntityFilter, writer);
				ProtoWriter.EndSubItem(token4, writer);
				return;
			}
			TargetLaneEntityFilter targetLaneEntityFilter;
			if ((object)(targetLaneEntityFilter = (obj as TargetLaneEntityFilter)) != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken token5 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(targetLaneEntityFilter, writer);
				ProtoWriter.EndSubItem(token5, writer);
				return;
			}
			PlayerInfoCondition playerInfoCondition;
			if ((object)(playerInfoCondition = (obj as PlayerInfoCondition)) != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken token6 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(playerInfoCondition, writer);
				ProtoWriter.EndSubItem(token6, writer);
				return;
			}
			QueryEntityCondition queryEntityCondition;
			if ((object)(queryEntityCondition = (obj as QueryEntityCondition)) != null)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
				SubItemToken token7 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(queryEntityCondition, writer);
				ProtoWriter.EndSubItem(token7, writer);
				return;
			}
			EffectValueCondition effectValueCondition;
			if ((object)(effectValueCondition = (obj as EffectValueCondition)) != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
				SubItemToken token8 = ProtoWriter.StartSubItem(null, writer);
				BitSmasher.Write(effectValueCondition, writer);
				ProtoWriter.EndSubItem(token8, writer);
				return;
			}
			// A plain Condition falls through every test and is written as an empty message. Any
			// subtype not listed above throws instead of being silently dropped.
			if (obj.GetType() != typeof(Condition))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Condition), obj.GetType());
			}
		}

		/// <summary>
		/// obj may be null on entry; the subtype readers then create the instance. For example,
		/// field 8 with obj null casts null to EffectValueCondition and hands it to
		/// Read(EffectValueCondition, ...), which builds the object. The last subtype field in the
		/// stream determines the result's runtime type.
		/// </summary>
		private static Condition Read(Condition obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				SubItemToken subItemToken;
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (num != 5)
								{
									if (num != 6)
									{
										if (num != 7)
										{
											if (num != 8)
											{
												// An unknown field with no instance yet throws
												// rather than constructing a base Condition. With an
												// instance, the field is skipped.
												if (obj == null)
												{
													TypeModel.ThrowCannotCreateInstance(typeof(Condition));
													obj = null;
												}
												reader.SkipField();
											}
											else
											{
												// An object already built as another subtype is
												// replaced by a new instance of this subtype. The
												// new instance is passed to NoteObject, and Merge
												// carries the existing object's data into it, so
												// earlier fields are kept across the type change.
												if (obj != null && !(obj is EffectValueCondition))
												{
													ProtoReader protoReader = reader;
													Condition existing = obj;
													EffectValueCondition effectValueCondition = new EffectValueCondition();
													ProtoReader.NoteObject(effectValueCondition, reader);
													obj = (Condition)ProtoReader.Merge(protoReader, existing, effectValueCondition);
												}
												EffectValueCondition typed = (EffectValueCondition)obj;
												// The sub-item token bounds the nested reader to
												// this field's length-delimited payload. EndSubItem
												// must be called with the same token after the
												// nested read returns.
												subItemToken = ProtoReader.StartSubItem(reader);
												EffectValueCondition effectValueCondition2 = BitSmasher.Read(typed, reader);
												ProtoReader.EndSubItem(subItemToken, reader);
												obj = effectValueCondition2;
											}
										}
										else
										{
											if (obj != null && !(obj is QueryEntityCondition))
											{
												ProtoReader protoReader = reader;
												Condition existing = obj;
												QueryEntityCondition queryEntityCondition = new QueryEntityCondition();
												ProtoReader.NoteObject(queryEntityCondition, reader);
												obj = (Condition)ProtoReader.Merge(protoReader, existing, queryEntityCondition);
											}
											QueryEntityCondition typed = (QueryEntityCondition)obj;
											subItemToken = ProtoReader.StartSubItem(reader);
											QueryEntityCondition queryEntityCondition2 = BitSmasher.Read(typed, reader);
											ProtoReader.EndSubItem(subItemToken, reader);
											obj = queryEntityCondition2;
										}
									}
									else
									{
										if (obj != null && !(obj is PlayerInfoCondition))
										{
											ProtoReader protoReader = reader;
											Condition existing = obj;
											PlayerInfoCondition playerInfoCondition = new PlayerInfoCondition();
											ProtoReader.NoteObject(playerInfoCondition, reader);
											obj = (Condition)ProtoReader.Merge(protoReader, existing, playerInfoCondition);
										}
										PlayerInfoCondition typed = (PlayerInfoCondition)obj;
										subItemToken = ProtoReader.StartSubItem(reader);
										PlayerInfoCondition playerInfoCondition2 = BitSmasher.Read(typed, reader);
										ProtoReader.EndSubItem(subItemToken, reader);
										obj = playerInfoCondition2;
									}
								}
								else
								{
									if (obj != null && !(obj is TargetLaneEntityFilter))
									{
										ProtoReader protoReader = reader;
										Condition existing = obj;
										TargetLaneEntityFilter targetLaneEntityFilter = new TargetLaneEntityFilter();
										ProtoReader.NoteObject(targetLaneEntityFilter, reader);
										obj = (Condition)ProtoReader.Merge(protoReader, existing, targetLaneEntityFilter);
									}
									TargetLaneEntityFilter typed = (TargetLaneEntityFilter)obj;
									subItemToken = ProtoReader.StartSubItem(reader);
									TargetLaneEntityFilter targetLaneEntityFilter2 = BitSmasher.Read(typed, reader);
									ProtoReader.EndSubItem(subItemToken, reader);
									obj = targetLaneEntityFilter2;
								}
							}
							else
							{
								if (obj != null && !(obj is SelfLaneEntityFilter))
								{
									ProtoReader protoReader = reader;
									Condition existing = obj;
									SelfLaneEntityFilter selfLaneEntityFilter = new SelfLaneEntityFilter();
									ProtoReader.NoteObject(selfLaneEntityFilter, reader);
									obj = (Condition)ProtoReader.Merge(protoReader, existing, selfLaneEntityFilter);
								}
								SelfLaneEntityFilter typed = (SelfLaneEntityFilter)obj;
								subItemToken = ProtoReader.StartSubItem(reader);
								SelfLaneEntityFilter selfLaneEntityFilter2 = BitSmasher.Read(typed, reader);
								ProtoReader.EndSubItem(subItemToken, reader);
								obj = selfLaneEntityFilter2;
							}
						}
						else
						{
							if (obj != null && !(obj is SelfEntityFilter))
							{
								ProtoReader protoReader = reader;
								Condition existing = obj;
								SelfEntityFilter selfEntityFilter = new SelfEntityFilter();
								ProtoReader.NoteObject(selfEntityFilter, reader);
								obj = (Condition)ProtoReader.Merge(protoReader, existing, selfEntityFilter);
							}
							SelfEntityFilter typed = (SelfEntityFilter)obj;
							subItemToken = ProtoReader.StartSubItem(reader);
							SelfEntityFilter selfEntityFilter2 = BitSmasher.Read(typed, reader);
							ProtoReader.EndSubItem(subItemToken, reader);
							obj = selfEntityFilter2;
						}
					}
					else
					{
						if (obj != null && !(obj is TriggerTargetFilter))
						{
							ProtoReader protoReader = reader;
							Condition existing = obj;
							TriggerTargetFilter triggerTargetFilter = new TriggerTargetFilter();
							ProtoReader.NoteObject(triggerTargetFilter, reader);
							obj = (Condition)ProtoReader.Merge(protoReader, existing, triggerTargetFilter);
						}
						TriggerTargetFilter typed = (TriggerTargetFilter)obj;
						subItemToken = ProtoReader.StartSubItem(reader);
						TriggerTargetFilter triggerTargetFilter2 = BitSmasher.Read(typed, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						obj = triggerTargetFilter2;
					}
				}
				else
				{
					if (obj != null && !(obj is TriggerSourceFilter))
					{
						ProtoReader protoReader = reader;
						Condition existing = obj;
						TriggerSourceFilter triggerSourceFilter = new TriggerSourceFilter();
						ProtoReader.NoteObject(triggerSourceFilter, reader);
						obj = (Condition)ProtoReader.Merge(protoReader, existing, triggerSourceFilter);
					}
					TriggerSourceFilter typed = (TriggerSourceFilter)obj;
					subItemToken = ProtoReader.StartSubItem(reader);
					TriggerSourceFilter triggerSourceFilter2 = BitSmasher.Read(typed, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					obj = triggerSourceFilter2;
				}
			}
			// A message with no recognised subtype field leaves obj null, and that throws, because
			// there is no concrete type to create.
			if (obj == null)
			{
				TypeModel.ThrowCannotCreateInstance(typeof(Condition));
				obj = null;
			}
			return obj;
		}

		/// <summary>
		/// Only an exact Lane is accepted. Each map entry becomes its own field-1 sub-item, written
		/// by the KeyValuePair overload. CombatOrderIndex is always written as field 2, even when
		/// it is zero.
		/// </summary>
		private static void Write(Lane obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Lane))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Lane), obj.GetType());
			}
			Dictionary<int, List<int>> playerToFighterMap = obj.PlayerToFighterMap;
			if (playerToFighterMap != null)
			{
				// Entries are written in the dictionary's enumeration order. A null map writes no
				// field 1 at all, and Read leaves the property untouched in that case.
				using (Dictionary<int, List<int>>.Enumerator enumerator = playerToFighterMap.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						KeyValuePair<int, List<int>> keyValuePair = enumerator.Current;
						ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
						SubItemToken token = ProtoWriter.StartSubItem(null, writer);
						BitSmasher.Write(keyValuePair, writer);
						ProtoWriter.EndSubItem(token, writer);
					}
				}
			}
			int combatOrderIndex = obj.CombatOrderIndex;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(combatOrderIndex, writer);
		}

		/// <summary>
		/// Each branch creates the Lane on first need and notes it, so a message that holds only
		/// field 2, or no fields at all, still returns a non-null Lane.
		/// </summary>
		private static Lane Read(Lane obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (obj == null)
						{
							obj = new Lane();
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							obj = new Lane();
							ProtoReader.NoteObject(obj, reader);
						}
						int combatOrderIndex = reader.ReadInt32();
						obj.CombatOrderIndex = combatOrderIndex;
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new Lane();
						ProtoReader.NoteObject(obj, reader);
					}
					// The existing dictionary is reused when present. dictionary2 keeps the
					// original reference, which shows below whether a new dictionary had to be
					// created.
					Dictionary<int, List<int>> dictionary = obj.PlayerToFighterMap;
					Dictionary<int, List<int>> dictionary2 = dictionary;
					if (dictionary == null)
					{
						dictionary = new Dictionary<int, List<int>>();
					}
					// Consumes a whole run of consecutive field-1 entries in one pass.
					// TryReadFieldHeader advances only when the next header carries the same field
					// number.
					int fieldNumber = reader.FieldNumber;
					do
					{
						KeyValuePair<int, List<int>> keyValuePair = default(KeyValuePair<int, List<int>>);
						KeyValuePair<int, List<int>> keyValuePair2 = keyValuePair;
						// Each entry is read into a default KeyValuePair and added through
						// ICollection.Add, which throws on a duplicate key rather than overwriting
						// it.
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						KeyValuePair<int, List<int>> keyValuePair3 = BitSmasher.Read(keyValuePair2, reader);
						ProtoReader.EndSubItem(subItemToken, reader);
						((ICollection<KeyValuePair<int, List<int>>>)dictionary).Add(keyValuePair3);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The setter is called only when a new dictionary was created. For example, a
					// null PlayerToFighterMap gets a new dictionary; dictionary2 (null) differs
					// from it, so it is assigned. An existing map was filled in place and needs no
					// assignment.
					dictionary2 = ((dictionary2 == dictionary) ? null : dictionary);
					if (dictionary2 != null)
					{
						obj.PlayerToFighterMap = dictionary2;
					}
				}
			}
			if (obj == null)
			{
				obj = new Lane();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Terrain has no serialized members, so only the exact-type check runs and nothing is
		/// written.
		/// </summary>
		private static void Write(Terrain obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Terrain))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Terrain), obj.GetType());
			}
		}

		/// <summary>
		/// Never constructs a Terrain. With obj null, any field or an empty message throws. With an
		/// existing instance, every field is skipped and the same object is returned.
		/// </summary>
		private static Terrain Read(Terrain obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (obj == null)
				{
					TypeModel.ThrowCannotCreateInstance(typeof(Terrain));
					obj = null;
				}
				reader.SkipField();
			}
			if (obj == null)
			{
				TypeModel.ThrowCannotCreateInstance(typeof(Terrain));
				obj = null;
			}
			return obj;
		}

		/// <summary>
		/// DamageAmount is always written as a field-1 varint. Under protobuf varint encoding, a
		/// negative value takes ten bytes.
		/// </summary>
		private static void Write(DamageEffectDescriptor obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(DamageEffectDescriptor))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(DamageEffectDescriptor), obj.GetType());
			}
			int damageAmount = obj.DamageAmount;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(damageAmount, writer);
		}

		/// <summary>
		/// If field 1 repeats, the last value read wins. An empty message still yields a new
		/// instance with default values.
		/// </summary>
		private static DamageEffectDescriptor Read(DamageEffectDescriptor obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new DamageEffectDescriptor();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new DamageEffectDescriptor();
						ProtoReader.NoteObject(obj, reader);
					}
					int damageAmount = reader.ReadInt32();
					obj.DamageAmount = damageAmount;
				}
			}
			if (obj == null)
			{
				obj = new DamageEffectDescriptor();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Ids are written unpacked, one field-1 header per element, in list order. A null or empty
		/// list writes nothing.
		/// </summary>
		private static void Write(ActiveTargets obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(ActiveTargets))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(ActiveTargets), obj.GetType());
			}
			List<int> targetIds = obj.TargetIds;
			if (targetIds != null)
			{
				foreach (int num in targetIds)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt32(num, writer);
				}
			}
		}

		/// <summary>
		/// New ids are appended to any list the object already holds, so merging into an existing
		/// ActiveTargets extends its TargetIds rather than replacing it.
		/// </summary>
		private static ActiveTargets Read(ActiveTargets obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new ActiveTargets();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new ActiveTargets();
						ProtoReader.NoteObject(obj, reader);
					}
					List<int> list = obj.TargetIds;
					List<int> list2 = list;
					if (list == null)
					{
						list = new List<int>();
					}
					// Accepts both encodings of the repeated field. A WireType.String header marks
					// a packed block whose varints are read until the sub-item ends. Any other
					// wire type starts an unpacked run of field-1 headers.
					if (reader.WireType != WireType.String)
					{
						int fieldNumber = reader.FieldNumber;
						do
						{
							list.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
						{
							list.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(subItemToken, reader);
					}
					// As with the lane map, TargetIds is assigned only when a new list was
					// created. Otherwise the existing list was filled in place.
					list2 = ((list2 == list) ? null : list);
					if (list2 != null)
					{
						obj.TargetIds = list2;
					}
				}
			}
			if (obj == null)
			{
				obj = new ActiveTargets();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// AttackValue is nested as field 1 and omitted when null. The instance itself, not null,
		/// is passed to StartSubItem.
		/// </summary>
		private static void Write(Attack obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(Attack))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(Attack), obj.GetType());
			}
			ModifiableInt attackValue = obj.AttackValue;
			if (attackValue != null)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(attackValue, writer);
				BitSmasher.Write(attackValue, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}

		private static Attack Read(Attack obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new Attack();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new Attack();
						ProtoReader.NoteObject(obj, reader);
					}
					// The current AttackValue is handed to the ModifiableInt reader so incoming
					// fields merge into it. The property is set only when the reader returns a
					// non-null value.
					ModifiableInt modifiableInt = obj.AttackValue;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					ModifiableInt modifiableInt2 = BitSmasher.Read(modifiableInt, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					ModifiableInt modifiableInt3 = modifiableInt2;
					if (modifiableInt3 != null)
					{
						obj.AttackValue = modifiableInt3;
					}
				}
			}
			if (obj == null)
			{
				obj = new Attack();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}
	}
