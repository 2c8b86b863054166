/*
 * Queues the effect groups that make up one turn whenever the game starts or a turn ends. The
 * order is: TurnStartEffect carrying the turn count, then state-check effects, then
 * TurnStartCompleteEffect, then the factory's phase effects, and finally a new TurnEndEffect. Each
 * effect is added as its own group. The system also registers for TurnEndEffect, so the
 * TurnEndEffect queued here leads to the next turn being queued when it is processed.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Systems
{
    public class TurnSystem : EffectSystem
    {
        [Inject]
        public InstanceManager Instances { private get; set; }
        [Inject]
        public EffectCollection Effects { private get; set; }
        [Inject]
        public TurnEffectsFactory EffectsFactory { private get; set; }
        [Inject]
        public TurnCountGetter TurnCountGetter { private get; set; }
        [Inject]
        public StateCheckEffectAdder StateCheckEffectAdder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
            router.RegisterForEffect<TurnEndEffect>(ProcessEffect);
        }

        /// <summary>
        /// The calls run in this fixed sequence so the groups are added start, start-complete,
        /// phases, end.
        /// </summary>
        public void ProcessEffect(Effect effect)
        {
            AddTurnStartEffect();
            AddEffect<TurnStartCompleteEffect>();
            AddPhaseEffects();
            AddEffect<TurnEndEffect>();
        }

        private void AddTurnStartEffect()
        {
            // TurnCount is set on the pooled instance after it is already in the collection,
            // through the reference AddEffect returns.
            AddEffect<TurnStartEffect>().TurnCount = TurnCountGetter.GetTurnCount();
            // State-check effects are added right after the turn start and before
            // TurnStartCompleteEffect.
            StateCheckEffectAdder.AddStateCheckEffects();
        }

        private void AddPhaseEffects()
        {
            // The pooled list is returned once its effects are added, since the collection keeps
            // only the effects, not the list.
            PoolableList<Effect> effects = EffectsFactory.CreateTurnEffects();

            foreach (Effect e in effects)
            {
                Effects.AddGroup(e);
            }

            Instances.Return(effects);
        }

        private T AddEffect<T>() where T : Effect
        {
            T effect = Instances.Acquire<T>(true);
            Effects.AddGroup(effect);
            return effect;
        }
    }
}
