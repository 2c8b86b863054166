/*
 * Removes every health and attack modifier filed under one buff group id from a target entity, and
 * records the removed amounts in History as negative deltas. The group id is the one BuffSystem
 * used when adding the modifiers. Each stat's group total is read before the group is cleared,
 * because clearing would lose it. A stat is handled only when its component exists, and its
 * expiration record is written even if the group had nothing on that stat.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class RemoveBuffSystem : EffectSystem {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EntityModel Model { private get; set; }

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<RemoveBuffEffect>(ProcessEffect);
        }

        public void ProcessEffect(RemoveBuffEffect effect) {
            Entity target = Model.GetEntityById(effect.TargetId);
            RemoveHealthBuffs(target, effect.GroupId);
            RemoveAttackBuffs(target, effect.GroupId);
        }

        private void RemoveHealthBuffs(Entity entity, string groupId) {
            var health = entity.GetComponent<Health>();
            if (health != null) {
                // The total must be taken before ClearModifierGroup, since it reads the modifiers
                // that the clear removes.
                int healthBuffAmount = health.MaxHealth.GetTotalForGroup(groupId);
                // The instance pool is passed so the cleared modifiers can be handed back to it.
                health.MaxHealth.ClearModifierGroup(groupId, Instances);
                // A group total of 0 still writes a record when the Health component exists.
                RecordHealthBuffExpiration(entity, healthBuffAmount);
            }
        }

        private void RemoveAttackBuffs(Entity entity, string groupId) {
            var attack = entity.GetComponent<Attack>();
            if (attack != null) {
                int attackBuffAmount = attack.AttackValue.GetTotalForGroup(groupId);
                attack.AttackValue.ClearModifierGroup(groupId, Instances);
                RecordAttackBuffExpiration(entity, attackBuffAmount);
            }
        }

        private void RecordHealthBuffExpiration(Entity entity, int buffAmount) {
            var record = History.AddRecord<HealthBuffExpirationRecord>();

            record.EntityId = entity.Id;
            // Negated because the buff is being taken away: a +2 health buff is recorded as
            // HealthDelta -2.
            record.HealthDelta = -buffAmount;
        }

        private void RecordAttackBuffExpiration(Entity entity, int buffAmount) {
            var record = History.AddRecord<AttackBuffExpirationRecord>();

            record.EntityId = entity.Id;
            record.AttackDelta = -buffAmount;
        }
    }
}
