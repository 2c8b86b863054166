/*
 * Computes an integer multiplier for an effect from the first Multiplier component on the effect's
 * entity. The value is chosen by the component's concrete type: a query match count, the summed
 * sun gained or hero health for a faction, or the target's attack or health. That value is then
 * integer-divided by the component's Divider. A missing effect entity or no Multiplier component
 * returns DEFAULT_MULTIPLIER directly, with no division.
 */
using System.Collections.Generic;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Systems.Utilities
{
    public class MultiplierCalculator
    {
        [Inject] public EntityModel Model { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EffectEntityUtils EffectEntityUtils { private get; set; }
        [Inject] public PlayerEntityFinder PlayerEntityFinder { private get; set; }
        [Inject] public AttackCalculator AttackCalculator { private get; set; }
        [Inject] public HealthCalculator HealthCalculator { private get; set; }

        public const int DEFAULT_MULTIPLIER = 1;

        public virtual int CalculateMultiplier(Effect effect, MultiplierContext multiplierContext)
        {
            var effectEntity = Model.GetEntityById(effect.EffectEntityId);

            return CalculateMultiplier(effectEntity, effect, multiplierContext);
        }

        private int CalculateMultiplier(Entity effectEntity, Effect effect, MultiplierContext multiplierContext)
        {
            if (null == effectEntity)
            {
                return DEFAULT_MULTIPLIER;
            }

            return GetMultiplierValue(effectEntity, effect, multiplierContext);
        }

        private int GetMultiplierValue(Entity effectEntity, Effect effect, MultiplierContext multiplierContext)
        {
            // The component list is pooled and goes back once the first entry is read; any further
            // Multiplier components are ignored.
            var multiplierComponents = effectEntity.GetComponents<Multiplier>();
            if (multiplierComponents.Count == 0)
            {
                return DEFAULT_MULTIPLIER;
            }

            var multiplier = (Multiplier)multiplierComponents[0];
            Instances.Return(multiplierComponents);

            // A Divider of 0 is treated as 1. A query count of 7 with Divider 2 gives 3, because
            // integer division truncates.
            var divider = multiplier.Divider == 0 ? 1 : multiplier.Divider;

            return CalculateMultiplierSpecificValue(multiplier, effectEntity, effect, multiplierContext) / divider;
        }

        /// <summary>
        /// Multiplier types are tested in this order. An unrecognised type yields
        /// DEFAULT_MULTIPLIER, which is still divided by Divider by the caller, so a Divider of 2
        /// turns it into 0.
        /// </summary>
        private int CalculateMultiplierSpecificValue(Component multiplier, Entity effectEntity, Effect effect, MultiplierContext multiplierContext)
        {
            if (multiplier is QueryMultiplier)
            {
                var queryMultiplier = multiplier as QueryMultiplier;
                return CalculateQueryValue(effectEntity, effect, queryMultiplier);
            }

            if (multiplier is SunGainedMultiplier)
            {
                var sunMultiplier = multiplier as SunGainedMultiplier;
                return CalculateSunGainedThisTurn(sunMultiplier);
            }

            if (multiplier is HeroHealthMultiplier)
            {
                var hhMultiplier = multiplier as HeroHealthMultiplier;
                return CalculateHeroHealth(hhMultiplier);
            }

            if (multiplier is TargetAttackMultiplier)
            {
                return CalculateTargetAttack(effect);
            }

            if (multiplier is TargetHealthMultiplier)
            {
                return CalculateTargetHealth(effect);
            }

            if (multiplier is TargetAttackOrHealthMultiplier)
            {
                return CalculateDoubledAttackOrHealthValue(effect, multiplierContext);
            }

            return DEFAULT_MULTIPLIER;
        }
  
        /// <summary>
        /// MultiplierContext chooses the stat: Attack reads the target's attack, Health reads the
        /// target's health, and any other context returns DEFAULT_MULTIPLIER.
        /// </summary>
        private int CalculateDoubledAttackOrHealthValue(Effect effect, MultiplierContext context)
        {
            if (context == MultiplierContext.Attack)
            {
                return CalculateTargetAttack(effect);
            }

            if (context == MultiplierContext.Health)
            {
                return CalculateTargetHealth(effect);
            }

            return DEFAULT_MULTIPLIER;
        }

        /// <summary>
        /// Reads the computed attack of the entity at the effect's TargetId through
        /// AttackCalculator.
        /// </summary>
        private int CalculateTargetAttack(Effect effect)
        {
            var attack = Model.GetEntityById(effect.TargetId).GetComponent<Attack>();
            return AttackCalculator.CalculateAttack(attack);
        }

        private int CalculateTargetHealth(Effect effect)
        {
            var health = Model.GetEntityById(effect.TargetId).GetComponent<Health>();
            return HealthCalculator.CalculateHealth(health);
        }

        /// <summary>
        /// Sums the health of every player entity of the faction. Two players at 20 and 15 give 35,
        /// and no players gives 0.
        /// </summary>
        private int CalculateHeroHealth(HeroHealthMultiplier hhMultiplier)
        {
            int heroHealth = 0;
            List<Entity> playerEntityList = PlayerEntityFinder.FindPlayerEntitiesOfFaction(hhMultiplier.Faction);
            
            foreach (Entity playerEntity in playerEntityList)
            {
                var health = playerEntity.GetComponent<Health>();
                heroHealth += health.CalculateHealth();
            }
             
            return heroHealth;
        }
        
        /// <summary>
        /// Sums each faction player's SunCounter amount, resolved through ModifiableIntCalculator.
        /// </summary>
        private int CalculateSunGainedThisTurn(SunGainedMultiplier sunMultiplier)
        {
            int sunGainedValue = 0;
            var playerList = PlayerEntityFinder.FindPlayerEntitiesOfFaction(sunMultiplier.Faction);
            foreach (var playerEntity in playerList)
            {
                var sunCounter = playerEntity.GetComponent<SunCounter>();
                    sunGainedValue += ModifiableIntCalculator.CalculateValue(sunCounter.Amount);
            }
            
            return sunGainedValue;
        }

        /// <summary>
        /// The multiplier is the number of entities the query finds. The pooled context is returned
        /// after the search.
        /// </summary>
        private int CalculateQueryValue(Entity effectEntity, Effect effect, QueryMultiplier queryMultiplier)
        {
            var context = GetContext(effect, effectEntity);
            var result = Finder.FindEntities(queryMultiplier.Query, context);
            Instances.Return(context);

            return result.Count;
        }

        /// <summary>
        /// SelfId is overwritten with the effect entity's source card id, so queries phrased
        /// relative to self are evaluated against that card.
        /// </summary>
        private EntityQueryContext GetContext(Effect effect, Entity effectEntity)
        {
            var context = effect.ToEntityQueryContext(Instances);

            context.SelfId = EffectEntityUtils.GetSourceCardId(effectEntity);

            return context;
        }
    }
}
