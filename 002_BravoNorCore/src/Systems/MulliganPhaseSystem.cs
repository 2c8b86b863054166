/*
 * At game start, this checks whether any player entity has a Mulligan component. If at least one
 * does, it queues the mulligan phase start and blocking effects together as one group, then queues
 * a separate shuffle group for each deck flagged to shuffle at start of game. When no player has a
 * mulligan, neither the phase nor these deck shuffles are added, so decks keep their order.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    /// <summary>
    /// If one player has a mulligan, add the Mulligan phase.
    /// Also, if the mulligan phase is added, also shuffle the decks.
    /// </summary>
    public class MulliganPhaseSystem : EffectSystem
    {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }
        [Inject]
        public EffectCollection EffectCollection { private get; set; }
        [Inject]
        public PlayerEntityFinder PlayerEntityFinder { private get; set; }
        [Inject]
        public EntityFinder EntityFinder { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<StartGameEffect>(ProcessEffect);
        }

        public void ProcessEffect(StartGameEffect effect)
        {
            // The list is built only to test its count; one player with a mulligan is enough to
            // start the phase for the game.
            bool hasPlayersWithMulligans = GetPlayersWithMulligan().Count > 0;
            if (hasPlayersWithMulligans)
            {
                MulliganPhaseStartEffect mulliganPhaseStartEffect =
                    InstanceManager.Acquire<MulliganPhaseStartEffect>(false);
                MulliganPhaseBlockingEffect mulliganPhaseBlockingEffect =
                    InstanceManager.Acquire<MulliganPhaseBlockingEffect>();
                // Start and blocking effects share one group. AddShuffleDeckEffects runs after
                // this call, so the shuffle groups are added after the mulligan phase group.
                EffectCollection.AddGroup(
                    mulliganPhaseStartEffect,
                    mulliganPhaseBlockingEffect);
                AddShuffleDeckEffects();
            }
        }

        private List<Entity> GetPlayersWithMulligan()
        {
            return PlayerEntityFinder.FindPlayerEntitiesWithComponent(typeof(Mulligan));
        }

        /// <summary>
        /// Adds a shuffle effect for each deck that is set to
        /// shuffle at the start of the game.
        /// </summary>
        public void AddShuffleDeckEffects()
        {
            // The query comes from InstanceManager and is handed back once the loop has finished
            // with the found entities.
            HasComponentQuery hasComponentQuery = HasComponentQuery.GetInstance<Deck>(InstanceManager);
            foreach (Entity entity in EntityFinder.FindEntities(hasComponentQuery))
            {
                // Decks whose ShuffleAtStartOfGame is false are skipped and get no shuffle effect.
                if (entity.GetComponent<Deck>().ShuffleAtStartOfGame)
                {
                   AddShuffleDeckEffect(entity);
                }
            }
            InstanceManager.Return(hasComponentQuery);
        }

        private void AddShuffleDeckEffect(Entity deckEntity)
        {
            ShuffleCardPoolEffect shuffleCardPoolEffect = InstanceManager.Acquire<ShuffleCardPoolEffect>();
            shuffleCardPoolEffect.TargetId = deckEntity.Id;
            // Each deck gets its own group instead of sharing one batch.
            EffectCollection.AddGroup(shuffleCardPoolEffect);
        }
    }
}
