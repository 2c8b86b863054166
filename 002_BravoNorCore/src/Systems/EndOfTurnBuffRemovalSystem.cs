/*
 * At turn end, removes every modifier with EndOfTurn duration from the max health of each entity
 * with Health and from the attack value of each entity with Attack. Health is handled first, then
 * attack, along the same path. Expired modifiers from all modifier groups are collected into a
 * pooled list, then removed, and the summed additive amount is recorded as a negative delta.
 * Entities with nothing expired produce no record.
 */
using System.Collections.Generic;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Components.Data;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class EndOfTurnBuffRemovalSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject] 
        public EntityFinder EntityFinder { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }
        
        public void ProcessEffect(TurnEndEffect effect)
        {
            RemoveHealthBuffs();
            RemoveAttackBuffs();
        }
        
        private void RemoveHealthBuffs()
        {
            // The query is pooled and is handed back as soon as the entity list has been obtained.
            HasComponentQuery query = HasComponentQuery.GetInstance<Health>(Instances);
            List<Entity> entities = EntityFinder.FindEntities(query);
            Instances.Return(query);
            foreach (Entity entity in entities)
            {
                RemoveHealthBuff(entity);
            }
        }

        private void RemoveHealthBuff(Entity entity)
        {
            var health = entity.GetComponent<Health>();
            // Expired modifiers are gathered first and removed only after the scan, so
            // ModifierGroups is not changed while it is being enumerated.
            var expiredBuffs = Instances.Acquire<PoolableList<IntModifier>>(true);
            
            foreach (var pair in health.MaxHealth.ModifierGroups)
                AddExpiredModifiers(pair.Value, expiredBuffs);

            RemoveExpiredHealthBuffs(expiredBuffs, health, entity);
            // The pooled list is returned only after the removal that reads it has finished.
            Instances.Return(expiredBuffs);
        }

        private void RemoveExpiredHealthBuffs(ICollection<IntModifier> expiredBuffs, Health health, Entity entity)
        {
            // Returning early here means no record with a zero delta is written.
            if (expiredBuffs.Count == 0) return;
            
            int buffAmount = 0;
            foreach (var expiredBuff in expiredBuffs)
            {
                // Only AdditiveAmount is summed; for example, buffs of +2 and +3 give 5, recorded
                // as HealthDelta -5.
                buffAmount += expiredBuff.AdditiveAmount;
                health.MaxHealth.RemoveModifier(expiredBuff, Instances);
            }
            RecordHealthBuffExpiration(entity, buffAmount);
        }
        
        private static void AddExpiredModifiers(IEnumerable<IntModifier> modifiers,
            ICollection<IntModifier> expiredBuffs)
        {
            foreach (var buff in modifiers)
            {
                // Modifiers with any other duration stay in place.
                if (buff.Duration == EffectDuration.EndOfTurn)
                    expiredBuffs.Add(buff);
            }
        }

        private void RecordHealthBuffExpiration(Entity entity, int buffAmount)
        {
            HealthBuffExpirationRecord record = History.AddRecord<HealthBuffExpirationRecord>();
            record.EntityId = entity.Id;
            // Negated because expiring buffs lower max health.
            record.HealthDelta = -buffAmount;
        }
        
        private void RemoveAttackBuffs()
        {
            HasComponentQuery query = HasComponentQuery.GetInstance<Attack>(Instances);
            List<Entity> entities = EntityFinder.FindEntities(query);
            Instances.Return(query);
            foreach (Entity entity in entities)
            {
                RemoveAttackBuff(entity);
            }
        }
        
        private void RemoveAttackBuff(Entity entity)
        {
            var attack = entity.GetComponent<Attack>();
            // Same collect-then-remove pattern as for health, using its own pooled list.
            var expiredBuffs = Instances.Acquire<PoolableList<IntModifier>>(true);
            
            foreach (var pair in attack.AttackValue.ModifierGroups)
                AddExpiredModifiers(pair.Value, expiredBuffs);

            RemoveExpiredAttackBuffs(expiredBuffs, attack, entity);
            Instances.Return(expiredBuffs);
        }

        private void RemoveExpiredAttackBuffs(ICollection<IntModifier> expiredBuffs, Attack attack, Entity entity)
        {
            // Entities with no expired attack buffs are skipped without a record.
            if (expiredBuffs.Count == 0) return;
            
            int buffAmount = 0;
            foreach (var expiredBuff in expiredBuffs)
            {
                buffAmount += expiredBuff.AdditiveAmount;
                attack.AttackValue.RemoveModifier(expiredBuff, Instances);
            }
            RecordAttackBuffExpiration(entity, buffAmount);
        }

        private void RecordAttackBuffExpiration(Entity entity, int buffAmount)
        {
            AttackBuffExpirationRecord record = History.AddRecord<AttackBuffExpirationRecord>();
            record.EntityId = entity.Id;
            // For example, an expired +1 attack buff yields AttackDelta -1.
            record.AttackDelta = -buffAmount;
        }
    }
}
