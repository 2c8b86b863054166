/*
 * Refreshes every sun counter at turn end. For each entity with a SunCounter, modifiers that have
 * expired for Turn duration are removed and a new additive modifier worth the increment from
 * SunCountIncrementor is added. AmountUsed is then reset to 0, and a SunCountIncrementedRecord
 * stores the increment and the available sun from SunCountCalculator. The id of the entity holding
 * the counter is recorded as the player id.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class SunCountSystem : EffectSystem
    {
        [Inject] public InstanceManager Instances { private get; set; }
        [Inject] public EntityFinder Finder { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public SunCountIncrementor SunCountIncrementor { private get; set; }
        [Inject] public SunCountCalculator SunCountCalculator { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        public void ProcessEffect(TurnEndEffect effect)
        {
            int sunAmountToIncrement = SunCountIncrementor.GetSunCountIncrement();
            IncrementAllSunCounters(sunAmountToIncrement);
        }

        private void IncrementAllSunCounters(int sunAmountToIncrement)
        {
            var hasSunCounterQuery = HasComponentQuery.GetInstance<SunCounter>(Instances);
            foreach (Entity entity in Finder.FindEntities(hasSunCounterQuery))
            {
                var sunCounter = entity.GetComponent<SunCounter>();
                // Expired modifiers are removed before the new increment is added, so the fresh
                // modifier is never among those removed in this pass.
                ResetModifiers(sunCounter);
                IncrementSunCount(sunCounter, entity.Id, sunAmountToIncrement);
            }

            Instances.Return(hasSunCounterQuery);
        }

        private void ResetModifiers(SunCounter sunCounter)
        {
            // Expired modifiers are first gathered into a pooled list and only then removed, so
            // Amount's modifiers do not change while FindExpiredModifiers fills the list. The list
            // goes back to the pool at the end.
            var expiredModifiers = Instances.Acquire<PoolableList<IntModifier>>();
            sunCounter.Amount.FindExpiredModifiers(expiredModifiers, EffectDuration.Turn);
            foreach (IntModifier modifier in expiredModifiers)
            {
                sunCounter.Amount.RemoveModifier(modifier, Instances);
            }

            Instances.Return(expiredModifiers);
        }

        private void IncrementSunCount(SunCounter sunCounter, int entityId, int sunAmountToIncrement)
        {
            IntModifier incrementModifier = Instances.Acquire<IntModifier>();
            incrementModifier.AdditiveAmount = sunAmountToIncrement;
            incrementModifier.Duration = EffectDuration.CurrentGroup;
            sunCounter.Amount.AddModifier(incrementModifier, "turn");

            // Spent sun is zeroed at each turn end. With an increment of 2, the record shows
            // AmountIncremented 2 and a TotalSun computed after both the new modifier and this
            // reset.
            sunCounter.AmountUsed = 0;

            SunCountIncrementedRecord record = History.AddRecord<SunCountIncrementedRecord>();
            record.AmountIncremented = sunAmountToIncrement;
            record.TotalSun = SunCountCalculator.GetAvailableSun(sunCounter);
            record.PlayerId = entityId;
        }
    }
}
