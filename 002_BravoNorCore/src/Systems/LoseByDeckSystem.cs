/*
 * Decides the loss that a DeathByDeckEffect signals. The player query matches players with a deck
 * association, the DiesWhenDrawingOnEmpyDeck component and an empty deck. LossProccessor picks the
 * losing player among the matches with the comparer below and then processes the possible loss.
 * The query is built once per system instance and reused.
 */
using BravoNor.Engine;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;
using BravoNor.Engine.Components;
using BravoNor.Core.Systems.Utilities;

namespace BravoNor.Core.Systems
{
    public class LoseByDeckSystem : EffectSystem
    {
        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DeathByDeckEffect>(this.ProcessEffect);
        }

        /// <summary>
        /// The query is built once when the system is created, since its parts do not change
        /// between effects.
        /// </summary>
        private readonly EntityQuery PlayerQuery = CreatePlayerDeckQuery();

        public void ProcessEffect(DeathByDeckEffect effect)
        {
            //We pass in a comparer here to determine which player should lose in the case of multiple players with
            // no cards in their deck being able to perform a draw action.
            Entity losingPlayer = LossProccessor.FindLosingPlayer(PlayerQuery, CompareDeadPlayersByDeck);

            LossProccessor.ProcessPotentialLoss(losingPlayer);
        }

        /// <summary>
        /// The result depends only on the Plants component. Two Plants players compare as 0. A
        /// player1 without Plants gives 1 even if player2 also lacks Plants. A Plants player1
        /// against a non-Plants player2 gives -1.
        /// </summary>
        private int CompareDeadPlayersByDeck(Entity player1, Entity player2)
        {
            bool player1IsPlantPlayer = player1.HasComponent<Plants>();
            bool player2IsPlantPlayer = player2.HasComponent<Plants>();

            if(player1IsPlantPlayer && player2IsPlantPlayer)
            {
                return 0;
            }
            else if(!player1IsPlantPlayer)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        private static EntityQuery CreatePlayerDeckQuery()
        {
            var query = new CompositeAllQuery();
            query.AddQuery(new HasComponentQuery(typeof(BravoNor.Engine.Components.Player)));
            query.AddQuery(new HasComponentQuery(typeof(DeckAssociation)));
            // The component name is used exactly as the type is declared.
            query.AddQuery(new HasComponentQuery(typeof(DiesWhenDrawingOnEmpyDeck)));
            query.AddQuery(new PlayerWithEmptyDeckQuery());
            return query;
        }
    }

}
