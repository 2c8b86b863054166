/*
 * Queues a loss whenever damage leaves a player at zero health. On every DamageEffect it runs a
 * query that matches entities having a Player component and passing ZeroHealthQuery. It orders
 * those players so that one with a Zombies component comes before one without. It then hands the
 * first player to LossProccessor, which does nothing when the query found no one.
 */
using BravoNor.Core.Systems.Utilities;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Effects;
using BravoNor.Engine.Queries;

namespace BravoNor.Core.Systems
{
    public class LoseByHealthSystem : EffectSystem
    {
        /// <summary>
        /// Built once per system and reused for every damage effect.
        /// </summary>
        private readonly EntityQuery PlayerQuery = CreatePlayerHealthQuery();

        [Inject]
        public LossProccessor LossProccessor { private get; set; }

        public void RegisterEffectHandlers(EffectRouter router)
        {
            router.RegisterForEffect<DamageEffect>(ProcessEffect);
        }

        public void ProcessEffect(DamageEffect effect)
        {
            Entity losingPlayer = LossProccessor.FindLosingPlayer(
                PlayerQuery, CompareDeadPlayersByHealth);
            LossProccessor.ProcessPotentialLoss(losingPlayer);
        }

        /// <summary>
        /// Comparison for List.Sort. A negative result puts player1 first, so a player with Zombies
        /// lands at index 0 ahead of one without. Two players with Zombies compare as equal.
        /// </summary>
        private int CompareDeadPlayersByHealth(Entity player1, Entity player2)
        {
            bool player1HasZombies = player1.HasComponent<Zombies>();
            bool player2HasZombies = player2.HasComponent<Zombies>();

            if (player1HasZombies && player2HasZombies)
            {
                return 0;
            }
            
            return player1HasZombies ? -1 : 1;
        }

        private static EntityQuery CreatePlayerHealthQuery()
        {
            var playerHealthQuery = new CompositeAllQuery();
            playerHealthQuery.AddQuery(new HasComponentQuery(typeof(Player)));
            playerHealthQuery.AddQuery(new ZeroHealthQuery());
            return playerHealthQuery;
        }
    }
}
