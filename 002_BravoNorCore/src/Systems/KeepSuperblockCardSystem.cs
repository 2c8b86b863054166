using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;

namespace BravoNor.Core.Systems
{
    public class KeepSuperblockCardSystem : EffectSystem
    {
        [Inject]
        public History History { private get; set; }
        [Inject]
        public EntityModel EntityModel { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<KeepSuperblockCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(KeepSuperblockCardEffect effect)
        {
            Entity cardEntity = EntityModel.GetEntityById(effect.DrawnCardId);
            RemoveFreeSunCostComponent(cardEntity);
            AddRecord(cardEntity);
        }

        /// <summary>
        /// Removes the FreeSunCost component so UI refreshes with the default
        /// card cost text
        /// </summary>
        private void RemoveFreeSunCostComponent(Entity cardEntity)
        {
            cardEntity.RemoveComponent<FreeSunCost>();
            cardEntity.RemoveComponent<SuperBlockCard>();
        }

        /// <summary>
        /// Tells the UI that the card placed into player hand used the default SunCost
        /// so UI can animate the sun decrementing
        /// </summary>
        private void AddRecord(Entity cardEntity)
        {
            KeepSuperblockRecord record = History.AddRecord<KeepSuperblockRecord>();
            record.CardId = cardEntity.Id;
            record.HandId = cardEntity.GetComponent<HandElement>().HandEntityId;
        }
    }
}
