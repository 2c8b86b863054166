/*
 * Builds the pooled effects a fighter produces when it attacks. A slowed fighter produces a single
 * unslow effect aimed at itself. Otherwise it produces damage effects aimed at enemy fighters or
 * opponent players. CreateEffectsForFighter walks every lane id on the fighter's LaneElement and
 * merges the per-lane lists. The per-lane path checks the slow, face-down and attack-value rules,
 * fans out over every opponent player, widens to adjacent lanes for Multishot, and adds splash
 * hits for SplashDamage. Every list and effect here is acquired from InstanceManager, so the
 * caller receives a pooled list.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public class FighterDamageEffectCreator
    {
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public AttackCalculator AttackCalc { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public PlayableLocationEntityFinder LaneFinder { private get; set; }
        [Inject] public TargetableFighterChecker TargetableFighterChecker { private get; set; }

        /// <summary>
        /// Returns an empty pooled list when the fighter has no LaneElement. For a fighter listed
        /// in lanes 3 and 4, the lane 3 effects come first, followed by the lane 4 effects.
        /// </summary>
        public PoolableList<Effect> CreateEffectsForFighter(int fighterId)
        {
            var effects = InstanceManager.Acquire<PoolableList<Effect>>();
            var fighter = Entities.GetEntityById(fighterId);
            var laneElement = fighter.GetComponent<LaneElement>();

            if (null == laneElement)
            {
                return effects;
            }

            foreach (var laneId in laneElement.LaneIds)
            {
                var fighterEffectsForLane = CreateEffectsForFighterInLane(fighter, laneId);
                effects.AddRange(fighterEffectsForLane);
                // The per-lane list only carries effects. Its effects have already been appended
                // to `effects`, so the list itself goes back to the pool.
                InstanceManager.Return(fighterEffectsForLane);
            }

            return effects;
        }

        /// <summary>
        /// The order of checks decides the outcome. A slowed fighter yields only an UnslowEffect on
        /// itself, even when it is face-down or has attack 0. A face-down fighter, or one whose
        /// computed attack is 0 or less, yields an empty list. Only the remaining fighters attack,
        /// and they use their computed attack as damage.
        /// </summary>
        public PoolableList<Effect> CreateEffectsForFighterInLane(Entity fighter, int laneId)
        {
            var fighterAttackValue = GetAttackValueForCard(fighter);
            var isFaceDown = fighter.IsType<FaceDown>();

            if (fighter.IsType<Slowed>())
            {
                var effects = InstanceManager.Acquire<PoolableList<Effect>>();
                CreateAndAddUnslowEffect(fighter.Id, effects);
                return effects;
            }

            if (fighterAttackValue <= 0 || isFaceDown)
            {
                return InstanceManager.Acquire<PoolableList<Effect>>();
            }

            return CreateEffectsForAttackingInLane(fighter, laneId, fighterAttackValue);
        }

        /// <summary>
        /// Public entry by card id. It takes an explicit damage amount instead of the attack
        /// computed in CreateEffectsForFighterInLane, and skips the slow and face-down checks.
        /// </summary>
        public virtual PoolableList<Effect> CreateEffectsForAttackingInLane(int sourceCardId, int laneId, int damage)
        {
            var sourceCard = Entities.GetEntityById(sourceCardId);
            return CreateEffectsForAttackingInLane(sourceCard, laneId, damage);
        }

        /// <summary>
        /// Returns an empty list when laneId has no Lane component. The main hit uses `damage`.
        /// Splash runs afterwards with its own amount: a fighter with damage 4 and a SplashDamage
        /// amount of 1 deals 4 to its main targets and 1 to the first enemy fighter in each
        /// neighbouring lane.
        /// </summary>
        private PoolableList<Effect> CreateEffectsForAttackingInLane(Entity sourceCard, int laneId, int damage)
        {
            var effects = InstanceManager.Acquire<PoolableList<Effect>>();

            var lane = Entities.GetComponentByEntityId<Lane>(laneId);
            if (null == lane)
            {
                return effects;
            }

            var sourcePlayerId = sourceCard.GetOwnerId();
            var opponents = FindOpponents(sourcePlayerId);

            var combatData = new LaneCombatData
            {
                Fighter = sourceCard,
                Damage = damage,
                Lane = lane,
                LaneId = laneId
            };

            // Multishot replaces the single-lane attack: it covers the lanes on both sides as well
            // as this lane.
            if (sourceCard.IsType<Multishot>())
            {
                AddMultishotEffects(combatData, opponents, effects);
            }
            else
            {
                AddDamageEffects(combatData, opponents, effects);
            }

            // Damage is overwritten only after the main effects exist. LaneCombatData is a struct
            // passed by value, so those effects already hold the original damage.
            if (sourceCard.IsType<SplashDamage>())
            {
                var splashComponent = sourceCard.GetComponent<SplashDamage>();
                combatData.Damage = splashComponent.DamageAmount;
                AddSplashDamageEffects(sourceCard, combatData, effects);
            }

            return effects;
        }

        /// <summary>
        /// Effects are added for the left lane, then this lane, then the right lane, all with the
        /// same damage. A side lane is skipped when FindLeftLane or FindRightLane returns null.
        /// </summary>
        private void AddMultishotEffects(LaneCombatData combatData, List<Entity> opponents, ICollection<Effect> effectList)
        {
            var leftLane = LaneFinder.FindLeftLane(combatData.Lane.CombatOrderIndex);
            if (null != leftLane)
            {
                // Struct copy: changing Lane and LaneId here leaves combatData untouched for the
                // own-lane call that follows.
                var leftLaneSprayData = combatData;
                leftLaneSprayData.Lane = leftLane.GetComponent<Lane>();
                leftLaneSprayData.LaneId = leftLane.Id;

                AddDamageEffects(leftLaneSprayData, opponents, effectList);
            }

            AddDamageEffects(combatData, opponents, effectList);

            var rightLane = LaneFinder.FindRightLane(combatData.Lane.CombatOrderIndex);
            if (null != rightLane)
            {
                var rightLaneSprayData = combatData;
                rightLaneSprayData.Lane = rightLane.GetComponent<Lane>();
                rightLaneSprayData.LaneId = rightLane.Id;

                AddDamageEffects(rightLaneSprayData, opponents, effectList);
            }
        }

        /// <summary>
        /// Splash ignores Strikethrough and the opponents list. In each adjacent lane it hits only
        /// the first fighter not owned by the source's owner, and never a player. It keeps the
        /// source lane's LaneId and turns the particle effect off.
        /// </summary>
        private void AddSplashDamageEffects(Entity sourceCard, LaneCombatData combatData, ICollection<Effect> effectList)
        {
            var leftLane = LaneFinder.FindLeftLane(combatData.Lane.CombatOrderIndex);
            if (null != leftLane)
            {
                var leftLaneFighter = leftLane.GetComponent<Lane>().GetFightersNotForPlayer(sourceCard.GetOwnerId());
                if (leftLaneFighter.Count > 0)
                {
                    var splashDamageData = new DamageData
                    {
                        SourceId = combatData.Fighter.Id,
                        TargetId = leftLaneFighter[0],
                        LaneId = combatData.LaneId,
                        Damage = combatData.Damage
                    };

                    CreateAndAddDamageEffect(splashDamageData, effectList, false);
                }
            }

            var rightLane = LaneFinder.FindRightLane(combatData.Lane.CombatOrderIndex);
            if (null != rightLane)
            {
                var rightLaneFighter = rightLane.GetComponent<Lane>().GetFightersNotForPlayer(sourceCard.GetOwnerId());
                if (rightLaneFighter.Count > 0)
                {
                    var splashDamageData = new DamageData
                    {
                        SourceId = combatData.Fighter.Id,
                        TargetId = rightLaneFighter[0],
                        LaneId = combatData.LaneId,
                        Damage = combatData.Damage
                    };

                    CreateAndAddDamageEffect(splashDamageData, effectList, false);
                }
            }
        }

        /// <summary>
        /// One pass per opponent player. Setting OpponentPlayerId on a struct copy gives each pass
        /// its own target player without leaking between iterations.
        /// </summary>
        private void AddDamageEffects(LaneCombatData combatData, IEnumerable<Entity> opponents, ICollection<Effect> effectList)
        {
            foreach (var opponent in opponents)
            {
                var damageData = combatData;
                damageData.OpponentPlayerId = opponent.Id;

                AddDamageEffects(damageData, effectList);
            }
        }

        /// <summary>
        /// A fighter with Strikethrough, counted even when the ability is granted, hits every
        /// attackable enemy fighter in the lane and the player too. Any other fighter hits a single
        /// target.
        /// </summary>
        private void AddDamageEffects(LaneCombatData combatData, ICollection<Effect> effectList)
        {
            if ( combatData.Fighter.HasGrantableAbility<Strikethrough>())
            {
                AddDamageEffectsForAllOpponents(combatData, effectList);
                return;
            }

            AddDamageEffectsForSingleOpponent(combatData, effectList);
        }

        /// <summary>
        /// The target is the opponent's front fighter if that fighter is attackable. Otherwise the
        /// damage falls through to the opponent player id.
        /// </summary>
        private void AddDamageEffectsForSingleOpponent(LaneCombatData combatData, ICollection<Effect> effectList)
        {
            var targetId = TargetableFighterChecker.GetFirstAttackableOpponent(combatData);

            var damageData = combatData.ToDamageData();
            damageData.TargetId = targetId;

            CreateAndAddDamageEffect(damageData, effectList);
        }

        /// <summary>
        /// Each attackable fighter of that opponent in the lane takes an effect. Then one more
        /// effect always targets the opponent player, so two attackable fighters give three
        /// effects. A null fighter collection only skips the fighter hits.
        /// </summary>
        private void AddDamageEffectsForAllOpponents(LaneCombatData combatData, ICollection<Effect> effectList)
        {
            var fighterIds = combatData.GetOpponentFighters();
            if (fighterIds != null)
            {
                foreach (var fighterId in fighterIds)
                {
                    if (TargetableFighterChecker.IsAttackableFighter(fighterId))
                    {
                        CreateAndAddDamageEffectForFighter(fighterId, combatData, effectList);
                    }
                }
            }

            CreateAndAddDamageEffect(combatData.ToDamageData(), effectList);
        }

        private void CreateAndAddDamageEffectForFighter(int opponentFighterId, LaneCombatData combatData,
            ICollection<Effect> effectList)
        {
            var damageData = new DamageData
            {
                SourceId = combatData.Fighter.Id,
                TargetId = opponentFighterId,
                LaneId = combatData.LaneId,
                Damage = combatData.Damage
            };

            CreateAndAddDamageEffect(damageData, effectList);
        }

        /// <summary>
        /// The query object is pooled and returned right after the search. The returned list is
        /// passed on to the caller.
        /// </summary>
        private List<Entity> FindOpponents(int playerId)
        {
            var query = InstanceManager.Acquire<OpponentQuery>();
            query.SourcePlayerId = playerId;

            var opponents = Finder.FindEntities(query);
            InstanceManager.Return(query);

            return opponents;
        }

        /// <summary>
        /// A card without an Attack component counts as 0, which keeps it from attacking in
        /// CreateEffectsForFighterInLane.
        /// </summary>
        private int GetAttackValueForCard(Entity cardEntity)
        {
            var attackComponent = cardEntity.GetComponent<Attack>();
            if (null != attackComponent)
            {
                return AttackCalc.CalculateAttack(attackComponent);
            }

            return 0;
        }

        /// <summary>
        /// Particles are shown by default; only the splash hits pass false.
        /// </summary>
        private void CreateAndAddDamageEffect(DamageData damageData, ICollection<Effect> effects, bool showParticleEffect=true)
        {
            var damageEffect = InstanceManager.Acquire<DamageEffect>();
            damageEffect.SourceId = damageData.SourceId;
            damageEffect.DamageAmount = damageData.Damage;
            damageEffect.TargetId = damageData.TargetId;
            damageEffect.LaneId = damageData.LaneId;
            damageEffect.ShowParticleEffect = showParticleEffect;

            effects.Add(damageEffect);
        }

        /// <summary>
        /// Only TargetId is set on the unslow effect; it carries no source or damage.
        /// </summary>
        private void CreateAndAddUnslowEffect(int targetId, ICollection<Effect> effects)
        {
            var unslowEffect = InstanceManager.Acquire<UnslowEffect>();
            unslowEffect.TargetId = targetId;

            effects.Add(unslowEffect);
        }
    }
}
