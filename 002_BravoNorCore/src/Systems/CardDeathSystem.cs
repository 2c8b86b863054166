/*
 * Runs a death check: it finds every card that should now leave play, queues discard effects for
 * them, and queues another death check to follow. A card counts as dead if it sits in the
 * one-time-effect zone, or if it is in a lane, lacks the Dead component, and either has zero
 * health or carries MarkedForDeath. Because each check that finds cards schedules a new one after
 * the current effect group, checks keep repeating until one finds no match.
 */
using System.Collections.Generic;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems {
    public class CardDeathSystem : EffectSystem {
        [Inject]
        public InstanceManager InstanceManager { private get; set; }

        [Inject]
        public EntityFinder Finder { private get; set; }

        [Inject]
        public CardInPlayDiscarder CardInPlayDiscarder { private get; set; }

        [Inject]
        public EffectCollection Effects { private get; set; }

        public void RegisterEffectHandlers (EffectRouter router) {
            router.RegisterForEffect<CheckDeathEffect>(ProcessEffect);
        }

        public void ProcessEffect (CheckDeathEffect effect) {
            List<Entity> deadCards = Finder.FindEntities(DeadCardQuery);

            // When nothing matches, no further check is queued, which ends the chain.
            if (deadCards.Count > 0) {
                DiscardCards(deadCards);
            }
        }

        private void DiscardCards(List<Entity> deadCards) {
            CardInPlayDiscarder.CreateAndQueueDiscardEffects(deadCards);
            CheckDeathEffect checkDeathEffect = InstanceManager.Acquire<CheckDeathEffect>(true);
            // Placed after the current group so the follow-up check runs after the queued discard
            // effects.
            Effects.AddAfterCurrentGroup(checkDeathEffect);
        }

        /// <summary>
        /// The query tree is built once per system instance and reused for every check.
        /// </summary>
        private readonly EntityQuery DeadCardQuery = CreateCardQuery();

        private static EntityQuery CreateCardQuery () {
            var deadCardInLaneQuery = CreateDeadCardInLaneQuery();
            var oneTimeEffectZoneQuery = CreateOneTimeEffectZoneQuery();

            var cardQuery = new CompositeAnyQuery();

            // Any-of: a card matching either branch is treated as dead.
            cardQuery.AddQuery(deadCardInLaneQuery);
            cardQuery.AddQuery(oneTimeEffectZoneQuery);

            return cardQuery;
        }

        private static EntityQuery CreateOneTimeEffectZoneQuery () {
            return new HasComponentQuery(typeof(OneTimeEffectZoneElement));
        }

        private static EntityQuery CreateDeadCardInLaneQuery () {
            EntityQuery deadCardQuery = CreateDeadCardQuery();

            var deadCardInLaneQuery = new CompositeAllQuery();

            deadCardInLaneQuery.AddQuery(deadCardQuery);
            deadCardInLaneQuery.AddQuery(new InLaneQuery());
            // Excluding cards that already have Dead stops the same card from being discarded
            // twice.
            deadCardInLaneQuery.AddQuery(new LacksComponentQuery(typeof(Dead)));

            return deadCardInLaneQuery;
        }

        private static EntityQuery CreateDeadCardQuery () {
            var deadCardQuery = new CompositeAnyQuery();

            deadCardQuery.AddQuery(new ZeroHealthQuery());
            deadCardQuery.AddQuery(new HasComponentQuery(typeof(MarkedForDeath)));

            return deadCardQuery;
        }
    }
}
