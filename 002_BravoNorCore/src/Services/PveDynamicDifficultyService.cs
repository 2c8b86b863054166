/*
 * PvE difficulty adjustment applied to a player's starting deck. The player's config is looked up
 * by string id, and a player with no config is left unchanged. Otherwise up to NumCardsToReplace
 * cards are removed at random, and then exactly NumCardsToReplace copies of the faction's
 * replacement card are appended.
 */
using BravoNor.Core.Utilities;

namespace BravoNor.Core.Services
{
	public class PveDynamicDifficultyService : DynamicDifficultyService
	{
		[Inject]
		public MtRandom Rng { private get; set; }

		[Inject]
		public DynamicDifficultyConfigMap DynamicDifficultyConfigMap { private get; set; }


		// This will mutate the playerData directly, rather than returning a copy.
		public void ModifyPlayerData(PlayerInitializationData playerData)
		{
			var difficultyConfig = DynamicDifficultyConfigMap.GetConfigForPlayer(playerData.PlayerId);

			if(difficultyConfig == null)
				return;

			RemoveRandomCards(playerData, difficultyConfig);
			AddReplacementCardsToDeck(playerData, difficultyConfig);
		}

		void RemoveRandomCards(PlayerInitializationData playerData, DynamicDifficultyConfig difficultyConfig)
		{
			// Removal stops early on an empty deck, while adding does not. With 3 cards and
			// NumCardsToReplace 5, all 3 are removed and 5 added, so the deck grows to 5; with 30
			// and 4, it ends at 30.
			for (var i = 0; i < difficultyConfig.NumCardsToReplace && playerData.DeckList.Count > 0; ++i)
			{
				// The index is drawn over the current count, which shrinks after each removal.
				var removeIndex = Rng.Next(playerData.DeckList.Count);

				playerData.DeckList.RemoveAt(removeIndex);
			}
		}

		void AddReplacementCardsToDeck(PlayerInitializationData playerData, DynamicDifficultyConfig difficultyConfig)
		{
			var replacementGuid = DetermineCardGuidForReplace(playerData.Faction, difficultyConfig);

			for (var i = 0; i < difficultyConfig.NumCardsToReplace; ++i)
			{
				playerData.DeckList.Add(replacementGuid);
			}
		}

		int DetermineCardGuidForReplace(Engine.FactionType faction, DynamicDifficultyConfig difficultyConfig)
		{
			// Any faction other than Plant gets the zombie replacement card.
			if (faction == Engine.FactionType.Plant)
				return difficultyConfig.PlantReplacementGuid;
			return difficultyConfig.ZombieReplacementGuid;
		}
	}
}
