/*
 * Data components for entities: stats built on ModifiableInt, card zones with their association
 * and element links, per-turn scripted setup (plays, lanes, deck order, forced superblocks),
 * combat bookkeeping and superblock state. Most of them only hold fields. The few methods read or
 * reset their own data, and Attack and Armor pass their ModifiableInt to ModifiableIntCalculator
 * for the final number.
 */
using System;
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Utilities;

namespace BravoNor.Engine.Components
{
    public class ActiveTargets : Component
    {
        public List<int> TargetIds = new List<int>();
    }

    public class Attack : Component
    {
        public ModifiableInt AttackValue = new ModifiableInt();

        /// <summary>
        /// The total comes from ModifiableIntCalculator, not from AttackValue.BaseValue alone.
        /// </summary>
        public int CalculateAttack()
        {
            return ModifiableIntCalculator.CalculateValue(AttackValue);
        }
    }

    public class Armor : Component
    {
        public ModifiableInt ArmorAmount = new ModifiableInt();

        public int CalculateArmor()
        {
            return ModifiableIntCalculator.CalculateValue(ArmorAmount);
        }
    }

    public class SunCost : Component
    {
        public ModifiableInt SunCostValue = new ModifiableInt();
    }

    public class SunCounter : Component
    {
        public ModifiableInt Amount = new ModifiableInt();
        /// <summary>
        /// AmountUsed is a plain int, kept apart from the modifiable Amount.
        /// </summary>
        public int AmountUsed;
    }

    public class SunCoins : Component
    {
        public int Count;
    }

    public class Card : Component
    {
        /// <summary>
        /// An int here, whereas Hero's Guid is a string.
        /// </summary>
        public int Guid;

        /// <summary>
        /// Ids must be positive: 0 and every negative id are invalid.
        /// </summary>
        public static bool ValidId(int id)
        {
            return id > 0;
        }
    }

    public class Hero : Component
    {
        public string Guid;
        public string AssetId;
    }

    public class Owner : Component
    {
        public int OwnerId;
    }

    public class Rarity : Component
    {
        public RarityValue Value;
    }

    public class Subtypes : Component
    {
        public List<int> SubtypeList = new List<int>();
    }

    public class Tags : Component
    {
        public List<string> TagList = new List<string>();
    }

    public class Deck : Component
    {
        public int MinimumSize;
        public bool ShuffleAtStartOfGame;
    }

    public class DeckAssociation : Component
    {
        public int DeckEntityId;
    }

    public class DeckElement : Component
    {
        public int DeckEntityId;
    }

    public class DiscardPile : Component
    {
        public List<int> CardIds = new List<int>();
    }

    public class DiscardPileAssociation : Component
    {
        public int DiscardPileId;
    }

    public class DiscardPileElement : Component
    {
        public int DiscardPileId;
    }

    public class DrawConfig : Component
    {
        public int InitialDrawsFromDeck;
        public int InitialDrawsFromSuperpowerPool;
        public int NumToDrawFromDeckPerTurn;
    }

    public class Hand : Component
    {
        public int MaxCards;
        public List<int> CardIds = new List<int>();

        /// <summary>
        /// With MaxCards 0 this is always false. Example: MaxCards 7 with 7 cards gives false, so
        /// the hand counts as full.
        /// </summary>
        public bool ContainsLessThanMaximum()
        {
            return CardIds.Count < MaxCards;
        }
    }

    public class HandAssociation : Component
    {
        public int HandEntityId;
    }

    public class HandElement : Component
    {
        public int HandEntityId;
    }

    public class OneTimeEffectZone : Component
    {
        public List<int> CardIds = new List<int>();
    }

    public class OneTimeEffectZoneElement : Component
    {
        /// <summary>
        /// A list, so an element can record more than one zone id.
        /// </summary>
        public List<int> OneTimeEffectZoneIds = new List<int>();
    }

    public class OrderedCardPool : Component
    {
        public List<int> CardIds = new List<int>();

        /// <summary>
        /// Looks at the first card without removing it; -1 means the pool is empty.
        /// </summary>
        public int GetNextCard()
        {
            return CardIds.Count > 0 ? CardIds[0] : -1;
        }
    }

    public class SuperpowerPool : Component
    {
        public bool ShuffleAtStartOfGame;
    }

    public class SuperpowerPoolAssociation : Component
    {
        public int SuperpowerPoolEntityId;
    }

    public class TurnCounter : Component
    {
        public int Count;
    }

    public class TurnTimer : Component
    {
        public long StartTime;
    }

    public class LaneElement : Component
    {
        public List<int> LaneIds = new List<int>();
    }

    public class EffectEntities : Component
    {
        public List<int> EntityIds = new List<int>();
    }

    public class EffectEntity : Component
    {
        public int SourceId;
    }

    public class EffectEntityGrouping : Component
    {
        public int AbilityGroupId;
    }

