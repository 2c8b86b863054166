/*
 * Turns a ConcedeEffect into a ConcedeRecord in History and identifies the conceding player by the
 * effect's TargetId. No entity state is changed here.
 */
using BravoNor.Engine.Effects;
using BravoNor.Engine;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class ConcedeSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<ConcedeEffect>(ProcessEffect);
        }

        private void ProcessEffect(ConcedeEffect effect)
        {
            ConcedeRecord record = History.AddRecord<ConcedeRecord>();
            record.PlayerId = effect.TargetId;
        }
    }
}
