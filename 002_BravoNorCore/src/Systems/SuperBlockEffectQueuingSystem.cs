/*
 * On a super-block check, moves the effects held in SuperBlockEffectCollection into the main
 * effect collection after the current group, empties the holding collection and queues state-check
 * effects; when nothing is held the check does nothing. The handler takes the base Effect type and
 * reads nothing from the check effect itself.
 */
using System.Collections.Generic;

using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{

    public class SuperBlockEffectQueuingSystem : EffectSystem
    {
        [Inject] public EffectCollection Effects { private get; set; }
        [Inject] public SuperBlockEffectCollection SuperBlockEffects { private get; set; }
        [Inject] public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<CheckSuperBlockEffect>(ProcessEffect);
        }

        public void ProcessEffect(Effect effect)
        {
            List<Effect> superBlockEffects = SuperBlockEffects.GetEffects();

            if (superBlockEffects.Count > 0)
            {
                Effects.AddAfterCurrentGroup(superBlockEffects);
                SuperBlockEffects.Clear();
                StateCheckEffectAdder.AddStateCheckEffectsAfterCurrentGroup();
            }
        }
    }
}