    /// <summary>
    /// Holds Entity objects rather than ids, unlike most lists in this file.
    /// </summary>
    public class EffectEntitiesDescriptor : Component
    {
        public List<Entity> Entities = new List<Entity>();
    }

    public class EffectValueDescriptor : Component
    {
        /// <summary>
        /// Keyed by the destination value, with each key mapping to its source value.
        /// </summary>
        public Dictionary<EffectValue, EffectValue> DestToSourceMap = new Dictionary<EffectValue, EffectValue>();
    }

    public class ShowTriggeredIcon : Component
    {
        public List<int> NamedAbilities = new List<int>();
    }

    public class ScriptedPlay : Component
    {
        public int CardGuid;
        public int LaneIndex;
        public bool Executed;
    }

    public class OrderedScriptedPlays : Component
    {
        public List<int> ScriptedPlayEntities = new List<int>();
        public int TurnNumber;
        public bool ContinuePlaying;
        public bool PlayDuringSurprise;
    }

    public class CreateLane : Component
    {
        public int TurnNumber;
        public int LaneIndex;
        public LaneType LaneType;
        public string AssetId;
    }

    public class MoveCardToTopOfDeck : Component
    {
        public int CardGuid;
        public EntityQuery PlayerQuery;
        public int TurnNumber;
    }

    public class ForcedSuperblock : Component
    {
        public int TurnNumber;
        /// <summary>
        /// A System.Type, not a FactionType value as in the multipliers and conditions.
        /// </summary>
        public Type FactionType;
        public int CardToDrawId;
    }

    /// <summary>
    /// Pairs a string player id with an int entity id.
    /// </summary>
    public class PlayerIdData : Component
    {
        public string PlayerId;
        public int EntityId;
    }

    public class SplashDamage : Component
    {
        public int DamageAmount;
    }

    public class MinHealthSource : Component
    {
        public List<int> TargetIds = new List<int>();
    }

    public class SuperBlocker : Component
    {
        public SuperBlockTable SuperBlockTable;
        public int HealthThreshold;
        public int MeterValue;
        public int MeterMax;
    }

    public class SuperBlockTable
    {
        public List<SuperBlockTableEntry> TableEntries = new List<SuperBlockTableEntry>();
    }

    public class SuperBlockTableEntry
    {
        public int RngWeight;
        public int ChargeAmount;
    }

    public class SuperBlockHistory : Component
    {
        /// <summary>
        /// One recorded roll per effect group id.
        /// </summary>
        public Dictionary<int, bool> Rolls = new Dictionary<int, bool>();

        public bool HasRolled(int effectGroupId)
        {
            return Rolls.ContainsKey(effectGroupId);
        }

        /// <summary>
        /// False both for a group that was never rolled and for a recorded unblocked roll; use
        /// HasRolled to tell the two apart.
        /// </summary>
        public bool GetRoll(int effectGroupId)
        {
            bool blocked;
            return Rolls.TryGetValue(effectGroupId, out blocked) && blocked;
        }

        public void RecordRoll(int effectGroupId, bool blocked)
        {
            // Overwrites an earlier roll for the same group.
            Rolls[effectGroupId] = blocked;
        }
    }

    public class LaneCombatHistory : Component
    {
        public bool KilledACard;
        public List<int> PotentialVictims = new List<int>();

        /// <summary>
        /// Clears both the flag and the victim list together.
        /// </summary>
        public void Reset()
        {
            KilledACard = false;
            PotentialVictims.Clear();
        }
    }

    public class LethalDamageList : Component
    {
        public List<int> PotentialKillers = new List<int>();

        /// <summary>
        /// Does nothing when the entity has no LethalDamageList. Otherwise it empties the killer
        /// list but keeps the component on the entity.
        /// </summary>
        public static void StripLethality(Entity entity)
        {
            LethalDamageList list = entity.GetComponent<LethalDamageList>();
            if (list != null)
            {
                list.PotentialKillers.Clear();
            }
        }
    }

    public class InLimbo : Component
    {
        public List<int> LastLocationIds = new List<int>();

        /// <summary>
        /// Appends, so earlier locations stay in the list.
        /// </summary>
        public void AddLastLocations(IList<int> locationIds)
        {
            LastLocationIds.AddRange(locationIds);
        }
    }

    public class DamageEffectRedirectorContext : Component
    {
        public EffectData Data = new EffectData();
        public int SourceId;
        public int LaneId;
        public bool ShowParticleEffect;

        /// <summary>
        /// Data keeps its own EffectData object and takes the original's values through CopyFrom,
        /// while the other three fields are plain assignments.
        /// </summary>
        public void FromOriginalEffect(DamageEffect original)
        {
            Data.CopyFrom(original.Data);
            SourceId = original.SourceId;
            LaneId = original.LaneId;
            ShowParticleEffect = original.ShowParticleEffect;
        }
    }
}
