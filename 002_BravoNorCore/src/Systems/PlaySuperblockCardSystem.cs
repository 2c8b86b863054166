/*
 * When a superblock card is played, removes its SuperBlockCard tag and records the play, storing
 * the card id and the id of the hand holding it.
 */
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class PlaySuperblockCardSystem : EffectSystem
    {
        [Inject]
        public EntityModel EntityModel { private get; set; }
        [Inject]
        public History History { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlaySuperblockCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(PlaySuperblockCardEffect effect)
        {
            Entity cardPlayedEntity = EntityModel.GetEntityById(effect.TargetId);
            cardPlayedEntity.RemoveComponent<SuperBlockCard>();
            PlaySuperblockRecord record = History.AddRecord<PlaySuperblockRecord>();
            record.CardId = effect.TargetId;
            // HandElement is read after SuperBlockCard is removed, so the card must still have a
            // hand element when this effect runs.
            record.HandId = cardPlayedEntity.GetComponent<HandElement>().HandEntityId;
        }
    }
}
