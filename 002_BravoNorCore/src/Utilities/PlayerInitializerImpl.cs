/*
 * Turns a player's selection and config into initialization data through the factory, then passes
 * that data to PlayerInitializer and returns the resulting id data. When the factory yields null,
 * no player is initialized and null is returned.
 */
using BravoNor.Core.Data;
using BravoNor.Engine.Components;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
    public class PlayerInitializerImpl : IPlayerInitializer
    {
        private readonly PlayerInitializationDataFactory PlayerDataFactory;
        private readonly PlayerInitializer PlayerInitializer;

        [Construct]
        public PlayerInitializerImpl(PlayerInitializationDataFactory playerDataFactory, PlayerInitializer playerInitializer)
        {
            PlayerDataFactory = playerDataFactory;
            PlayerInitializer = playerInitializer;
        }

        public PlayerIdData InitializePlayer(PlayerSelectionData playerSelectionData, PlayerConfig playerConfig)
        {
            PlayerInitializationData playerInitializationData = PlayerDataFactory.CreatePlayerData(playerSelectionData, playerConfig);
            if (playerInitializationData == null)
            {
                return null;
            }

            return PlayerInitializer.InitializePlayer(playerInitializationData);
        }
    }
}
