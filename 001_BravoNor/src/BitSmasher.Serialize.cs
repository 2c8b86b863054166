/*
 * Serializes one object per call for a fixed set of game types. An integer key and a boxed object
 * come in, and a single switch casts the object to the type bound to that key. It then passes the
 * object, together with the protobuf-net ProtoWriter, to the Write overload for that static type.
 * The key alone chooses the cast, not the object's runtime type, so the key and the object must
 * match. Keys run without gaps from 0x000 to 0x125 and fall roughly into queries, components,
 * engine base types, stored data, DTOs, enums and key-value pairs. No state is kept between calls,
 * and everything produced goes to dest.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class BitSmasher : TypeModel
{
    /// <summary>
    /// Overrides protobuf-net's per-key write hook on TypeModel. The arguments work by position:
    /// key selects the cast, value supplies the object and dest receives the output. Nothing checks
    /// value's real type before the cast, so a mismatched pair fails at the cast itself. A class
    /// mismatch throws InvalidCastException, and a null passed under an enum or KeyValuePair key
    /// throws NullReferenceException when it is unboxed. A null passed under a class key is not
    /// stopped here and reaches the Write overload as null.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
    {
        // The key is copied into a local only so it can be switched on. It is never changed, so
        // type and key hold the same number for the whole call.
        var type = key;
        // The switch has no default section. A key outside 0x000..0x125, including any negative
        // key, matches no case. In that case the method returns normally, exactly as it does after
        // a real write, without reading value or touching dest. The caller gets no signal that
        // nothing was written.
        switch (type)
        {
            // Keys 0x000 through 0x02D, that is 0 to 45 or 46 keys, cover the
            // BravoNor.Engine.Queries types. For example, 0x02C is 44 and casts to
            // CompositeAllQuery, while 0x02D is 45 and casts to CompositeAnyQuery. If a caller
            // swapped those two keys, each object would meet the other cast, which throws unless
            // one type can be assigned to the other.
            case (0x000):
                Write((BravoNor.Engine.Queries.CompositeQuery)value, dest);
                break;
            // Every case has the same shape: match the key, cast value, call Write, then break. C#
            // does not allow control to fall from one non-empty case into the next, so each break
            // is required. It also ends the switch, which means exactly one Write runs per matched
            // call.
            case (0x001):
                Write((BravoNor.Engine.Queries.OnTerrainQuery)value, dest);
                break;
            case (0x002):
                Write((BravoNor.Engine.Queries.NotQuery)value, dest);
                break;
            case (0x003):
                Write((BravoNor.Engine.Queries.EffectSourceQuery)value, dest);
                break;
            case (0x004):
                Write((BravoNor.Engine.Queries.EffectEntityOwnerWillTriggerEffectsQuery)value, dest);
                break;
            case (0x005):
                Write((BravoNor.Engine.Queries.LaneWithoutFighterForPlayerQuery)value, dest);
                break;
            case (0x006):
                Write((BravoNor.Engine.Queries.OpponentQuery)value, dest);
                break;
            case (0x007):
                Write((BravoNor.Engine.Queries.SelfQuery)value, dest);
                break;
            case (0x008):
                Write((BravoNor.Engine.Queries.EffectEntityOwnerIsAliveQuery)value, dest);
                break;
            case (0x009):
                Write((BravoNor.Engine.Queries.HasComponentQuery)value, dest);
                break;
            // Keys are plain integer literals with no shared table behind them. Two cases with the
            // same label do not compile, and changing a label changes which type that number
            // selects for every caller that passes it.
            case (0x00A):
                Write((BravoNor.Engine.Queries.InLaneQuery)value, dest);
                break;
            case (0x00B):
                Write((BravoNor.Engine.Queries.NullQuery)value, dest);
                break;
            case (0x00C):
                Write((BravoNor.Engine.Queries.TargetQuery)value, dest);
                break;
            case (0x00D):
                Write((BravoNor.Engine.Queries.ZeroHealthQuery)value, dest);
                break;
            case (0x00E):
                Write((BravoNor.Engine.Queries.LaneOfIndexQuery)value, dest);
                break;
            case (0x00F):
                Write((BravoNor.Engine.Queries.LacksComponentQuery)value, dest);
                break;
            case (0x010):
                Write((BravoNor.Engine.Queries.WillTriggerEffectsQuery)value, dest);
                break;
            case (0x011):
                Write((BravoNor.Engine.Queries.FighterQuery)value, dest);
                break;
            case (0x012):
                Write((BravoNor.Engine.Queries.IsTargetableInFieldOfPlayQuery)value, dest);
                break;
            case (0x013):
                Write((BravoNor.Engine.Queries.OpenLaneQuery)value, dest);
                break;
            case (0x014):
                Write((BravoNor.Engine.Queries.SubtypeQuery)value, dest);
                break;
            case (0x015):
                Write((BravoNor.Engine.Queries.CustomTagQuery)value, dest);
                break;
            case (0x016):
                Write((BravoNor.Engine.Queries.SameLaneQuery)value, dest);
                break;
            case (0x017):
                Write((BravoNor.Engine.Queries.InSameLaneQuery)value, dest);
                break;
            case (0x018):
                Write((BravoNor.Engine.Queries.SameLaneAsTargetQuery)value, dest);
                break;
            case (0x019):
                Write((BravoNor.Engine.Queries.KilledByMeQuery)value, dest);
                break;
            // The nested InAdjacentLaneQuery.Direction enum has its own key, 0x103, apart from
            // this class key 0x01A. The two cannot stand in for each other: one casts a reference
            // to a class, and the other unboxes a value into an enum.
            case (0x01A):
                Write((BravoNor.Engine.Queries.InAdjacentLaneQuery)value, dest);
                break;
            case (0x01B):
                Write((BravoNor.Engine.Queries.InFrontSameLaneQuery)value, dest);
                break;
            case (0x01C):
                Write((BravoNor.Engine.Queries.BehindSameLaneQuery)value, dest);
                break;
            case (0x01D):
                Write((BravoNor.Engine.Queries.InUnopposedLaneQuery)value, dest);
                break;
            case (0x01E):
                Write((BravoNor.Engine.Queries.SourceQuery)value, dest);
                break;
            // The comparison queries sit at 0x01F, 0x020, 0x021 and 0x028. The
            // StatComparisonOperator enum has its own key, 0x104, so writing a bare operator value
            // needs that key and not any of these.
            case (0x01F):
                Write((BravoNor.Engine.Queries.AttackComparisonQuery)value, dest);
                break;
            case (0x020):
                Write((BravoNor.Engine.Queries.HealthComparisonQuery)value, dest);
                break;
            case (0x021):
                Write((BravoNor.Engine.Queries.SunCounterComparisonQuery)value, dest);
                break;
            case (0x022):
                Write((BravoNor.Engine.Queries.IsAliveQuery)value, dest);
                break;
            case (0x023):
                Write((BravoNor.Engine.Queries.InHandQuery)value, dest);
                break;
            case (0x024):
                Write((BravoNor.Engine.Queries.AdjacentLaneQuery)value, dest);
                break;
            case (0x025):
                Write((BravoNor.Engine.Queries.TrickQuery)value, dest);
                break;
            case (0x026):
                Write((BravoNor.Engine.Queries.InLaneSameAsLaneQuery)value, dest);
                break;
            case (0x027):
                Write((BravoNor.Engine.Queries.InLaneAdjacentToLaneQuery)value, dest);
                break;
            case (0x028):
                Write((BravoNor.Engine.Queries.DamageTakenComparisonQuery)value, dest);
                break;
            case (0x029):
                Write((BravoNor.Engine.Queries.PlayerWithEmptyDeckQuery)value, dest);
                break;
            case (0x02A):
                Write((BravoNor.Engine.Queries.IsActiveQuery)value, dest);
                break;
            case (0x02B):
                Write((BravoNor.Engine.Queries.WillTriggerOnDeathEffectsQuery)value, dest);
                break;
            case (0x02C):
                Write((BravoNor.Engine.Queries.CompositeAllQuery)value, dest);
                break;
            case (0x02D):
                Write((BravoNor.Engine.Queries.CompositeAnyQuery)value, dest);
                break;
            // From 0x02E (46) up to 0x0D5 (213), all 168 keys belong to types in
            // BravoNor.Engine.Components. Since every key is a literal, a type added here cannot
            // take a number that is already in use. The first free number is 0x126, just after the
            // last case.
            case (0x02E):
                Write((BravoNor.Engine.Components.MarkerComponent)value, dest);
                break;
            case (0x02F):
                Write((BravoNor.Engine.Components.Condition)value, dest);
                break;
            // Lane at 0x030 is a class cast. The LaneType enum is handled separately at 0x107, so
            // a LaneType value passed with key 0x030 fails the cast instead of being written as
            // part of a lane.
            case (0x030):
                Write((BravoNor.Engine.Components.Lane)value, dest);
                break;
            case (0x031):
                Write((BravoNor.Engine.Components.Terrain)value, dest);
                break;
            case (0x032):
                Write((BravoNor.Engine.Components.DamageEffectDescriptor)value, dest);
                break;
            case (0x033):
                Write((BravoNor.Engine.Components.ActiveTargets)value, dest);
                break;
            case (0x034):
                Write((BravoNor.Engine.Components.Attack)value, dest);
                break;
            case (0x035):
                Write((BravoNor.Engine.Components.EffectDescriptor)value, dest);
                break;
            case (0x036):
                Write((BravoNor.Engine.Components.Card)value, dest);
                break;
            case (0x037):
                Write((BravoNor.Engine.Components.Deck)value, dest);
                break;
            case (0x038):
                Write((BravoNor.Engine.Components.DeckAssociation)value, dest);
                break;
            case (0x039):
                Write((BravoNor.Engine.Components.DeckElement)value, dest);
                break;
            case (0x03A):
                Write((BravoNor.Engine.Components.DiscardPile)value, dest);
                break;
            case (0x03B):
                Write((BravoNor.Engine.Components.DiscardPileAssociation)value, dest);
                break;
            case (0x03C):
                Write((BravoNor.Engine.Components.DiscardPileElement)value, dest);
                break;
            case (0x03D):
                Write((BravoNor.Engine.Components.DrawConfig)value, dest);
                break;
            case (0x03E):
                Write((BravoNor.Engine.Components.EffectEntities)value, dest);
                break;
            case (0x03F):
                Write((BravoNor.Engine.Components.EffectEntity)value, dest);
                break;
            case (0x040):
                Write((BravoNor.Engine.Components.EntityFilter)value, dest);
                break;
            case (0x041):
                Write((BravoNor.Engine.Components.Hand)value, dest);
                break;
            case (0x042):
                Write((BravoNor.Engine.Components.HandAssociation)value, dest);
                break;
            case (0x043):
                Write((BravoNor.Engine.Components.HandElement)value, dest);
                break;
            case (0x044):
                Write((BravoNor.Engine.Components.Health)value, dest);
                break;
            case (0x045):
                Write((BravoNor.Engine.Components.Hero)value, dest);
                break;
            case (0x046):
                Write((BravoNor.Engine.Components.LaneElement)value, dest);
                break;
            case (0x047):
                Write((BravoNor.Engine.Components.OneTimeEffectZone)value, dest);
                break;
            case (0x048):
                Write((BravoNor.Engine.Components.OneTimeEffectZoneElement)value, dest);
                break;
            case (0x049):
                Write((BravoNor.Engine.Components.OrderedCardPool)value, dest);
                break;
            case (0x04A):
                Write((BravoNor.Engine.Components.Owner)value, dest);
                break;
            case (0x04B):
                Write((BravoNor.Engine.Components.SunCoins)value, dest);
                break;
            case (0x04C):
                Write((BravoNor.Engine.Components.SunCost)value, dest);
                break;
            case (0x04D):
                Write((BravoNor.Engine.Components.SunCounter)value, dest);
                break;
            case (0x04E):
                Write((BravoNor.Engine.Components.SuperBlocker)value, dest);
                break;
            case (0x04F):
                Write((BravoNor.Engine.Components.SuperpowerPool)value, dest);
                break;
            case (0x050):
                Write((BravoNor.Engine.Components.SuperpowerPoolAssociation)value, dest);
                break;
            case (0x051):
                Write((BravoNor.Engine.Components.Targets)value, dest);
                break;
            case (0x052):
                Write((BravoNor.Engine.Components.TurnCounter)value, dest);
                break;
            case (0x053):
                Write((BravoNor.Engine.Components.EffectEntitiesDescriptor)value, dest);
                break;
            case (0x054):
                Write((BravoNor.Engine.Components.ScriptedPlay)value, dest);
                break;
            case (0x055):
                Write((BravoNor.Engine.Components.OrderedScriptedPlays)value, dest);
                break;
            // Rarity at 0x056 and the RarityValue enum at 0x106 are separate entries. Each one
            // needs its own key because the first is a reference cast and the second is an
            // unboxing conversion.
            case (0x056):
                Write((BravoNor.Engine.Components.Rarity)value, dest);
                break;
            case (0x057):
                Write((BravoNor.Engine.Components.CreateLane)value, dest);
                break;
            case (0x058):
                Write((BravoNor.Engine.Components.EffectEntityGrouping)value, dest);
                break;
            case (0x059):
                Write((BravoNor.Engine.Components.MoveCardToTopOfDeck)value, dest);
                break;
            case (0x05A):
                Write((BravoNor.Engine.Components.ForcedSuperblock)value, dest);
                break;
            case (0x05B):
                Write((BravoNor.Engine.Components.Subtypes)value, dest);
                break;
            case (0x05C):
                Write((BravoNor.Engine.Components.Tags)value, dest);
                break;
            // GrantableAbility at 0x05D pairs with the GrantableAbilityType enum at 0x10E. As with
            // the other class-and-enum pairs, the key decides which of the two conversions runs.
            case (0x05D):
                Write((BravoNor.Engine.Components.GrantableAbility)value, dest);
                break;
            case (0x05E):
                Write((BravoNor.Engine.Components.Armor)value, dest);
                break;
            case (0x05F):
                Write((BravoNor.Engine.Components.LaneCombatHistory)value, dest);
                break;
            case (0x060):
                Write((BravoNor.Engine.Components.LethalDamageList)value, dest);
                break;
            case (0x061):
                Write((BravoNor.Engine.Components.PlayerIdData)value, dest);
                break;
            case (0x062):
                Write((BravoNor.Engine.Components.SuperBlockHistory)value, dest);
                break;
            case (0x063):
                Write((BravoNor.Engine.Components.MinHealthSource)value, dest);
                break;
            case (0x064):
                Write((BravoNor.Engine.Components.EffectValueDescriptor)value, dest);
                break;
            case (0x065):
                Write((BravoNor.Engine.Components.SplashDamage)value, dest);
                break;
            case (0x066):
                Write((BravoNor.Engine.Components.Multiplier)value, dest);
                break;
            case (0x067):
                Write((BravoNor.Engine.Components.DamageEffectRedirectorContext)value, dest);
                break;
            case (0x068):
                Write((BravoNor.Engine.Components.ShowTriggeredIcon)value, dest);
                break;
            case (0x069):
                Write((BravoNor.Engine.Components.TurnTimer)value, dest);
                break;
            case (0x06A):
                Write((BravoNor.Engine.Components.InLimbo)value, dest);
                break;
            case (0x06B):
                Write((BravoNor.Engine.Components.HeroHealthMultiplier)value, dest);
                break;
            case (0x06C):
                Write((BravoNor.Engine.Components.QueryMultiplier)value, dest);
                break;
            case (0x06D):
                Write((BravoNor.Engine.Components.TargetAttackMultiplier)value, dest);
                break;
            case (0x06E):
                Write((BravoNor.Engine.Components.TargetHealthMultiplier)value, dest);
                break;
            case (0x06F):
                Write((BravoNor.Engine.Components.SunGainedMultiplier)value, dest);
                break;
            case (0x070):
                Write((BravoNor.Engine.Components.TargetAttackOrHealthMultiplier)value, dest);
                break;
            case (0x071):
                Write((BravoNor.Engine.Components.Burst)value, dest);
                break;
            case (0x072):
                Write((BravoNor.Engine.Components.WaterTerrain)value, dest);
                break;
            case (0x073):
                Write((BravoNor.Engine.Components.Aquatic)value, dest);
                break;
            case (0x074):
                Write((BravoNor.Engine.Components.Continuous)value, dest);
                break;
            case (0x075):
                Write((BravoNor.Engine.Components.DestroyCardEffectDescriptor)value, dest);
                break;
            case (0x076):
                Write((BravoNor.Engine.Components.DiscardFromPlayTrigger)value, dest);
                break;
            case (0x077):
                Write((BravoNor.Engine.Components.ExtraAttackEffectDescriptor)value, dest);
                break;
            case (0x078):
                Write((BravoNor.Engine.Components.FaceDown)value, dest);
                break;
            case (0x079):
                Write((BravoNor.Engine.Components.GrassTerrain)value, dest);
                break;
            case (0x07A):
                Write((BravoNor.Engine.Components.HighgroundTerrain)value, dest);
                break;
            case (0x07B):
                Write((BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)value, dest);
                break;
            case (0x07C):
                Write((BravoNor.Engine.Components.Plants)value, dest);
                break;
            case (0x07D):
                Write((BravoNor.Engine.Components.Player)value, dest);
                break;
            case (0x07E):
                Write((BravoNor.Engine.Components.PlaysFaceDown)value, dest);
                break;
            case (0x07F):
                Write((BravoNor.Engine.Components.PlayTrigger)value, dest);
                break;
            case (0x080):
                Write((BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)value, dest);
                break;
            case (0x081):
                Write((BravoNor.Engine.Components.RevealTrigger)value, dest);
                break;
            case (0x082):
                Write((BravoNor.Engine.Components.Slowed)value, dest);
                break;
            case (0x083):
                Write((BravoNor.Engine.Components.SlowEffectDescriptor)value, dest);
                break;
            case (0x084):
                Write((BravoNor.Engine.Components.SuperpowerPoolElement)value, dest);
                break;
            // The cases here follow key order, not name order. Scanning for a type name gives no
            // hint of its key, and keys must be read from the case labels themselves.
            case (0x085):
                Write((BravoNor.Engine.Components.Surprise)value, dest);
                break;
            case (0x086):
                Write((BravoNor.Engine.Components.TargetedEffectComponent)value, dest);
                break;
            case (0x087):
                Write((BravoNor.Engine.Components.TargetsCardAndLaneComponent)value, dest);
                break;
            case (0x088):
                Write((BravoNor.Engine.Components.Zombies)value, dest);
                break;
            case (0x089):
                Write((BravoNor.Engine.Components.Superpower)value, dest);
                break;
            case (0x08A):
                Write((BravoNor.Engine.Components.FreeSunCost)value, dest);
                break;
            case (0x08B):
                Write((BravoNor.Engine.Components.Teamup)value, dest);
                break;
            case (0x08C):
                Write((BravoNor.Engine.Components.TurnStartTrigger)value, dest);
                break;
            case (0x08D):
                Write((BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)value, dest);
                break;
            case (0x08E):
                Write((BravoNor.Engine.Components.Unplayable)value, dest);
                break;
            case (0x08F):
                Write((BravoNor.Engine.Components.Mulligan)value, dest);
                break;
            case (0x090):
                Write((BravoNor.Engine.Components.InitialDraw)value, dest);
                break;
            case (0x091):
                Write((BravoNor.Engine.Components.DamageTrigger)value, dest);
                break;
            case (0x092):
                Write((BravoNor.Engine.Components.DeadlyDamage)value, dest);
                break;
            case (0x093):
                Write((BravoNor.Engine.Components.MarkedForDeath)value, dest);
                break;
            case (0x094):
                Write((BravoNor.Engine.Components.LaneCombatEndTrigger)value, dest);
                break;
            case (0x095):
                Write((BravoNor.Engine.Components.DrawCardTrigger)value, dest);
                break;
            case (0x096):
                Write((BravoNor.Engine.Components.BuffTrigger)value, dest);
                break;
            case (0x097):
                Write((BravoNor.Engine.Components.CreateInFront)value, dest);
                break;
            case (0x098):
                Write((BravoNor.Engine.Components.SlowedTrigger)value, dest);
                break;
            case (0x099):
                Write((BravoNor.Engine.Components.DestroyCardTrigger)value, dest);
                break;
            case (0x09A):
                Write((BravoNor.Engine.Components.ExtraAttackTrigger)value, dest);
                break;
            case (0x09B):
                Write((BravoNor.Engine.Components.HealTrigger)value, dest);
                break;
            case (0x09C):
                Write((BravoNor.Engine.Components.LaneCombatStartTrigger)value, dest);
                break;
            case (0x09D):
                Write((BravoNor.Engine.Components.CombatStartTrigger)value, dest);
                break;
            case (0x09E):
                Write((BravoNor.Engine.Components.CombatEndTrigger)value, dest);
                break;
            case (0x09F):
                Write((BravoNor.Engine.Components.Multishot)value, dest);
                break;
            case (0x0A0):
                Write((BravoNor.Engine.Components.TriggeredThisTurn)value, dest);
                break;
            case (0x0A1):
                Write((BravoNor.Engine.Components.OncePerTurnCondition)value, dest);
                break;
            case (0x0A2):
                Write((BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor)value, dest);
                break;
            case (0x0A3):
                Write((BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor)value, dest);
                break;
            case (0x0A4):
                Write((BravoNor.Engine.Components.SurprisePhaseStartTrigger)value, dest);
                break;
            case (0x0A5):
                Write((BravoNor.Engine.Components.TriggeredThisGame)value, dest);
                break;
            case (0x0A6):
                Write((BravoNor.Engine.Components.OncePerGameCondition)value, dest);
                break;
            case (0x0A7):
                Write((BravoNor.Engine.Components.CanPlayFighterInSurprisePhase)value, dest);
                break;
            case (0x0A8):
                Write((BravoNor.Engine.Components.DamageEffectRedirector)value, dest);
                break;
            case (0x0A9):
                Write((BravoNor.Engine.Components.MoveTrigger)value, dest);
                break;
            case (0x0AA):
                Write((BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck)value, dest);
                break;
            case (0x0AB):
                Write((BravoNor.Engine.Components.SuperBlockCard)value, dest);
                break;
            case (0x0AC):
                Write((BravoNor.Engine.Components.TurnInterruptTimer)value, dest);
                break;
            case (0x0AD):
                Write((BravoNor.Engine.Components.TimedTurns)value, dest);
                break;
            case (0x0AE):
                Write((BravoNor.Engine.Components.Dead)value, dest);
                break;
            case (0x0AF):
                Write((BravoNor.Engine.Components.Triggered)value, dest);
                break;
            case (0x0B0):
                Write((BravoNor.Engine.Components.BoardAbility)value, dest);
                break;
            case (0x0B1):
                Write((BravoNor.Engine.Components.PrimarySuperpower)value, dest);
                break;
            case (0x0B2):
                Write((BravoNor.Engine.Components.RemovableEffectDescriptor)value, dest);
                break;
            case (0x0B3):
                Write((BravoNor.Engine.Components.DrawCardEffectDescriptor)value, dest);
                break;
            case (0x0B4):
                Write((BravoNor.Engine.Components.HealEffectDescriptor)value, dest);
                break;
            case (0x0B5):
                Write((BravoNor.Engine.Components.AttackInLaneEffectDescriptor)value, dest);
                break;
            case (0x0B6):
                Write((BravoNor.Engine.Components.GainSunEffectDescriptor)value, dest);
                break;
            case (0x0B7):
                Write((BravoNor.Engine.Components.CreateCardEffectDescriptor)value, dest);
                break;
            case (0x0B8):
                Write((BravoNor.Engine.Components.CreateCardFromSubsetEffectDescriptor)value, dest);
                break;
            case (0x0B9):
                Write((BravoNor.Engine.Components.DrawCardFromSubsetEffectDescriptor)value, dest);
                break;
            case (0x0BA):
                Write((BravoNor.Engine.Components.TransformIntoCardFromSubsetEffectDescriptor)value, dest);
                break;
            case (0x0BB):
                Write((BravoNor.Engine.Components.ChargeBlockMeterEffectDescriptor)value, dest);
                break;
            case (0x0BC):
                Write((BravoNor.Engine.Components.CreateCardInDeckEffectDescriptor)value, dest);
                break;
            case (0x0BD):
                Write((BravoNor.Engine.Components.CanPlayFighterInSurprisePhaseEffectDescriptor)value, dest);
                break;
            case (0x0BE):
                Write((BravoNor.Engine.Components.DamageEffectRedirectorDescriptor)value, dest);
                break;
            case (0x0BF):
                Write((BravoNor.Engine.Components.BuffEffectDescriptor)value, dest);
                break;
            case (0x0C0):
                Write((BravoNor.Engine.Components.GrantAbilityEffectDescriptor)value, dest);
                break;
            case (0x0C1):
                Write((BravoNor.Engine.Components.ModifySunCostEffectDescriptor)value, dest);
                break;
            case (0x0C2):
                Write((BravoNor.Engine.Components.DamageImmunity)value, dest);
                break;
            case (0x0C3):
                Write((BravoNor.Engine.Components.Deadly)value, dest);
                break;
            case (0x0C4):
                Write((BravoNor.Engine.Components.Frenzy)value, dest);
                break;
            case (0x0C5):
                Write((BravoNor.Engine.Components.Truestrike)value, dest);
                break;
            case (0x0C6):
                Write((BravoNor.Engine.Components.Strikethrough)value, dest);
                break;
            case (0x0C7):
                Write((BravoNor.Engine.Components.Afterlife)value, dest);
                break;
            case (0x0C8):
                Write((BravoNor.Engine.Components.MinHealth)value, dest);
                break;
            // The filter types run from 0x0C9 to 0x0CE, and the primary and secondary target
            // filters and target lists take 0x0D2 to 0x0D5. The enums they may refer to,
            // TargetSelectionType through AdditionalTargetType, are registered far away at 0x10F
            // to 0x113.
            case (0x0C9):
                Write((BravoNor.Engine.Components.TargetEntityFilter)value, dest);
                break;
            case (0x0CA):
                Write((BravoNor.Engine.Components.TriggerSourceFilter)value, dest);
                break;
            case (0x0CB):
                Write((BravoNor.Engine.Components.TriggerTargetFilter)value, dest);
                break;
            case (0x0CC):
                Write((BravoNor.Engine.Components.SelfEntityFilter)value, dest);
                break;
            case (0x0CD):
                Write((BravoNor.Engine.Components.SelfLaneEntityFilter)value, dest);
                break;
            case (0x0CE):
                Write((BravoNor.Engine.Components.TargetLaneEntityFilter)value, dest);
                break;
            case (0x0CF):
                Write((BravoNor.Engine.Components.PlayerInfoCondition)value, dest);
                break;
            // QueryEntityCondition at 0x0D0 has a matching enum,
            // QueryEntityConditionEvaluationType, at 0x114. Passing an enum value under 0x0D0
            // throws InvalidCastException, because a boxed enum cannot be cast to a class.
            case (0x0D0):
                Write((BravoNor.Engine.Components.QueryEntityCondition)value, dest);
                break;
            case (0x0D1):
                Write((BravoNor.Engine.Components.EffectValueCondition)value, dest);
                break;
            case (0x0D2):
                Write((BravoNor.Engine.Components.PrimaryTargetFilter)value, dest);
                break;
            case (0x0D3):
                Write((BravoNor.Engine.Components.SecondaryTargetFilter)value, dest);
                break;
            case (0x0D4):
                Write((BravoNor.Engine.Components.PrimaryTargets)value, dest);
                break;
            case (0x0D5):
                Write((BravoNor.Engine.Components.SecondaryTargets)value, dest);
                break;
            // Keys 0x0D6 to 0x0D9 cast to EntityQuery, Component, EntityModel and Entity. A
            // reference cast to one of these succeeds for any object whose type derives from it or
            // implements it. So an object of a more specific type passed under 0x0D7 is written
            // through the Component overload, not through the overload for its own type.
            case (0x0D6):
                Write((BravoNor.Engine.EntityQuery)value, dest);
                break;
            case (0x0D7):
                Write((BravoNor.Engine.Component)value, dest);
                break;
            case (0x0D8):
                Write((BravoNor.Engine.EntityModel)value, dest);
                break;
            case (0x0D9):
                Write((BravoNor.Engine.Entity)value, dest);
                break;
            // The counter types ModifiableCounterGroup, IntModifier and ModifiableInt take 0x0DA
            // to 0x0DC. A KeyValuePair whose value is a List of IntModifier needs its own key,
            // 0x117, and cannot be passed under 0x0DB.
            case (0x0DA):
                Write((BravoNor.Engine.Components.Data.ModifiableCounterGroup)value, dest);
                break;
            case (0x0DB):
                Write((BravoNor.Engine.Components.Data.IntModifier)value, dest);
                break;
            case (0x0DC):
                Write((BravoNor.Engine.Components.Data.ModifiableInt)value, dest);
                break;
            // SuperBlockTable at 0x0DD and SuperBlockTableEntry at 0x0DE are separate keys. Each
            // one writes only the object it receives, and this method never follows from a table
            // to its entries.
            case (0x0DD):
                Write((BravoNor.Engine.Components.SuperBlockTable)value, dest);
                break;
            case (0x0DE):
                Write((BravoNor.Engine.Components.SuperBlockTableEntry)value, dest);
                break;
            // NodeWinLossRecord at 0x0DF and ProgressionNodeRecord at 0x0E0 also appear as the
            // values in KeyValuePair keys 0x118 and 0x119. A bare record and a record wrapped in a
            // pair use different keys, because the pair is a struct that must be unboxed as that
            // exact type.
            case (0x0DF):
                Write((BravoNor.Engine.Data.NodeWinLossRecord)value, dest);
                break;
            case (0x0E0):
                Write((BravoNor.Engine.Data.ProgressionNodeRecord)value, dest);
                break;
            case (0x0E1):
                Write((BravoNor.Engine.Data.ProgressionData)value, dest);
                break;
            case (0x0E2):
                Write((BravoNor.Engine.Data.SpkiHashCache)value, dest);
                break;
            // FunnelPersistence and UIBehaviorProgressPersistence live in the Utilities namespace
            // but sit among Data keys, and PlayerParameters at 0x0FC sits among Dtos keys.
            // Namespace therefore does not tell you a key range.
            case (0x0E3):
                Write((BravoNor.Engine.Utilities.FunnelPersistence)value, dest);
                break;
            case (0x0E4):
                Write((BravoNor.Engine.Utilities.UIBehaviorProgressPersistence)value, dest);
                break;
            // The inventory and purchase types run from 0x0E5 to 0x0F2 and are all plain class
            // casts. Passing null under any of them reaches the Write overload unchanged, since
            // casting a null reference never throws.
            case (0x0E5):
                Write((BravoNor.Engine.Data.BoosterPackContents)value, dest);
                break;
            case (0x0E6):
                Write((BravoNor.Engine.Data.UnopenedBoosterPack)value, dest);
                break;
            case (0x0E7):
                Write((BravoNor.Engine.Data.PlayerInventory)value, dest);
                break;
            case (0x0E8):
                Write((BravoNor.Engine.Data.User)value, dest);
                break;
            case (0x0E9):
                Write((BravoNor.Engine.Data.LocalData)value, dest);
                break;
            // CustomDeckList at 0x0EA writes one deck list. A string paired with a List of
            // CustomDeckList goes under 0x121 instead, and a single list object passed there fails
            // to unbox.
            case (0x0EA):
                Write((BravoNor.Engine.Data.CustomDeckList)value, dest);
                break;
            case (0x0EB):
                Write((BravoNor.Engine.Data.CustomDeckListCollection)value, dest);
                break;
            case (0x0EC):
                Write((BravoNor.Engine.Data.PlayerDeck)value, dest);
                break;
            case (0x0ED):
                Write((BravoNor.Engine.Data.PlayerDeckCollection)value, dest);
                break;
            // QuestProgression at 0x0F0 is a class, and its nested ProgressionState enum has key
            // 0x122. A state value given with 0x0F0 throws, because a boxed enum is not a
            // QuestProgression reference.
            case (0x0EE):
                Write((BravoNor.Engine.Data.QuestEventProgression)value, dest);
                break;
            case (0x0EF):
                Write((BravoNor.Engine.Data.ClientQuestData)value, dest);
                break;
            case (0x0F0):
                Write((BravoNor.Engine.Data.QuestProgression)value, dest);
                break;
            case (0x0F1):
                Write((BravoNor.Engine.Data.QuestProgress)value, dest);
                break;
            case (0x0F2):
                Write((BravoNor.Engine.Data.PurchaseHistorySummary)value, dest);
                break;
            // The BravoNor.Engine.Dtos types take 0x0F3 to 0x102, except 0x0FC, which belongs to a
            // Utilities type. Play at 0x0F4 is a class, and the PlayType enum it is named after
            // has its own key, 0x123.
            case (0x0F3):
                Write((BravoNor.Engine.Dtos.PvpData)value, dest);
                break;
            case (0x0F4):
                Write((BravoNor.Engine.Dtos.Play)value, dest);
                break;
            case (0x0F5):
                Write((BravoNor.Engine.Dtos.GameCommandDto)value, dest);
                break;
            case (0x0F6):
                Write((BravoNor.Engine.Dtos.CommandFailureResponseDto)value, dest);
                break;
            case (0x0F7):
                Write((BravoNor.Engine.Dtos.CommandSuccessResponseDto)value, dest);
                break;
            case (0x0F8):
                Write((BravoNor.Engine.Dtos.JoinGameWithTicketCommandDto)value, dest);
                break;
            case (0x0F9):
                Write((BravoNor.Engine.Dtos.ClientPvpResponseDto)value, dest);
                break;
            case (0x0FA):
                Write((BravoNor.Engine.Dtos.PvpConfig)value, dest);
                break;
            case (0x0FB):
                Write((BravoNor.Engine.Dtos.RngSeedData)value, dest);
                break;
            case (0x0FC):
                Write((BravoNor.Engine.Utilities.PlayerParameters)value, dest);
                break;
            case (0x0FD):
                Write((BravoNor.Engine.Dtos.JoinRequestDto)value, dest);
                break;
            case (0x0FE):
                Write((BravoNor.Engine.Dtos.JoinResponseDto)value, dest);
                break;
            case (0x0FF):
                Write((BravoNor.Engine.Dtos.PlayerSelectionData)value, dest);
                break;
            case (0x100):
                Write((BravoNor.Engine.Dtos.PvpEnvelopeMessage)value, dest);
                break;
            case (0x101):
                Write((BravoNor.Engine.Dtos.CommitGemsPurchaseRequestDto)value, dest);
                break;
            case (0x102):
                Write((BravoNor.Engine.Dtos.DeckResponseDto)value, dest);
                break;
            // From 0x103 to the end, every case is either an enum or a KeyValuePair, both of which
            // are value types. Here the cast is an unboxing conversion: null throws
            // NullReferenceException, and a boxed value of another struct type throws
            // InvalidCastException, rather than either being passed on as null.
            case (0x103):
                Write((BravoNor.Engine.Queries.InAdjacentLaneQuery.Direction)value, dest);
                break;
            case (0x104):
                Write((BravoNor.Engine.Queries.StatComparisonOperator)value, dest);
                break;
            // Unboxing a KeyValuePair needs the exact generic arguments. For example, a boxed
            // KeyValuePair of int and int passed under 0x105 throws InvalidCastException, and it
            // belongs under 0x10A instead.
            case (0x105):
                Write((System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<int>>)value, dest);
                break;
            case (0x106):
                Write((BravoNor.Engine.Components.RarityValue)value, dest);
                break;
            case (0x107):
                Write((BravoNor.Engine.Components.LaneType)value, dest);
                break;
            // A KeyValuePair of int and bool at 0x108 and one of int and int at 0x10A have the
            // same key type but are different structs. Each is accepted only under its own key.
            case (0x108):
                Write((System.Collections.Generic.KeyValuePair<int, bool>)value, dest);
                break;
            // EffectValue is registered on its own at 0x115 and as both halves of the pair at
            // 0x109. Writing a single EffectValue under 0x109, or a pair under 0x115, fails the
            // unboxing.
            case (0x109):
                Write((System.Collections.Generic.KeyValuePair<BravoNor.Engine.Effects.EffectValue, BravoNor.Engine.Effects.EffectValue>)value, dest);
                break;
            case (0x10A):
                Write((System.Collections.Generic.KeyValuePair<int, int>)value, dest);
                break;
            // FactionType at 0x10B is a standalone enum key. It also serves as the key type of the
            // pairs at 0x11E and 0x120, which have their own keys.
            case (0x10B):
                Write((BravoNor.Engine.FactionType)value, dest);
                break;
            case (0x10C):
                Write((BravoNor.Engine.Effects.EffectDuration)value, dest);
                break;
            case (0x10D):
                Write((BravoNor.Engine.Effects.DeckPosition)value, dest);
                break;
            case (0x10E):
                Write((BravoNor.Engine.Components.GrantableAbilityType)value, dest);
                break;
            case (0x10F):
                Write((BravoNor.Engine.Components.TargetSelectionType)value, dest);
                break;
            case (0x110):
                Write((BravoNor.Engine.Components.TargetScopeType)value, dest);
                break;
            case (0x111):
                Write((BravoNor.Engine.Components.TargetScopeSortValue)value, dest);
                break;
            case (0x112):
                Write((BravoNor.Engine.Components.TargetScopeSortMethod)value, dest);
                break;
            case (0x113):
                Write((BravoNor.Engine.Components.AdditionalTargetType)value, dest);
                break;
            case (0x114):
                Write((BravoNor.Engine.Components.QueryEntityConditionEvaluationType)value, dest);
                break;
            case (0x115):
                Write((BravoNor.Engine.Effects.EffectValue)value, dest);
                break;
            // The pair's value argument is typed as Component. A KeyValuePair of Type and some
            // more specific component type is a different struct, so it does not unbox here, even
            // though that component would pass a Component reference cast.
            case (0x116):
                Write((System.Collections.Generic.KeyValuePair<System.Type, BravoNor.Engine.Component>)value, dest);
                break;
            case (0x117):
                Write((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Components.Data.IntModifier>>)value, dest);
                break;
            case (0x118):
                Write((System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.NodeWinLossRecord>)value, dest);
                break;
            case (0x119):
                Write((System.Collections.Generic.KeyValuePair<int, BravoNor.Engine.Data.ProgressionNodeRecord>)value, dest);
                break;
            case (0x11A):
                Write((System.Collections.Generic.KeyValuePair<string, string>)value, dest);
                break;
            case (0x11B):
                Write((System.Collections.Generic.KeyValuePair<string, int>)value, dest);
                break;
            // This pair holds a whole Dictionary of string to long as its value. It is separate
            // from 0x124, whose value is a Dictionary of int to int, and each dictionary shape
            // needs its matching key.
            case (0x11C):
                Write((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<string, long>>)value, dest);
                break;
            // This pair's value is a System.DateTime, which is itself a struct. The whole pair is
            // unboxed as one struct, so a boxed DateTime on its own is rejected here.
            case (0x11D):
                Write((System.Collections.Generic.KeyValuePair<string, System.DateTime>)value, dest);
                break;
            // The inner pair has the same type as the one at 0x11A, but the outer pair keyed by
            // FactionType is a separate struct. Passing only the inner pair under 0x11E throws
            // InvalidCastException.
            case (0x11E):
                Write((System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.KeyValuePair<string, string>>)value, dest);
                break;
            // PvpMode is an enum placed among the pair keys at 0x11F. Like the other enums it is
            // unboxed, so a null value throws instead of being written.
            case (0x11F):
                Write((BravoNor.Engine.PvpMode)value, dest);
                break;
            // Unlike 0x11E, which holds one inner pair, this pair's value is a List of pairs. Each
            // of these two shapes has to be written under its own key.
            case (0x120):
                Write((System.Collections.Generic.KeyValuePair<BravoNor.Engine.FactionType, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>>)value, dest);
                break;
            case (0x121):
                Write((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<BravoNor.Engine.Data.CustomDeckList>>)value, dest);
                break;
            case (0x122):
                Write((BravoNor.Engine.Data.QuestProgression.ProgressionState)value, dest);
                break;
            case (0x123):
                Write((BravoNor.Engine.Dtos.PlayType)value, dest);
                break;
            // This pair's value is a Dictionary of int to int. Next to 0x11C, whose value is a
            // Dictionary of string to long, it shows that each different dictionary shape has its
            // own key.
            case (0x124):
                Write((System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.Dictionary<int, int>>)value, dest);
                break;
            // 0x125 is 293, the last key, which makes 294 keys from 0x000. This pair uses a long
            // value, while 0x11B uses an int value. Unboxing does not widen, so a pair built with
            // an int value passed here throws InvalidCastException.
            case (0x125):
                Write((System.Collections.Generic.KeyValuePair<string, long>)value, dest);
                // The method ends with the switch. Once the chosen Write returns, control goes
                // straight back to the caller, and this method writes nothing more to dest.
                break;
        }
    }
}
