/*
 * Records possible kills on combat components, but only for regular attacks, meaning effects whose
 * EffectEntityId is -1. The health-based overload writes both sides when the target went from
 * positive health to 0 or below: the victim id goes into the source's LaneCombatHistory, and the
 * source id goes into the victim's LethalDamageList. The entity overload records only the victim
 * side and checks no health. Any entity lacking the relevant component is skipped silently.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems.Utilities
{
    public class KillerRecorder
    {
        [Inject] public EntityModel Entities { private get; set; }

        public void MarkPotentialKiller(Effect effect, int originalTargetHealth, int targetHealth)
        {
            if (KilledTargetFromRegularAttack(effect, originalTargetHealth, targetHealth))
            {
                var murderer = Entities.GetEntityById(effect.SourceId);
                var victim = Entities.GetEntityById(effect.TargetId);

                AddPotentialVictim(murderer, effect.TargetId);
                AddPotentialMurderer(victim, effect.SourceId);
            }
        }

        private static bool KilledTargetFromRegularAttack(Effect effect, int originalHealth, int targetHealth)
        {
            // Original health 3 falling to 0 counts as a kill. A target that was already at 0 does
            // not count, so repeated hits on a dead target credit no one.
            return EffectIsRegularAttack(effect) && originalHealth > 0 && !(targetHealth > 0);
        }

        public void MarkPotentialKiller(Effect effect, Entity source, Entity target)
        {
            if (!EffectIsRegularAttack(effect))
            {
                return;
            }

            AddPotentialVictim(source, target.Id);
        }

        private static bool EffectIsRegularAttack(Effect effect)
        {
            // Any EffectEntityId other than -1 makes both MarkPotentialKiller overloads ignore the
            // effect.
            return -1 == effect.EffectEntityId;
        }

        private static void AddPotentialVictim(Entity killer, int targetId)
        {
            var killerCombatHistory = killer.GetComponent<LaneCombatHistory>();
            if (killerCombatHistory != null)
            {
                killerCombatHistory.PotentialVictims.Add(targetId);
            }
        }

        private static void AddPotentialMurderer(Entity victim, int murdererId)
        {
            var lethalDamageList = victim.GetComponent<LethalDamageList>();
            if (lethalDamageList != null)
            {
                lethalDamageList.PotentialKillers.Add(murdererId);
            }
        }
    }
}
