#if !NO_RUNTIME
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class BitSmasher : global::ProtoBuf.Meta.TypeModel
    {
        private static global::BravoNor.Engine.EntityQuery Read(global::BravoNor.Engine.EntityQuery entityQuery, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.CompositeQuery))
                            {
                                ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.Queries.CompositeQuery));
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, null);
                            }
                            global::BravoNor.Engine.Queries.CompositeQuery tmp = (global::BravoNor.Engine.Queries.CompositeQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp = Read(tmp, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp;
                            continue;
                        }
                    case 2:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.OnTerrainQuery))
                            {
                                global::BravoNor.Engine.Queries.OnTerrainQuery created0 = new global::BravoNor.Engine.Queries.OnTerrainQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created0, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created0);
                            }
                            global::BravoNor.Engine.Queries.OnTerrainQuery tmp0 = (global::BravoNor.Engine.Queries.OnTerrainQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp0 = Read(tmp0, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp0;
                            continue;
                        }
                    case 3:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.NotQuery))
                            {
                                global::BravoNor.Engine.Queries.NotQuery created1 = new global::BravoNor.Engine.Queries.NotQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created1, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created1);
                            }
                            global::BravoNor.Engine.Queries.NotQuery tmp1 = (global::BravoNor.Engine.Queries.NotQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp1 = Read(tmp1, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp1;
                            continue;
                        }
                    case 4:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.EffectSourceQuery))
                            {
                                global::BravoNor.Engine.Queries.EffectSourceQuery created2 = new global::BravoNor.Engine.Queries.EffectSourceQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created2, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created2);
                            }
                            global::BravoNor.Engine.Queries.EffectSourceQuery tmp2 = (global::BravoNor.Engine.Queries.EffectSourceQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp2 = Read(tmp2, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp2;
                            continue;
                        }
                    case 5:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery))
                            {
                                global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery created3 = new global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created3, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created3);
                            }
                            global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery tmp3 = (global::BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp3 = Read(tmp3, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp3;
                            continue;
                        }
                    case 6:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery))
                            {
                                global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery created4 = new global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created4, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created4);
                            }
                            global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery tmp4 = (global::BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp4 = Read(tmp4, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp4;
                            continue;
                        }
                    case 7:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.OpponentQuery))
                            {
                                global::BravoNor.Engine.Queries.OpponentQuery created5 = new global::BravoNor.Engine.Queries.OpponentQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created5, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created5);
                            }
                            global::BravoNor.Engine.Queries.OpponentQuery tmp5 = (global::BravoNor.Engine.Queries.OpponentQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp5 = Read(tmp5, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp5;
                            continue;
                        }
                    case 8:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SelfQuery))
                            {
                                global::BravoNor.Engine.Queries.SelfQuery created6 = new global::BravoNor.Engine.Queries.SelfQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created6, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created6);
                            }
                            global::BravoNor.Engine.Queries.SelfQuery tmp6 = (global::BravoNor.Engine.Queries.SelfQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp6 = Read(tmp6, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp6;
                            continue;
                        }
                    case 9:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery))
                            {
                                global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery created7 = new global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created7, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created7);
                            }
                            global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery tmp7 = (global::BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp7 = Read(tmp7, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp7;
                            continue;
                        }
                    case 10:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.HasComponentQuery))
                            {
                                global::BravoNor.Engine.Queries.HasComponentQuery created8 = new global::BravoNor.Engine.Queries.HasComponentQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created8, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created8);
                            }
                            global::BravoNor.Engine.Queries.HasComponentQuery tmp8 = (global::BravoNor.Engine.Queries.HasComponentQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp8 = Read(tmp8, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp8;
                            continue;
                        }
                    case 11:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InLaneQuery created9 = new global::BravoNor.Engine.Queries.InLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created9, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created9);
                            }
                            global::BravoNor.Engine.Queries.InLaneQuery tmp9 = (global::BravoNor.Engine.Queries.InLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp9 = Read(tmp9, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp9;
                            continue;
                        }
                    case 12:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.NullQuery))
                            {
                                global::BravoNor.Engine.Queries.NullQuery created10 = new global::BravoNor.Engine.Queries.NullQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created10, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created10);
                            }
                            global::BravoNor.Engine.Queries.NullQuery tmp10 = (global::BravoNor.Engine.Queries.NullQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp10 = Read(tmp10, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp10;
                            continue;
                        }
                    case 13:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.TargetQuery))
                            {
                                global::BravoNor.Engine.Queries.TargetQuery created11 = new global::BravoNor.Engine.Queries.TargetQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created11, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created11);
                            }
                            global::BravoNor.Engine.Queries.TargetQuery tmp11 = (global::BravoNor.Engine.Queries.TargetQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp11 = Read(tmp11, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp11;
                            continue;
                        }
                    case 14:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.ZeroHealthQuery))
                            {
                                global::BravoNor.Engine.Queries.ZeroHealthQuery created12 = new global::BravoNor.Engine.Queries.ZeroHealthQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created12, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created12);
                            }
                            global::BravoNor.Engine.Queries.ZeroHealthQuery tmp12 = (global::BravoNor.Engine.Queries.ZeroHealthQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp12 = Read(tmp12, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp12;
                            continue;
                        }
                    case 15:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.LaneOfIndexQuery))
                            {
                                global::BravoNor.Engine.Queries.LaneOfIndexQuery created13 = new global::BravoNor.Engine.Queries.LaneOfIndexQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created13, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created13);
                            }
                            global::BravoNor.Engine.Queries.LaneOfIndexQuery tmp13 = (global::BravoNor.Engine.Queries.LaneOfIndexQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp13 = Read(tmp13, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp13;
                            continue;
                        }
                    case 16:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.LacksComponentQuery))
                            {
                                global::BravoNor.Engine.Queries.LacksComponentQuery created14 = new global::BravoNor.Engine.Queries.LacksComponentQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created14, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created14);
                            }
                            global::BravoNor.Engine.Queries.LacksComponentQuery tmp14 = (global::BravoNor.Engine.Queries.LacksComponentQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp14 = Read(tmp14, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp14;
                            continue;
                        }
                    case 17:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.WillTriggerEffectsQuery))
                            {
                                global::BravoNor.Engine.Queries.WillTriggerEffectsQuery created15 = new global::BravoNor.Engine.Queries.WillTriggerEffectsQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created15, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created15);
                            }
                            global::BravoNor.Engine.Queries.WillTriggerEffectsQuery tmp15 = (global::BravoNor.Engine.Queries.WillTriggerEffectsQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp15 = Read(tmp15, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp15;
                            continue;
                        }
                    case 18:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.FighterQuery))
                            {
                                global::BravoNor.Engine.Queries.FighterQuery created16 = new global::BravoNor.Engine.Queries.FighterQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created16, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created16);
                            }
                            global::BravoNor.Engine.Queries.FighterQuery tmp16 = (global::BravoNor.Engine.Queries.FighterQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp16 = Read(tmp16, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp16;
                            continue;
                        }
                    case 19:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery))
                            {
                                global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery created17 = new global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created17, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created17);
                            }
                            global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery tmp17 = (global::BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp17 = Read(tmp17, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp17;
                            continue;
                        }
                    case 20:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.OpenLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.OpenLaneQuery created18 = new global::BravoNor.Engine.Queries.OpenLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created18, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created18);
                            }
                            global::BravoNor.Engine.Queries.OpenLaneQuery tmp18 = (global::BravoNor.Engine.Queries.OpenLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp18 = Read(tmp18, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp18;
                            continue;
                        }
                    case 21:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SubtypeQuery))
                            {
                                global::BravoNor.Engine.Queries.SubtypeQuery created19 = new global::BravoNor.Engine.Queries.SubtypeQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created19, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created19);
                            }
                            global::BravoNor.Engine.Queries.SubtypeQuery tmp19 = (global::BravoNor.Engine.Queries.SubtypeQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp19 = Read(tmp19, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp19;
                            continue;
                        }
                    case 22:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.CustomTagQuery))
                            {
                                global::BravoNor.Engine.Queries.CustomTagQuery created20 = new global::BravoNor.Engine.Queries.CustomTagQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created20, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created20);
                            }
                            global::BravoNor.Engine.Queries.CustomTagQuery tmp20 = (global::BravoNor.Engine.Queries.CustomTagQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp20 = Read(tmp20, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp20;
                            continue;
                        }
                    case 24:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SameLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.SameLaneQuery created21 = new global::BravoNor.Engine.Queries.SameLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created21, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created21);
                            }
                            global::BravoNor.Engine.Queries.SameLaneQuery tmp21 = (global::BravoNor.Engine.Queries.SameLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp21 = Read(tmp21, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp21;
                            continue;
                        }
                    case 25:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InSameLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InSameLaneQuery created22 = new global::BravoNor.Engine.Queries.InSameLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created22, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created22);
                            }
                            global::BravoNor.Engine.Queries.InSameLaneQuery tmp22 = (global::BravoNor.Engine.Queries.InSameLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp22 = Read(tmp22, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp22;
                            continue;
                        }
                    case 26:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SameLaneAsTargetQuery))
                            {
                                global::BravoNor.Engine.Queries.SameLaneAsTargetQuery created23 = new global::BravoNor.Engine.Queries.SameLaneAsTargetQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created23, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created23);
                            }
                            global::BravoNor.Engine.Queries.SameLaneAsTargetQuery tmp23 = (global::BravoNor.Engine.Queries.SameLaneAsTargetQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp23 = Read(tmp23, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp23;
                            continue;
                        }
                    case 27:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.KilledByMeQuery))
                            {
                                global::BravoNor.Engine.Queries.KilledByMeQuery created24 = new global::BravoNor.Engine.Queries.KilledByMeQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created24, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created24);
                            }
                            global::BravoNor.Engine.Queries.KilledByMeQuery tmp24 = (global::BravoNor.Engine.Queries.KilledByMeQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp24 = Read(tmp24, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp24;
                            continue;
                        }
                    case 28:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InAdjacentLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InAdjacentLaneQuery created25 = new global::BravoNor.Engine.Queries.InAdjacentLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created25, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created25);
                            }
                            global::BravoNor.Engine.Queries.InAdjacentLaneQuery tmp25 = (global::BravoNor.Engine.Queries.InAdjacentLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp25 = Read(tmp25, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp25;
                            continue;
                        }
                    case 29:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InFrontSameLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InFrontSameLaneQuery created26 = new global::BravoNor.Engine.Queries.InFrontSameLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created26, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created26);
                            }
                            global::BravoNor.Engine.Queries.InFrontSameLaneQuery tmp26 = (global::BravoNor.Engine.Queries.InFrontSameLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp26 = Read(tmp26, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp26;
                            continue;
                        }
                    case 30:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.BehindSameLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.BehindSameLaneQuery created27 = new global::BravoNor.Engine.Queries.BehindSameLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created27, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created27);
                            }
                            global::BravoNor.Engine.Queries.BehindSameLaneQuery tmp27 = (global::BravoNor.Engine.Queries.BehindSameLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp27 = Read(tmp27, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp27;
                            continue;
                        }
                    case 31:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InUnopposedLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InUnopposedLaneQuery created28 = new global::BravoNor.Engine.Queries.InUnopposedLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created28, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created28);
                            }
                            global::BravoNor.Engine.Queries.InUnopposedLaneQuery tmp28 = (global::BravoNor.Engine.Queries.InUnopposedLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp28 = Read(tmp28, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp28;
                            continue;
                        }
                    case 32:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SourceQuery))
                            {
                                global::BravoNor.Engine.Queries.SourceQuery created29 = new global::BravoNor.Engine.Queries.SourceQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created29, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created29);
                            }
                            global::BravoNor.Engine.Queries.SourceQuery tmp29 = (global::BravoNor.Engine.Queries.SourceQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp29 = Read(tmp29, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp29;
                            continue;
                        }
                    case 33:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.AttackComparisonQuery))
                            {
                                global::BravoNor.Engine.Queries.AttackComparisonQuery created30 = new global::BravoNor.Engine.Queries.AttackComparisonQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created30, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created30);
                            }
                            global::BravoNor.Engine.Queries.AttackComparisonQuery tmp30 = (global::BravoNor.Engine.Queries.AttackComparisonQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp30 = Read(tmp30, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp30;
                            continue;
                        }
                    case 34:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.HealthComparisonQuery))
                            {
                                global::BravoNor.Engine.Queries.HealthComparisonQuery created31 = new global::BravoNor.Engine.Queries.HealthComparisonQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created31, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created31);
                            }
                            global::BravoNor.Engine.Queries.HealthComparisonQuery tmp31 = (global::BravoNor.Engine.Queries.HealthComparisonQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp31 = Read(tmp31, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp31;
                            continue;
                        }
                    case 35:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.SunCounterComparisonQuery))
                            {
                                global::BravoNor.Engine.Queries.SunCounterComparisonQuery created32 = new global::BravoNor.Engine.Queries.SunCounterComparisonQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created32, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created32);
                            }
                            global::BravoNor.Engine.Queries.SunCounterComparisonQuery tmp32 = (global::BravoNor.Engine.Queries.SunCounterComparisonQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp32 = Read(tmp32, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp32;
                            continue;
                        }
                    case 36:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.IsAliveQuery))
                            {
                                global::BravoNor.Engine.Queries.IsAliveQuery created33 = new global::BravoNor.Engine.Queries.IsAliveQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created33, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created33);
                            }
                            global::BravoNor.Engine.Queries.IsAliveQuery tmp33 = (global::BravoNor.Engine.Queries.IsAliveQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp33 = Read(tmp33, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp33;
                            continue;
                        }
                    case 37:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InHandQuery))
                            {
                                global::BravoNor.Engine.Queries.InHandQuery created34 = new global::BravoNor.Engine.Queries.InHandQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created34, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created34);
                            }
                            global::BravoNor.Engine.Queries.InHandQuery tmp34 = (global::BravoNor.Engine.Queries.InHandQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp34 = Read(tmp34, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp34;
                            continue;
                        }
                    case 38:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.AdjacentLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.AdjacentLaneQuery created35 = new global::BravoNor.Engine.Queries.AdjacentLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created35, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created35);
                            }
                            global::BravoNor.Engine.Queries.AdjacentLaneQuery tmp35 = (global::BravoNor.Engine.Queries.AdjacentLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp35 = Read(tmp35, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp35;
                            continue;
                        }
                    case 39:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.TrickQuery))
                            {
                                global::BravoNor.Engine.Queries.TrickQuery created36 = new global::BravoNor.Engine.Queries.TrickQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created36, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created36);
                            }
                            global::BravoNor.Engine.Queries.TrickQuery tmp36 = (global::BravoNor.Engine.Queries.TrickQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp36 = Read(tmp36, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp36;
                            continue;
                        }
                    case 40:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery created37 = new global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created37, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created37);
                            }
                            global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery tmp37 = (global::BravoNor.Engine.Queries.InLaneSameAsLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp37 = Read(tmp37, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp37;
                            continue;
                        }
                    case 41:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery))
                            {
                                global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery created38 = new global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created38, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created38);
                            }
                            global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery tmp38 = (global::BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp38 = Read(tmp38, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp38;
                            continue;
                        }
                    case 42:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.DamageTakenComparisonQuery))
                            {
                                global::BravoNor.Engine.Queries.DamageTakenComparisonQuery created39 = new global::BravoNor.Engine.Queries.DamageTakenComparisonQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created39, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created39);
                            }
                            global::BravoNor.Engine.Queries.DamageTakenComparisonQuery tmp39 = (global::BravoNor.Engine.Queries.DamageTakenComparisonQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp39 = Read(tmp39, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp39;
                            continue;
                        }
                    case 43:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery))
                            {
                                global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery created40 = new global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created40, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created40);
                            }
                            global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery tmp40 = (global::BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp40 = Read(tmp40, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp40;
                            continue;
                        }
                    case 44:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.IsActiveQuery))
                            {
                                global::BravoNor.Engine.Queries.IsActiveQuery created41 = new global::BravoNor.Engine.Queries.IsActiveQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created41, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created41);
                            }
                            global::BravoNor.Engine.Queries.IsActiveQuery tmp41 = (global::BravoNor.Engine.Queries.IsActiveQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp41 = Read(tmp41, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp41;
                            continue;
                        }
                    case 45:
                        {
                            if (entityQuery != null && !(entityQuery is global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery))
                            {
                                global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery created42 = new global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery();
                                global::ProtoBuf.ProtoReader.NoteObject(created42, reader);
                                entityQuery = (global::BravoNor.Engine.EntityQuery)global::ProtoBuf.ProtoReader.Merge(reader, entityQuery, created42);
                            }
                            global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery tmp42 = (global::BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery)entityQuery;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            tmp42 = Read(tmp42, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            entityQuery = tmp42;
                            continue;
                        }
                    default:
                        if (entityQuery == null) ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.EntityQuery));
                        reader.SkipField();
                        break;
                }
            }
            if (entityQuery == null) ThrowCannotCreateInstance(typeof(global::BravoNor.Engine.EntityQuery));
            return entityQuery;
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endif
