/*
 * Flags damage from an active Deadly source onto its target. The handler stops early unless the
 * source has an active Deadly component and the target is a living entity that is not a player.
 * Otherwise it adds DeadlyDamage to the target, tells KillerRecorder that the source may be the
 * killer, and writes a DeadlyDamageRecord with both ids. DeadlyDamageDeathSystem later turns the
 * DeadlyDamage flag into MarkedForDeath.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class DeadlyDamageSystem : EffectSystem
    {
        [Inject] public EntityModel Entities { private get; set; }
        [Inject] public InstanceManager InstanceManager { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public KillerRecorder KillerRecorder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            var source = Entities.GetEntityById(effect.SourceId);
            if (!IsValidSourceForDeadly(source))
            {
                return;
            }

            var target = Entities.GetEntityById(effect.TargetId);
            if (!IsValidTargetForDeadly(target))
            {
                return;
            }

            // This handler neither reads the damage amount nor checks whether the effect was
            // canceled.
            target.AddComponent<DeadlyDamage>();
            KillerRecorder.MarkPotentialKiller(effect, source, target);
            RecordDeadlyDamage(source, target);
        }

        private void RecordDeadlyDamage(Entity source, Entity target)
        {
            var record = History.AddRecord<DeadlyDamageRecord>();
            record.SetValue(RecordKey.SourceId, source.Id);
            record.SetValue(RecordKey.TargetId, target.Id);
        }

        private bool IsValidSourceForDeadly(Entity source)
        {
            var deadlyAbility = source.GetComponent<Deadly>();
            return deadlyAbility != null && deadlyAbility.IsActive();
        }

        private bool IsValidTargetForDeadly(Entity target)
        {
            // Player entities are rejected outright, before the alive check runs.
            var playerRef = target.GetComponent<Player>();
            if (playerRef != null)
            {
                return false;
            }
   
            // The IsAliveQuery is borrowed from InstanceManager for this single match and handed
            // back right after.
            var isAliveQuery = InstanceManager.Acquire<IsAliveQuery>(true);
            var validTarget = isAliveQuery.Matches(target, null);
            InstanceManager.Return(isAliveQuery);
            return validTarget;
        }
    }
}
