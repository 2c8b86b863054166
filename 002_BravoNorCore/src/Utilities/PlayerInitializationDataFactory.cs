/*
 * Builds PlayerInitializationData from deck and hero data. The selection overload prefers the
 * player's chosen deck and hero, falls back to the PlayerConfig ids when a choice is empty, and
 * then lets DynamicDifficultyService adjust the result. The config-only overload uses the config
 * ids directly and skips that adjustment. Both overloads funnel into a private builder that
 * returns null when either the deck or the hero lookup yields null.
 */
using BravoNor.Core.Data;
using BravoNor.Core.Services;
using BravoNor.Core.Systems.Utilities;
using BravoNor.Engine.Dtos;
using BravoNor.Engine.Utilities;

namespace BravoNor.Core.Utilities
{
    public class PlayerInitializationDataFactory
    {
        [Inject]
        public DeckDataService DeckDataService { private get; set; }

        [Inject]
        public HeroDataService HeroDataService { private get; set; }

        [Inject]
        public PlayerDataService PlayerDataService { private get; set; }

        [Inject]
        public DynamicDifficultyService DynamicDifficultyService { private get; set; }

        public virtual PlayerInitializationData CreatePlayerData(PlayerSelectionData selectionData, PlayerConfig config)
        {
            var deck = GetDeck(selectionData, config);
            var hero = GetHero(selectionData, config);
            var data = CreatePlayerData(config.Parameters, deck, hero, selectionData.PlayerId, selectionData.CanMulligan);
            DynamicDifficultyService.ModifyPlayerData(data);

            return data;
        }

        private DeckData GetDeck(PlayerSelectionData selectionData, PlayerConfig config)
        {
            // A null or empty DeckId selects the config's default deck through DeckDataService.
            // Otherwise the player's own deck is read through PlayerDataService by player id and
            // deck id.
            return string.IsNullOrEmpty(selectionData.DeckId) ? 
                DeckDataService.GetDeck(config.DeckId) : 
                PlayerDataService.GetDeckData(selectionData.PlayerId, selectionData.DeckId);
        }

        private HeroConfig GetHero(PlayerSelectionData selectionData, PlayerConfig config)
        {
            // The hero uses the same fallback, but both sources resolve through HeroDataService.
            var heroId = string.IsNullOrEmpty(selectionData.HeroId) ? config.HeroId : selectionData.HeroId;
            return HeroDataService.GetHero(heroId);
        }

        public virtual PlayerInitializationData CreatePlayerData(PlayerConfig config)
        {
            var deck = DeckDataService.GetDeck(config.DeckId);
            var hero = HeroDataService.GetHero(config.HeroId);

            // No player id is set and canMulligan defaults to true, so the config's mulligan
            // setting is kept unchanged.
            return CreatePlayerData(config.Parameters, deck, hero);
        }

        private PlayerInitializationData CreatePlayerData(PlayerParameters parameters, DeckData deck, HeroConfig hero, string playerId = null, bool canMulligan = true)
        {
            if (deck == null || hero == null)
            {
                return null;
            }
            var data = new PlayerInitializationData();

            data.DeckList.AddRange(deck.MainDeckCardIds);
            AddPrimarySuperpowers(hero, deck, data);

            data.Parameters = parameters;
            data.PlayerId = playerId;
            data.HeroId = hero.Guid;
            data.HeroAssetId = hero.AssetId;
            // Mulligan stays on only if both the parameters and the selection allow it: true &=
            // false gives false, and a parameter value of false is never switched on here.
            data.Parameters.MulliganAtStartOfGame &= canMulligan;
            data.Faction = parameters.Faction;

            return data;
        }

        private void AddPrimarySuperpowers(HeroConfig hero, DeckData deckData, PlayerInitializationData data)
        {
            // A non-empty override list on the deck replaces the hero's superpowers entirely
            // rather than adding to them.
            data.SuperpowerCardList.AddRange(deckData.SuperpowerOverrideCardIds.Count > 0 ? deckData.SuperpowerOverrideCardIds : hero.SuperpowerCardIds);
        }
    }
}
