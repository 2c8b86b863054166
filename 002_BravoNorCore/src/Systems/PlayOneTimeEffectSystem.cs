/*
 * Plays a Burst card as a one-time effect. When a PlayCardEffect targets a Burst, the selected
 * targets are first copied into a PrimaryTargets component on each of the card's on-play targeted
 * effect entities. The card then leaves its hand and enters the one-time effect zone, and a
 * PlayOneTimeEffectRecord lists card, hand and targets. Fighter plays of the same effect type are
 * handled by PlayFighterToLanesSystem.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Records;
using System.Collections.Generic;

namespace BravoNor.Core.Systems
{
    public class PlayOneTimeEffectSystem : EffectSystem
    {
        [Inject] public HandModifier HandModifier { private get; set; }
        [Inject] public EntityModel EntityModel { private get; set; }
        [Inject] public History History { private get; set; }
        [Inject] public OneTimeEffectZoneModifier OneTimeEffectZoneModifier { private get; set; }
        [Inject] public PlayableLocationEntityFinder PlayableLocationEntityFinder { private get; set; }
        [Inject] public EffectEntityUtils EffectEntityUtils { private get; set; }
        [Inject] public CardTypeUtils CardTypeUtils { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<PlayCardEffect>(ProcessEffect);
        }

        public void ProcessEffect(PlayCardEffect effect)
        {
            if (CardTypeUtils.IsType<Burst>(effect.TargetId))
            {
                // Targets are attached before the card moves, so the effect entities already carry
                // their targets once the card sits in the one-time effect zone.
                SetupTargetsComponents(effect);
                PlayOneTimeEffect(effect);
            }
        }

        private void PlayOneTimeEffect(PlayCardEffect playEffect)
        {
            Entity card = EntityModel.GetEntityById(playEffect.TargetId);
            // The hand id is read while the card is still in that hand, because RemoveCard follows
            // and the id is needed for the record.
            int handId = card.GetContainingHandId();
            Entity hand = EntityModel.GetEntityById(handId);
            HandModifier.RemoveCard(hand, card);

            Entity oneTimeEffectZone = PlayableLocationEntityFinder.FindOneTimeEffectZoneEntity();
            OneTimeEffectZoneModifier.AddCardToOneTimeEffectZone(card.Id, oneTimeEffectZone.Id);
            EmitPlayOneTimeEffectRecord(card.Id, hand.Id, playEffect.SelectedTargetIds);
        }


        /// <summary>
        /// A card without an EffectEntities component skips this step entirely. Effect entities
        /// that are not on-play targeted get no PrimaryTargets.
        /// </summary>
        private void SetupTargetsComponents(PlayCardEffect playEffect)
        {
            Entity entity = EntityModel.GetEntityById(playEffect.TargetId);
            EffectEntities effectEntities = entity.GetComponent<EffectEntities>();
            if (effectEntities != null)
            {
                foreach (int effectEntityId in effectEntities.EntityIds)
                {
                    if (EffectEntityUtils.IsOnPlayTargetedEffect(effectEntityId))
                    {
                        EntityModel.GetEntityById(effectEntityId)
                            .AddComponent<PrimaryTargets>()
                            .AddTargets(playEffect.SelectedTargetIds);
                    }
                }
            }
        }

        /// <summary>
        /// Adds the target ids into the record's own TargetIds list instead of storing the passed
        /// sequence.
        /// </summary>
        private void EmitPlayOneTimeEffectRecord(int cardId, int handId, IEnumerable<int> targets)
        {
            PlayOneTimeEffectRecord record = History.AddRecord<PlayOneTimeEffectRecord>();
            record.CardId = cardId;
            record.HandId = handId;
            record.TargetIds.AddRange(targets);
        }
    }
}
