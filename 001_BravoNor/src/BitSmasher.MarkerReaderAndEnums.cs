/*
 * Hand-written protobuf-net routines for a TypeModel. They rebuild a MarkerComponent as whichever
 * of its many subtypes the stream names, handle two DTOs that carry no fields, encode several
 * enums as fixed integers, and encode KeyValuePair entries as two-field messages. Each enum writer
 * emits its own field-1 header before the value, while each enum reader reads only the value and
 * leaves the header to its caller; the EffectValue pair writer is built around that split. Pair
 * readers start from the values handed in and overwrite only the fields they find. Unknown field
 * numbers are skipped, and enum values outside the named members go to ThrowEnumException in both
 * directions.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using ProtoBuf;
using ProtoBuf.Meta;

// The Read for key 46 and the Write/Read pairs for keys 257-271, which no other file holds.
public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Reads a MarkerComponent whose concrete type is chosen by the stream. Each subtype has its
    /// own field number, and its data sits in a nested sub-message under that field. For example,
    /// field 22 turns obj into a Slowed and hands the nested bytes to Read(Slowed). The result is
    /// whatever obj has become when the outer message ends, and the check after the loop ensures
    /// that is never null.
    /// </summary>
    private static MarkerComponent Read(MarkerComponent obj, ProtoReader source)
    {
        // Holds the current field number. ReadFieldHeader yields zero or less at the end of this
        // message, which ends the loop.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field numbers without a case, such as 2, 3, 9, 15, 40, 56, 57, 64 and anything above
            // 73, fall into default and are skipped.
            switch (num)
            {
                // An unrecognised field still forces a base MarkerComponent to exist, noted with
                // the reader, before its bytes are skipped. A later subtype field can then carry
                // that instance's data across through Merge.
                default: if (obj == null) { ProtoReader.NoteObject(obj = new MarkerComponent(), source); } source.SkipField(); break;
                // Every subtype case follows these two steps. If obj exists but is not already
                // this subtype, a new instance is created and noted, and Merge copies what was
                // read into obj onto it, so data read earlier is kept. The nested sub-message is
                // then opened and read by the subtype's own Read, which receives null if obj was
                // still null. EndSubItem must pair with StartSubItem, or the reader stays
                // positioned inside the nested message.
                case 1: if (obj != null && !(obj is Burst)) { Burst created = new Burst(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Burst)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                // A stream may carry several subtype fields. Each one that names a different type
                // replaces obj with a new instance built by Merge from the previous one, so the
                // last such field decides the returned type.
                case 4: if (obj != null && !(obj is WaterTerrain)) { WaterTerrain created = new WaterTerrain(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((WaterTerrain)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 5: if (obj != null && !(obj is Aquatic)) { Aquatic created = new Aquatic(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Aquatic)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 6: if (obj != null && !(obj is Continuous)) { Continuous created = new Continuous(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Continuous)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 7: if (obj != null && !(obj is DestroyCardEffectDescriptor)) { DestroyCardEffectDescriptor created = new DestroyCardEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DestroyCardEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 8: if (obj != null && !(obj is DiscardFromPlayTrigger)) { DiscardFromPlayTrigger created = new DiscardFromPlayTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DiscardFromPlayTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 10: if (obj != null && !(obj is ExtraAttackEffectDescriptor)) { ExtraAttackEffectDescriptor created = new ExtraAttackEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((ExtraAttackEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 11: if (obj != null && !(obj is FaceDown)) { FaceDown created = new FaceDown(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((FaceDown)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 12: if (obj != null && !(obj is GrassTerrain)) { GrassTerrain created = new GrassTerrain(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((GrassTerrain)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 13: if (obj != null && !(obj is HighgroundTerrain)) { HighgroundTerrain created = new HighgroundTerrain(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((HighgroundTerrain)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 14: if (obj != null && !(obj is MoveCardToLanesEffectDescriptor)) { MoveCardToLanesEffectDescriptor created = new MoveCardToLanesEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((MoveCardToLanesEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 16: if (obj != null && !(obj is Plants)) { Plants created = new Plants(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Plants)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                // When obj is already a Player, the Merge step is skipped and the nested data is
                // read straight into the existing instance. A repeated field 17 therefore keeps
                // working on one object.
                case 17: if (obj != null && !(obj is Player)) { Player created = new Player(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Player)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 18: if (obj != null && !(obj is PlaysFaceDown)) { PlaysFaceDown created = new PlaysFaceDown(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((PlaysFaceDown)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 19: if (obj != null && !(obj is PlayTrigger)) { PlayTrigger created = new PlayTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((PlayTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 20: if (obj != null && !(obj is ReturnCardToPlayersDeckEffectDescriptor)) { ReturnCardToPlayersDeckEffectDescriptor created = new ReturnCardToPlayersDeckEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((ReturnCardToPlayersDeckEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 21: if (obj != null && !(obj is RevealTrigger)) { RevealTrigger created = new RevealTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((RevealTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 22: if (obj != null && !(obj is Slowed)) { Slowed created = new Slowed(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Slowed)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 23: if (obj != null && !(obj is SlowEffectDescriptor)) { SlowEffectDescriptor created = new SlowEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((SlowEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 24: if (obj != null && !(obj is SuperpowerPoolElement)) { SuperpowerPoolElement created = new SuperpowerPoolElement(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((SuperpowerPoolElement)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 25: if (obj != null && !(obj is Surprise)) { Surprise created = new Surprise(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Surprise)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 26: if (obj != null && !(obj is TargetedEffectComponent)) { TargetedEffectComponent created = new TargetedEffectComponent(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TargetedEffectComponent)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 27: if (obj != null && !(obj is TargetsCardAndLaneComponent)) { TargetsCardAndLaneComponent created = new TargetsCardAndLaneComponent(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TargetsCardAndLaneComponent)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 28: if (obj != null && !(obj is Zombies)) { Zombies created = new Zombies(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Zombies)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                // The check is an `is` test, so an obj whose runtime type derives from Superpower
                // passes it and keeps its own type rather than being replaced.
                case 29: if (obj != null && !(obj is Superpower)) { Superpower created = new Superpower(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Superpower)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 30: if (obj != null && !(obj is FreeSunCost)) { FreeSunCost created = new FreeSunCost(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((FreeSunCost)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 31: if (obj != null && !(obj is Teamup)) { Teamup created = new Teamup(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Teamup)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 32: if (obj != null && !(obj is TurnStartTrigger)) { TurnStartTrigger created = new TurnStartTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TurnStartTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 33: if (obj != null && !(obj is ReturnToHandFromPlayEffectDescriptor)) { ReturnToHandFromPlayEffectDescriptor created = new ReturnToHandFromPlayEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((ReturnToHandFromPlayEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 34: if (obj != null && !(obj is Unplayable)) { Unplayable created = new Unplayable(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Unplayable)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 35: if (obj != null && !(obj is Mulligan)) { Mulligan created = new Mulligan(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Mulligan)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 36: if (obj != null && !(obj is InitialDraw)) { InitialDraw created = new InitialDraw(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((InitialDraw)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 37: if (obj != null && !(obj is DamageTrigger)) { DamageTrigger created = new DamageTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DamageTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 38: if (obj != null && !(obj is DeadlyDamage)) { DeadlyDamage created = new DeadlyDamage(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DeadlyDamage)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 39: if (obj != null && !(obj is MarkedForDeath)) { MarkedForDeath created = new MarkedForDeath(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((MarkedForDeath)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 41: if (obj != null && !(obj is LaneCombatEndTrigger)) { LaneCombatEndTrigger created = new LaneCombatEndTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((LaneCombatEndTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 42: if (obj != null && !(obj is DrawCardTrigger)) { DrawCardTrigger created = new DrawCardTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DrawCardTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 43: if (obj != null && !(obj is BuffTrigger)) { BuffTrigger created = new BuffTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((BuffTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 44: if (obj != null && !(obj is CreateInFront)) { CreateInFront created = new CreateInFront(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((CreateInFront)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 45: if (obj != null && !(obj is SlowedTrigger)) { SlowedTrigger created = new SlowedTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((SlowedTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                // Field 46 selects DestroyCardTrigger. It follows the same create, Merge and
                // sub-item sequence as every other case, so adding a subtype means adding one more
                // case of this shape with an unused field number.
                case 46: if (obj != null && !(obj is DestroyCardTrigger)) { DestroyCardTrigger created = new DestroyCardTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DestroyCardTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 47: if (obj != null && !(obj is ExtraAttackTrigger)) { ExtraAttackTrigger created = new ExtraAttackTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((ExtraAttackTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 48: if (obj != null && !(obj is HealTrigger)) { HealTrigger created = new HealTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((HealTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 49: if (obj != null && !(obj is LaneCombatStartTrigger)) { LaneCombatStartTrigger created = new LaneCombatStartTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((LaneCombatStartTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 50: if (obj != null && !(obj is CombatStartTrigger)) { CombatStartTrigger created = new CombatStartTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((CombatStartTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 51: if (obj != null && !(obj is CombatEndTrigger)) { CombatEndTrigger created = new CombatEndTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((CombatEndTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 52: if (obj != null && !(obj is Multishot)) { Multishot created = new Multishot(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Multishot)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 53: if (obj != null && !(obj is TriggeredThisTurn)) { TriggeredThisTurn created = new TriggeredThisTurn(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TriggeredThisTurn)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 54: if (obj != null && !(obj is OncePerTurnCondition)) { OncePerTurnCondition created = new OncePerTurnCondition(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((OncePerTurnCondition)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 55: if (obj != null && !(obj is TurnIntoGravestoneEffectDescriptor)) { TurnIntoGravestoneEffectDescriptor created = new TurnIntoGravestoneEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TurnIntoGravestoneEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 58: if (obj != null && !(obj is ShuffleGravestonesEffectDescriptor)) { ShuffleGravestonesEffectDescriptor created = new ShuffleGravestonesEffectDescriptor(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((ShuffleGravestonesEffectDescriptor)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 59: if (obj != null && !(obj is SurprisePhaseStartTrigger)) { SurprisePhaseStartTrigger created = new SurprisePhaseStartTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((SurprisePhaseStartTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 60: if (obj != null && !(obj is TriggeredThisGame)) { TriggeredThisGame created = new TriggeredThisGame(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TriggeredThisGame)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 61: if (obj != null && !(obj is OncePerGameCondition)) { OncePerGameCondition created = new OncePerGameCondition(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((OncePerGameCondition)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 62: if (obj != null && !(obj is CanPlayFighterInSurprisePhase)) { CanPlayFighterInSurprisePhase created = new CanPlayFighterInSurprisePhase(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((CanPlayFighterInSurprisePhase)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 63: if (obj != null && !(obj is DamageEffectRedirector)) { DamageEffectRedirector created = new DamageEffectRedirector(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DamageEffectRedirector)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 65: if (obj != null && !(obj is MoveTrigger)) { MoveTrigger created = new MoveTrigger(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((MoveTrigger)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 66: if (obj != null && !(obj is DiesWhenDrawingOnEmpyDeck)) { DiesWhenDrawingOnEmpyDeck created = new DiesWhenDrawingOnEmpyDeck(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((DiesWhenDrawingOnEmpyDeck)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 67: if (obj != null && !(obj is SuperBlockCard)) { SuperBlockCard created = new SuperBlockCard(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((SuperBlockCard)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 68: if (obj != null && !(obj is TurnInterruptTimer)) { TurnInterruptTimer created = new TurnInterruptTimer(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TurnInterruptTimer)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 69: if (obj != null && !(obj is TimedTurns)) { TimedTurns created = new TimedTurns(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((TimedTurns)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 70: if (obj != null && !(obj is Dead)) { Dead created = new Dead(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Dead)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 71: if (obj != null && !(obj is Triggered)) { Triggered created = new Triggered(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((Triggered)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                case 72: if (obj != null && !(obj is BoardAbility)) { BoardAbility created = new BoardAbility(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((BoardAbility)obj, source); ProtoReader.EndSubItem(tok, source); } break;
                // Field 73 is the highest number handled. The cast inside
                // Read((PrimarySuperpower)obj, ...) relies on the branch above, which has already
                // ensured obj is null or a PrimarySuperpower.
                case 73: if (obj != null && !(obj is PrimarySuperpower)) { PrimarySuperpower created = new PrimarySuperpower(); ProtoReader.NoteObject(created, source); obj = (MarkerComponent)ProtoReader.Merge(source, obj, created); }
                    { SubItemToken tok = ProtoReader.StartSubItem(source); obj = Read((PrimarySuperpower)obj, source); ProtoReader.EndSubItem(tok, source); } break;
            }
        }
        // Covers a message with no fields and a null obj, and any branch that left obj null. A
        // plain MarkerComponent is created and noted, so this method does not return null.
        if (obj == null) { ProtoReader.NoteObject(obj = new MarkerComponent(), source); }
        // The returned reference may differ from the obj passed in whenever a subtype field
        // replaced it, so callers must use the return value.
        return obj;
    }

    /// <summary>
    /// Writes no fields at all; an instance goes out as an empty message. The only work is the type
    /// check: any runtime type derived from CommitGemsPurchaseRequestDto is passed to
    /// ThrowUnexpectedSubtype, since this writer has no subtype fields to describe it.
    /// </summary>
    private static void Write(CommitGemsPurchaseRequestDto obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(CommitGemsPurchaseRequestDto)) ThrowUnexpectedSubtype(typeof(CommitGemsPurchaseRequestDto), obj.GetType());
    }

    /// <summary>
    /// Any fields in the stream are skipped. The instance is created on the first field, or after
    /// the loop for an empty message, so a null obj still produces a new object.
    /// </summary>
    private static CommitGemsPurchaseRequestDto Read(CommitGemsPurchaseRequestDto obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            // Creating the object before skipping keeps the reader's note of it in step with where
            // the message began.
            if (obj == null) { ProtoReader.NoteObject(obj = new CommitGemsPurchaseRequestDto(), source); }
            source.SkipField();
        }
        if (obj == null) { ProtoReader.NoteObject(obj = new CommitGemsPurchaseRequestDto(), source); }
        return obj;
    }

    /// <summary>
    /// Writes nothing, so every DeckResponseDto is encoded as an empty message.
    /// </summary>
    private static void Write(DeckResponseDto obj, ProtoWriter dest)
    {
    }

    /// <summary>
    /// Consumes and discards every field. No instance is created here, so obj comes back exactly as
    /// passed in, null included.
    /// </summary>
    private static DeckResponseDto Read(DeckResponseDto obj, ProtoReader source)
    {
        while (source.ReadFieldHeader() > 0)
        {
            source.SkipField();
        }
        return obj;
    }

    /// <summary>
    /// Writes field header 1 and then the integer chosen by this switch. The wire code comes from
    /// the case list, not from the enum's own underlying values, so renumbering the C# enum does
    /// not change the format. Changing a code here, however, must be matched in
    /// Read(InAdjacentLaneQuery.Direction) below, or values will read back as different members.
    /// </summary>
    private static void Write(InAdjacentLaneQuery.Direction value, ProtoWriter dest)
    {
        // The header is written here, but the matching Read does not read one: its caller consumes
        // the header before calling it.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case InAdjacentLaneQuery.Direction.Behind: ProtoWriter.WriteInt32(0, dest); break;
            case InAdjacentLaneQuery.Direction.Front: ProtoWriter.WriteInt32(1, dest); break;
            case InAdjacentLaneQuery.Direction.Both: ProtoWriter.WriteInt32(2, dest); break;
            // A value outside the three named members, such as an integer cast to the enum, goes
            // to ThrowEnumException instead of being written.
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Reads only the varint value; the field header was already consumed by the caller. Example: a
    /// stored 1 maps back to Front and a stored 2 to Both.
    /// </summary>
    private static InAdjacentLaneQuery.Direction Read(InAdjacentLaneQuery.Direction value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return InAdjacentLaneQuery.Direction.Behind;
            case 1: return InAdjacentLaneQuery.Direction.Front;
            case 2: return InAdjacentLaneQuery.Direction.Both;
            // Codes 3 and above, and negatives, go to ThrowEnumException. The return of the
            // default value gives the method a result on every path.
            default: source.ThrowEnumException(typeof(InAdjacentLaneQuery.Direction), num); return default(InAdjacentLaneQuery.Direction);
        }
    }

    /// <summary>
    /// Three members, written as codes 0 to 2 in the order of the cases, always under field 1.
    /// </summary>
    private static void Write(StatComparisonOperator value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case StatComparisonOperator.LessThan: ProtoWriter.WriteInt32(0, dest); break;
            case StatComparisonOperator.LessThanOrEqual: ProtoWriter.WriteInt32(1, dest); break;
            case StatComparisonOperator.EqualThan: ProtoWriter.WriteInt32(2, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Mirrors the writer above. Example: a stored 2 reads back as EqualThan, and any other code
    /// goes to ThrowEnumException.
    /// </summary>
    private static StatComparisonOperator Read(StatComparisonOperator value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return StatComparisonOperator.LessThan;
            case 1: return StatComparisonOperator.LessThanOrEqual;
            case 2: return StatComparisonOperator.EqualThan;
            default: source.ThrowEnumException(typeof(StatComparisonOperator), num); return default(StatComparisonOperator);
        }
    }

    /// <summary>
    /// Writes the key as field 1 even when it is zero, then each list item as its own field-2
    /// varint, not packed. Example: key 7 with items [3, 5] becomes field 1 = 7, field 2 = 3, field
    /// 2 = 5.
    /// </summary>
    private static void Write(KeyValuePair<int, List<int>> obj, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.Key, dest);
        // A null list and an empty list both emit no field 2, so the bytes cannot tell them apart.
        // On reading, either case leaves the list that Read was handed.
        if (obj.Value != null)
        {
            foreach (int item in obj.Value)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item, dest);
            }
        }
    }

    /// <summary>
    /// Starts from the key and list of the pair passed in. A field 1 overwrites the key, and each
    /// field-2 value is appended to the list, so a supplied list object is itself extended, not
    /// replaced. Fields that never appear keep the incoming values.
    /// </summary>
    private static KeyValuePair<int, List<int>> Read(KeyValuePair<int, List<int>> value, ProtoReader source)
    {
        int key = value.Key;
        List<int> list = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // If field 1 appears more than once, the last value read wins.
                case 1: key = source.ReadInt32(); break;
                case 2:
                    // The list is created only when the first field 2 arrives and no list came in.
                    if (list == null) { list = new List<int>(); }
                    // Accepts both encodings of the repeated field. A length-delimited block
                    // (WireType.String) is packed, and varints are read from it until it is
                    // exhausted. Otherwise the first value is read and TryReadFieldHeader keeps
                    // taking values while the next header is the same field. Example: packed bytes
                    // holding 3 and 5, or two separate field-2 entries 3 and 5, both give [3, 5].
                    if (source.WireType == WireType.String) { SubItemToken tok = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) { list.Add(source.ReadInt32()); } ProtoReader.EndSubItem(tok, source); } else { int field = source.FieldNumber; do { list.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(field)); }
                    break;
                // Unknown fields are skipped, so data written with extra fields still reads.
                default: source.SkipField(); break;
            }
        }
        // The pair is rebuilt from the collected locals because a KeyValuePair cannot be modified
        // after construction.
        return new KeyValuePair<int, List<int>>(key, list);
    }

    /// <summary>
    /// Four members, written as codes 0 to 3 in case order under field 1. Example: TokenRarity is
    /// written as 3.
    /// </summary>
    private static void Write(RarityValue value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case RarityValue.ChampionRarity: ProtoWriter.WriteInt32(0, dest); break;
            case RarityValue.OwnedRarity: ProtoWriter.WriteInt32(1, dest); break;
            case RarityValue.NewRarity: ProtoWriter.WriteInt32(2, dest); break;
            case RarityValue.TokenRarity: ProtoWriter.WriteInt32(3, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Codes 0 to 3 map back in the same order; anything else goes to ThrowEnumException.
    /// </summary>
    private static RarityValue Read(RarityValue value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return RarityValue.ChampionRarity;
            case 1: return RarityValue.OwnedRarity;
            case 2: return RarityValue.NewRarity;
            case 3: return RarityValue.TokenRarity;
            default: source.ThrowEnumException(typeof(RarityValue), num); return default(RarityValue);
        }
    }

    /// <summary>
    /// Four lane kinds, coded 0 to 3 under field 1. Example: LaneTypeUnderwater is written as 2.
    /// </summary>
    private static void Write(LaneType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case LaneType.LaneTypeGround: ProtoWriter.WriteInt32(0, dest); break;
            case LaneType.LaneTypeAir: ProtoWriter.WriteInt32(1, dest); break;
            case LaneType.LaneTypeUnderwater: ProtoWriter.WriteInt32(2, dest); break;
            case LaneType.LaneTypeUnderground: ProtoWriter.WriteInt32(3, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Reverses the writer's table; an unknown code goes to ThrowEnumException before the default
    /// return.
    /// </summary>
    private static LaneType Read(LaneType value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return LaneType.LaneTypeGround;
            case 1: return LaneType.LaneTypeAir;
            case 2: return LaneType.LaneTypeUnderwater;
            case 3: return LaneType.LaneTypeUnderground;
            default: source.ThrowEnumException(typeof(LaneType), num); return default(LaneType);
        }
    }

    /// <summary>
    /// Writes both fields every time, even a zero key or a false value. The bool travels as a
    /// varint, so false is 0 and true is 1.
    /// </summary>
    private static void Write(KeyValuePair<int, bool> obj, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.Key, dest);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(obj.Value, dest);
    }

    /// <summary>
    /// Starts from the incoming key and value, and only fields present in the stream replace them.
    /// Repeated fields resolve to the last one read. Example: field 2 arriving as 1 and then 0
    /// gives false.
    /// </summary>
    private static KeyValuePair<int, bool> Read(KeyValuePair<int, bool> value, ProtoReader source)
    {
        int key = value.Key;
        bool val = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: key = source.ReadInt32(); break;
                case 2: val = source.ReadBoolean(); break;
                default: source.SkipField(); break;
            }
        }
        return new KeyValuePair<int, bool>(key, val);
    }

    // The key goes out through Write(EffectValue), which writes field 1 itself; both halves read back through Read(EffectValue).
    private static void Write(KeyValuePair<EffectValue, EffectValue> obj, ProtoWriter dest)
    {
        Write(obj.Key, dest);
        // Write(EffectValue) always emits field 1, so the value's encoding is repeated here under
        // field 2. These codes must stay in step with that writer and with Read(EffectValue).
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        switch (obj.Value)
        {
            // Six members, coded 0 to 5 in case order. Example: MaxHP is written as 3.
            case EffectValue.None: ProtoWriter.WriteInt32(0, dest); break;
            case EffectValue.Damage: ProtoWriter.WriteInt32(1, dest); break;
            case EffectValue.Healing: ProtoWriter.WriteInt32(2, dest); break;
            case EffectValue.MaxHP: ProtoWriter.WriteInt32(3, dest); break;
            case EffectValue.Attack: ProtoWriter.WriteInt32(4, dest); break;
            case EffectValue.Lifespan: ProtoWriter.WriteInt32(5, dest); break;
            // An unnamed EffectValue in the value half goes to ThrowEnumException after the
            // field-2 header has already been written.
            default: ProtoWriter.ThrowEnumException(dest, obj.Value); break;
        }
    }

    /// <summary>
    /// Starts from the incoming pair and fills in each half as its field appears; a missing half
    /// keeps the incoming value.
    /// </summary>
    private static KeyValuePair<EffectValue, EffectValue> Read(KeyValuePair<EffectValue, EffectValue> value, ProtoReader source)
    {
        EffectValue key = value.Key;
        EffectValue val = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Both halves go through Read(EffectValue), which reads only the varint that
                // follows the header this loop has already consumed.
                case 1: key = Read(key, source); break;
                case 2: val = Read(val, source); break;
                default: source.SkipField(); break;
            }
        }
        return new KeyValuePair<EffectValue, EffectValue>(key, val);
    }

    /// <summary>
    /// Both ints are always written, zero included, as plain varints under fields 1 and 2.
    /// </summary>
    private static void Write(KeyValuePair<int, int> obj, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.Key, dest);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(obj.Value, dest);
    }

    /// <summary>
    /// Missing fields keep the incoming key or value, and duplicates resolve to the last one read.
    /// Example: a stream holding only field 2 = 9 on an incoming (4, 0) gives (4, 9).
    /// </summary>
    private static KeyValuePair<int, int> Read(KeyValuePair<int, int> value, ProtoReader source)
    {
        int key = value.Key;
        int val = value.Value;
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1: key = source.ReadInt32(); break;
                case 2: val = source.ReadInt32(); break;
                default: source.SkipField(); break;
            }
        }
        return new KeyValuePair<int, int>(key, val);
    }

    /// <summary>
    /// Three members, coded 0 to 2 under field 1. Example: Shared is written as 2.
    /// </summary>
    private static void Write(FactionType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case FactionType.Plant: ProtoWriter.WriteInt32(0, dest); break;
            case FactionType.Zombie: ProtoWriter.WriteInt32(1, dest); break;
            case FactionType.Shared: ProtoWriter.WriteInt32(2, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Reverses the writer's codes; any code other than 0, 1 or 2 goes to ThrowEnumException.
    /// </summary>
    private static FactionType Read(FactionType value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return FactionType.Plant;
            case 1: return FactionType.Zombie;
            case 2: return FactionType.Shared;
            default: source.ThrowEnumException(typeof(FactionType), num); return default(FactionType);
        }
    }

    /// <summary>
    /// Only two members: EndOfTurn is 0 and Permanent is 1.
    /// </summary>
    private static void Write(EffectDuration value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case EffectDuration.EndOfTurn: ProtoWriter.WriteInt32(0, dest); break;
            case EffectDuration.Permanent: ProtoWriter.WriteInt32(1, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// A stored 2 or higher has no member here and goes to ThrowEnumException.
    /// </summary>
    private static EffectDuration Read(EffectDuration value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return EffectDuration.EndOfTurn;
            case 1: return EffectDuration.Permanent;
            default: source.ThrowEnumException(typeof(EffectDuration), num); return default(EffectDuration);
        }
    }

    /// <summary>
    /// Three members, coded 0 to 2 under field 1. Example: Random is written as 2.
    /// </summary>
    private static void Write(DeckPosition value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case DeckPosition.Top: ProtoWriter.WriteInt32(0, dest); break;
            case DeckPosition.Bottom: ProtoWriter.WriteInt32(1, dest); break;
            case DeckPosition.Random: ProtoWriter.WriteInt32(2, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Mirrors the writer: 0 Top, 1 Bottom, 2 Random; any other code goes to ThrowEnumException.
    /// </summary>
    private static DeckPosition Read(DeckPosition value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return DeckPosition.Top;
            case 1: return DeckPosition.Bottom;
            case 2: return DeckPosition.Random;
            default: source.ThrowEnumException(typeof(DeckPosition), num); return default(DeckPosition);
        }
    }

    /// <summary>
    /// Eight members, coded 0 to 7 in case order under field 1. Example: Afterlife is written as 5.
    /// A new member needs its own case here and in the reader, or writing it goes to
    /// ThrowEnumException.
    /// </summary>
    private static void Write(GrantableAbilityType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case GrantableAbilityType.Strikethrough: ProtoWriter.WriteInt32(0, dest); break;
            case GrantableAbilityType.Truestrike: ProtoWriter.WriteInt32(1, dest); break;
            case GrantableAbilityType.Deadly: ProtoWriter.WriteInt32(2, dest); break;
            case GrantableAbilityType.DamageImmunity: ProtoWriter.WriteInt32(3, dest); break;
            case GrantableAbilityType.Frenzy: ProtoWriter.WriteInt32(4, dest); break;
            case GrantableAbilityType.Afterlife: ProtoWriter.WriteInt32(5, dest); break;
            case GrantableAbilityType.DamageMinimum: ProtoWriter.WriteInt32(6, dest); break;
            case GrantableAbilityType.AlwaysSuccessful: ProtoWriter.WriteInt32(7, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Maps codes 0 to 7 back to the same members; code 8 and above, or a negative, goes to
    /// ThrowEnumException.
    /// </summary>
    private static GrantableAbilityType Read(GrantableAbilityType value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return GrantableAbilityType.Strikethrough;
            case 1: return GrantableAbilityType.Truestrike;
            case 2: return GrantableAbilityType.Deadly;
            case 3: return GrantableAbilityType.DamageImmunity;
            case 4: return GrantableAbilityType.Frenzy;
            case 5: return GrantableAbilityType.Afterlife;
            case 6: return GrantableAbilityType.DamageMinimum;
            case 7: return GrantableAbilityType.AlwaysSuccessful;
            default: source.ThrowEnumException(typeof(GrantableAbilityType), num); return default(GrantableAbilityType);
        }
    }

    /// <summary>
    /// Three members, coded 0 to 2 under field 1. Example: AnyTarget is written as 2.
    /// </summary>
    private static void Write(TargetSelectionType value, ProtoWriter dest)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        switch (value)
        {
            case TargetSelectionType.Source: ProtoWriter.WriteInt32(0, dest); break;
            case TargetSelectionType.Primary: ProtoWriter.WriteInt32(1, dest); break;
            case TargetSelectionType.AnyTarget: ProtoWriter.WriteInt32(2, dest); break;
            default: ProtoWriter.ThrowEnumException(dest, value); break;
        }
    }

    /// <summary>
    /// Reverses the writer's codes; any other code goes to ThrowEnumException, and the default
    /// return gives every path a value.
    /// </summary>
    private static TargetSelectionType Read(TargetSelectionType value, ProtoReader source)
    {
        int num = source.ReadInt32();
        switch (num)
        {
            case 0: return TargetSelectionType.Source;
            case 1: return TargetSelectionType.Primary;
            case 2: return TargetSelectionType.AnyTarget;
            default: source.ThrowEnumException(typeof(TargetSelectionType), num); return default(TargetSelectionType);
        }
    }
}
