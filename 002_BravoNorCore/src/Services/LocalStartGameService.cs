/*
 * Starts a game without any validation. It ignores the play, adds a new effect group holding a
 * pooled StartGameEffect, runs the effect processor and reports success.
 */
using BravoNor.Engine;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Effects;

namespace BravoNor.Core.Services
{
    public class LocalStartGameService : BaseService, StartGameService
    {
        [Inject]
        public InstanceManager Instances { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        [Inject]
        public EffectCollectionProcessor EffectCollectionProcessor { private get; set; }

        public override void Process(Play play)
        {
            Effects.AddGroup(Instances.Acquire<StartGameEffect>());
            EffectCollectionProcessor.ProcessEffects(Effects);
            DispatchSuccessDelegate();
        }
    }
}
