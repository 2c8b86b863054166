/*
 * Handles the start-game effect by adding a StartGameRecord to History; it changes no game state.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems {
    public class StartGameSystem : EffectSystem {

        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router) {
            router.RegisterForEffect<StartGameEffect> (ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect) {
            History.AddRecord<StartGameRecord>();
        }
    }
}
