/*
 * Keeps a target with an active MinHealth from dropping below 1 health, but only while some
 * in-lane fighter lists that target in its MinHealthSource. A damage effect is left alone if the
 * target has no Health, has no active MinHealth, or would still have at least 1 health after the
 * hit. Otherwise the damage is lowered so exactly 1 health remains, and a MinHealthBlockRecord
 * names every blocker found.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;
using System;
using System.Collections.Generic;

namespace BravoNor.Core.Systems
{
    public class MinHealthSystem : EffectSystem
    {
        private readonly EntityQuery BlockerQuery = CreateBlockerQuery();

        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public HealthCalculator HealthCalculator { private get; set; }
        [Inject] public EntityFinder EntityFinder { private get; set; }

        private static EntityQuery CreateBlockerQuery()
        {
            var blockerQuery = new CompositeAllQuery();
            blockerQuery.AddQuery(new HasComponentQuery(typeof(MinHealthSource)));
            blockerQuery.AddQuery(new FighterQuery());
            blockerQuery.AddQuery(new InLaneQuery());
            return blockerQuery;
        }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            var target = EntityModel.GetEntityById(effect.TargetId);
            var health = target.GetComponent<Health>();
            if(health == null)
            {
                return;
            }

            if (!(target.HasComponent<MinHealth>() && target.GetComponent<MinHealth>().IsActive()))
            {
                return;
            }

            // Negative damage counts as 0 only for the survival test below; the effect's amount is
            // not changed at this point.
            var attackValue = ClampDamage(effect.DamageAmount);
            var healthValue = HealthCalculator.CalculateHealth(health);
            // Example: health 3 and damage 5 give 3 - 5 = -2, so the hit counts as lethal and
            // blockers are looked up; damage 2 would leave 1 health and return here.
            if (healthValue - attackValue >= 1)
            {
                return;
            }

            var blockerIds = GetBlockerIds(effect);
            // Without a protecting blocker, a lethal hit goes through unchanged.
            if(blockerIds.Count == 0)
            {
                return;
            }

            // Continuing the example, the damage becomes 3 - 1 = 2, which leaves the target at 1
            // health.
            attackValue = healthValue - 1;
            effect.DamageAmount = attackValue;
            RecordBlocked(effect, blockerIds);
        }

        private int ClampDamage(int attackValue)
        {
            return Math.Max(attackValue, 0);
        }

        private void RecordBlocked(DamageEffect effect, IEnumerable<int> blockerIds)
        {
            var record = History.AddRecord<MinHealthBlockRecord>();
            record.SetDefaultIdsFromEffect(effect);
            record.EffectGroupId = effect.EffectGroupId;
            record.BlockerIds.AddRange(blockerIds);
        }

        private List<int> GetBlockerIds(DamageEffect effect)
        {
            var inLaneBlockers = new List<int>();
            foreach(var blocker in EntityFinder.FindEntities(BlockerQuery))
            {
                var source = blocker.GetComponent<MinHealthSource>();
                var target = effect.TargetId;
                // Only blockers whose TargetIds include this target count, so a blocker that
                // protects other entities is skipped.
                if (source.TargetIds.Contains(target))
                {
                    inLaneBlockers.Add(blocker.Id);
                }
            }
            return inLaneBlockers;
        }
    }
}
