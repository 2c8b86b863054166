/*
 * Logs the start of a redirected ability to history: the record stores the effect entity, source
 * card and ability group ids, and the runtime type of the effect entity's Redirector-assignable
 * component when it has one.
 */
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using BravoNor.Engine.Components;

namespace BravoNor.Core.Systems
{
    public class RedirectAbilityStartSystem : EffectSystem
    {
        [Inject] public History History { private get; set; }
        [Inject] public EntityModel Entities { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<RedirectAbilityStartEffect>(ProcessEffect);
        }

        public void ProcessEffect(RedirectAbilityStartEffect effect)
        {
            RedirectAbilityStartRecord record = History.AddRecord<RedirectAbilityStartRecord>();
            record.SetValue(RecordKey.EFFECT_REDIRECT_ENTITY_ID, effect.EffectEntityId);
            record.SetValue(RecordKey.CARD_SOURCE_ID, effect.SourceId);
            record.SetValue(RecordKey.ABILITY_GROUP_ID, effect.AbilityGroupId);
            Redirector redirector = Entities.GetEntityById(effect.EffectEntityId).
                                             GetAssignableComponent<Redirector>();
            // Without such a component the record is kept but has no REDIRECTOR_TYPE entry.
            if (redirector != null)
            {
                // GetType stores the concrete type of the component, which may be a subtype rather
                // than Redirector itself.
                record.SetValue(RecordKey.REDIRECTOR_TYPE, redirector.GetType());
            }
        }
    }
}
