/*
 * Serializes a MarkerComponent into a protobuf stream by finding which of its known subtypes the
 * object is at run time and nesting that subtype's data inside the current message. Each
 * recognised subtype has its own field number, written as a length-delimited field header. A
 * sub-item is then opened, the Write overload for that subtype fills it, and the sub-item is
 * closed with the token it returned. The checks run in a fixed order and stop at the first match,
 * so a call writes at most one subtype field. An object whose exact type is MarkerComponent
 * produces no bytes here, while any other unlisted type is rejected through
 * TypeModel.ThrowUnexpectedSubtype.
 */
using System;

public sealed partial class BitSmasher : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Static dispatcher in BitSmasher, which derives from protobuf-net's TypeModel. dest must be a
    /// writer positioned inside the message that owns obj, because the field header written below
    /// belongs to that enclosing message. The field numbers are not contiguous: 2, 3, 9, 15, 40,
    /// 56, 57 and 64 appear in no branch, so this method never emits them. In each branch, overload
    /// resolution on the cast picks the most specific Write overload for that subtype.
    /// </summary>
    private static void Write(BravoNor.Engine.Components.MarkerComponent obj, ProtoBuf.ProtoWriter dest)
    {
        // The is test checks the runtime type, so a null obj fails every test and falls through to
        // the final else. Order matters here: if one listed type derives from another, an object
        // of the derived type is caught by whichever branch comes first. A more derived type
        // therefore has to stay above its base to keep its own field number.
        if (obj is BravoNor.Engine.Components.Burst)
        {
            // Field 1 with WireType.String (wire type 2) gives the key (1 << 3) | 2 = 10, the
            // single byte 0x0A. A length prefix and the Burst data follow, which lets a reader
            // skip the whole block without knowing its layout.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem opens a length-delimited block on dest and returns a token for it. The
            // token must go to the matching EndSubItem on the same writer, and any blocks the
            // nested Write opens must be closed before this one.
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            // The cast cannot fail because the is test just passed. It only steers overload
            // resolution to the Write that takes a Burst, which writes into the open block.
            Write((BravoNor.Engine.Components.Burst)obj, dest);
            // EndSubItem closes the block opened for tok, so the length of the bytes written since
            // StartSubItem can be recorded. Without it dest would stay inside the sub-item, and
            // every later field of the enclosing message would land in the wrong place.
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.WaterTerrain)
        {
            // Field 4 gives the key (4 << 3) | 2 = 34, byte 0x22. The branch runs the same header,
            // open, write, close sequence, keyed to WaterTerrain.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.WaterTerrain)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Aquatic)
        {
            // Field 5 gives key 42 (0x2A). Keys stay one byte up to field 15, where (15 << 3) | 2
            // = 122 is still below 128.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Aquatic)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Continuous)
        {
            // Field 6 gives key 50 (0x32). Each branch declares its own tok inside its own block,
            // so the names never clash and no token can reach another branch's EndSubItem.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Continuous)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DestroyCardEffectDescriptor)
        {
            // DestroyCardEffectDescriptor is written under field 7, key 58 (0x3A).
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DestroyCardEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DiscardFromPlayTrigger)
        {
            // Field 8 gives key 66 (0x42). The next branch uses 10, so field 9 is never produced
            // here.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DiscardFromPlayTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ExtraAttackEffectDescriptor)
        {
            // ExtraAttackEffectDescriptor is written under field 10, key 82 (0x52).
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.ExtraAttackEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.FaceDown)
        {
            // Field 11 gives key 90 (0x5A).
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.FaceDown)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.GrassTerrain)
        {
            // Field 12 gives key 98 (0x62).
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.GrassTerrain)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.HighgroundTerrain)
        {
            // Field 13 gives key 106 (0x6A).
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.HighgroundTerrain)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)
        {
            // Field 14 gives key 114 (0x72). Because field 15 is skipped, this is the last
            // single-byte key in the chain.
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.MoveCardToLanesEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Plants)
        {
            // Field 16 is the first field whose key needs two varint bytes. (16 << 3) | 2 = 130 is
            // written low seven bits first, as 0x82 then 0x01, so every branch from here on has a
            // header one byte longer than those above.
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Plants)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Player)
        {
            // Field 17 gives key 138, encoded as 0x8A 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Player)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.PlaysFaceDown)
        {
            // Field 18 gives key 146, encoded as 0x92 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.PlaysFaceDown)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.PlayTrigger)
        {
            // Field 19 gives key 154, encoded as 0x9A 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.PlayTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)
        {
            // Field 20 gives key 162, encoded as 0xA2 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.ReturnCardToPlayersDeckEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.RevealTrigger)
        {
            // Field 21 gives key 170, encoded as 0xAA 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.RevealTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Slowed)
        {
            // Slowed (22, key 178) and SlowEffectDescriptor (23, key 186) are separate branches
            // with separate numbers, so the written field number alone shows which one was stored.
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Slowed)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.SlowEffectDescriptor)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.SlowEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.SuperpowerPoolElement)
        {
            // Field 24 gives key (24 << 3) | 2 = 194, encoded as 0xC2 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.SuperpowerPoolElement)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Surprise)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Surprise)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TargetedEffectComponent)
        {
            // TargetedEffectComponent uses field 26, key 210, encoded as 0xD2 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TargetedEffectComponent)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TargetsCardAndLaneComponent)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TargetsCardAndLaneComponent)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Zombies)
        {
            // Field 28 gives key 226, encoded as 0xE2 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Zombies)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Superpower)
        {
            // Field 29 gives key 234, encoded as 0xEA 0x01. Numbers follow position in the chain
            // rather than name: Superpower is 29, well after SuperpowerPoolElement at 24.
            ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Superpower)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.FreeSunCost)
        {
            // Field 30 gives key 242, encoded as 0xF2 0x01.
            ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.FreeSunCost)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Teamup)
        {
            // Field 31 gives key 250, encoded as 0xFA 0x01. This is the last key with 0x01 as its
            // second byte; field 32 below gives 258, encoded as 0x82 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Teamup)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TurnStartTrigger)
        {
            // Field 32 gives key 258, encoded as 0x82 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TurnStartTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.ReturnToHandFromPlayEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Unplayable)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Unplayable)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Mulligan)
        {
            // Mulligan (35) and InitialDraw (36) follow the same four steps as every other branch;
            // only the field number and the overload differ.
            ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Mulligan)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.InitialDraw)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.InitialDraw)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DamageTrigger)
        {
            // Field 37 gives key 298, encoded as 0xAA 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DamageTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DeadlyDamage)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DeadlyDamage)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.MarkedForDeath)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.MarkedForDeath)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.LaneCombatEndTrigger)
        {
            // Field 40 is skipped: MarkedForDeath is 39 and LaneCombatEndTrigger is 41. Its key is
            // (41 << 3) | 2 = 330, encoded as 0xCA 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.LaneCombatEndTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DrawCardTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DrawCardTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.BuffTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.BuffTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CreateInFront)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.CreateInFront)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.SlowedTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.SlowedTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DestroyCardTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DestroyCardTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ExtraAttackTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(47, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.ExtraAttackTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.HealTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(48, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.HealTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.LaneCombatStartTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(49, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.LaneCombatStartTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CombatStartTrigger)
        {
            // Field 50 gives key 402, encoded as 0x92 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(50, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.CombatStartTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CombatEndTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(51, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.CombatEndTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Multishot)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(52, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Multishot)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TriggeredThisTurn)
        {
            // TriggeredThisTurn (53) and later TriggeredThisGame (60) are tested before Triggered
            // (71). If either derives from Triggered, this order is what keeps it under its own
            // number.
            ProtoBuf.ProtoWriter.WriteFieldHeader(53, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TriggeredThisTurn)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.OncePerTurnCondition)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(54, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.OncePerTurnCondition)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor)
        {
            // Field 55 gives key 442, encoded as 0xBA 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(55, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TurnIntoGravestoneEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor)
        {
            // Fields 56 and 57 are skipped. ShuffleGravestonesEffectDescriptor uses 58, key 466,
            // encoded as 0xD2 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(58, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.ShuffleGravestonesEffectDescriptor)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.SurprisePhaseStartTrigger)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(59, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.SurprisePhaseStartTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TriggeredThisGame)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(60, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TriggeredThisGame)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.OncePerGameCondition)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(61, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.OncePerGameCondition)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.CanPlayFighterInSurprisePhase)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(62, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.CanPlayFighterInSurprisePhase)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DamageEffectRedirector)
        {
            // Field 63 gives key 506, encoded as 0xFA 0x03.
            ProtoBuf.ProtoWriter.WriteFieldHeader(63, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DamageEffectRedirector)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.MoveTrigger)
        {
            // Field 64 is skipped. MoveTrigger uses 65, key 522, encoded as 0x8A 0x04.
            ProtoBuf.ProtoWriter.WriteFieldHeader(65, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.MoveTrigger)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(66, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.DiesWhenDrawingOnEmpyDeck)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.SuperBlockCard)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(67, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.SuperBlockCard)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TurnInterruptTimer)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(68, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TurnInterruptTimer)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.TimedTurns)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(69, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.TimedTurns)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Dead)
        {
            // Field 70 gives key 562, encoded as 0xB2 0x04.
            ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Dead)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.Triggered)
        {
            // Triggered uses field 71, key 570, encoded as 0xBA 0x04. Only BoardAbility and
            // PrimarySuperpower are tested after it.
            ProtoBuf.ProtoWriter.WriteFieldHeader(71, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.Triggered)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.BoardAbility)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(72, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.BoardAbility)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else if (obj is BravoNor.Engine.Components.PrimarySuperpower)
        {
            // Field 73 is the highest number in the chain, with key 586 encoded as 0xCA 0x04. This
            // test runs only after every earlier one has failed.
            ProtoBuf.ProtoWriter.WriteFieldHeader(73, ProtoBuf.WireType.String, dest);
            var tok = ProtoBuf.ProtoWriter.StartSubItem(null, dest);
            Write((BravoNor.Engine.Components.PrimarySuperpower)obj, dest);
            ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
        }
        else
        {
            // Reached only when no listed subtype matched. If obj is exactly a MarkerComponent,
            // the comparison is false and the method returns having written nothing, so the
            // enclosing message gets no subtype field. For a subclass not listed above,
            // ThrowUnexpectedSubtype raises an error naming both types rather than dropping that
            // object's data. A null obj also lands here, and obj.GetType() then throws
            // NullReferenceException.
            if (obj.GetType() != typeof(BravoNor.Engine.Components.MarkerComponent)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BravoNor.Engine.Components.MarkerComponent), obj.GetType());
        }
    }
}
