/*
 * Tests core services outside any match. Game builds a new dependency injector over a card table
 * read from a JSON file, plus a stub hero service. That injector backs the deck validator, Elo
 * calculator, serializers, dynamic difficulty and player setup. The rank tier, inventory
 * translation and quest checks construct their classes directly, and no two tests share an
 * injector.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BravoNor.Core.Application;
using BravoNor.Core.Data;
using BravoNor.Core.DeckEditor;
using BravoNor.Core.Serialization;
using BravoNor.Core.Services;
using BravoNor.Core.Utilities;
using BravoNor.Engine;
using BravoNor.Engine.Components;
using BravoNor.Engine.Data;
using BravoNor.Engine.Utilities;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using Xunit;
using Validity = BravoNor.Core.DeckEditor.DeckEditorDeckValidator.DeckValidity;

namespace BravoNor.Tests
{
    public class CoreServicesTests
    {
        /// <summary>
        /// Answers every hero id with the same plant hero of colour 1 and lists one id, "hero", so
        /// the validator's hero checks run against a fixed hero.
        /// </summary>
        private class Heroes : HeroDataService
        {
            public HeroConfig GetHero(string heroId) => new HeroConfig { Guid = heroId, Faction = FactionType.Plant, Colors = (CardColor)1 };
            public List<string> GetAllHeroIds() => new List<string> { "hero" };
        }

        /// <summary>
        /// CallerFilePath makes the compiler pass this source file's path. The card JSON is
        /// therefore read from the Data/CoreServices folder next to the tests, whatever the working
        /// directory.
        /// </summary>
        private static IInjector Game([CallerFilePath] string source = "")
        {
            var cards = new CardDataMapper();
            var json = File.ReadAllText(Path.Combine(Path.GetDirectoryName(source), "Data", "CoreServices", "cards.json"));
            new CardDataLoaderAndMapper(new JsonWrapper(), cards).LoadAndMapAllCards(json);
            IInjector injector = new CrossContextInjectionBinder().injector;
            // The game's configured bindings get the mapped cards and RNG seed 7. The stub hero
            // service, CardGuidFinder and the serializers are added after them.
            GameBinder.AddConfiguredBindings(injector, new ExternalBindings { CardDataProvider = cards }, new SystemBindingConfig { RngSeed = 7 });
            injector.binder.Bind<HeroDataService>().To<Heroes>().ToSingleton();
            injector.binder.Bind<CardGuidFinder>().ToSingleton();
            SerializationBinder.BindSerializers(injector);
            return injector;
        }

        [Fact]
        public void DeckEditorValidatesAgainstCardsHeroAndInventory()
        {
            var validator = (DeckEditorDeckValidator)Game().Inject(new DeckEditorDeckValidator());
            // The player owns two of card 101 and one of 102.
            var inventory = new PlayerInventory { Cards = new Dictionary<int, int> { [101] = 2, [102] = 1 } };
            // Builds a deck from the given ids and validates it for "hero" with 2 as the size
            // argument. The cases below show this size is exact: one card is too few, three are
            // too many.
            Validity Check(params int[] ids)
            {
                var deck = new DeckData();
                deck.MainDeckCardIds.AddRange(ids);
                return validator.GetValidityOfDeck("hero", deck, 2, inventory);
            }
            Assert.Equal(Validity.Valid, Check(101, 101));
            Assert.Equal(Validity.DeckIsEmpty, Check());
            Assert.Equal(Validity.TooFewCards, Check(101));
            Assert.Equal(Validity.TooManyCards, Check(101, 101, 101));
            // Two of 102 against the one owned fails on ownership, even though the size is right.
            Assert.Equal(Validity.PlayerDoesntOwnCards, Check(102, 102));
            // wrong colour, wrong faction, a power, an ignored set
            Assert.All(new[] { 106, 103, 104, 105 }.Select(id => Check(101, id)), v => Assert.Equal(Validity.InvalidCardsForHero, v));
        }

        [Fact]
        public void EloMovesByExpectedScoreWithinBounds()
        {
            var elo = Game().binder.GetInstance<EloCalculator>();
            // With equal ratings the expected score is 0.5, so a win at factor 32 gives 1000 + 32
            // × 0.5 = 1016. At 1200 against 1000 the expected score is about 0.76, so a tie gives
            // about 1191.7, asserted as 1191. The last two cases expect 2106 held down to 2100 and
            // 84 held up to 100.
            Assert.Equal(1016, elo.CalculatePlayerElo(1000, 1000, 32, MatchResult.Win));
            Assert.Equal(1191, elo.CalculatePlayerElo(1200, 1000, 32, MatchResult.Tie));
            Assert.Equal(2100, elo.CalculatePlayerElo(2090, 2090, 32, MatchResult.Win));
            Assert.Equal(100, elo.CalculatePlayerElo(100, 100, 32, MatchResult.Loss));
        }

        [Fact]
        public void RankTiersAreLookedUpByRank()
        {
            // Tiers start at ranks 0, 5 and 10. Rank 7 falls in the tier from 5 (index 1), rank 4
            // falls in the first, and only rank 10 counts as the last tier. An empty tier list
            // throws on lookup.
            var tiers = new[] { 0, 5, 10 }.Select(r => new PvpTierConfig { achievedAtRank = r }).ToList();
            var ranks = new PvpRankConfig(tiers);
            Assert.Same(tiers[1], ranks.GetTierConfig(7));
            Assert.Equal(0, ranks.GetTierIndex(4));
            Assert.True(ranks.IsMaxTier(10));
            Assert.False(ranks.IsMaxTier(9));
            Assert.Throws<MissingPvpRankDataException>(() => new PvpRankConfig(new List<PvpTierConfig>()).GetTierConfig(1));
        }

        [Fact]
        public void InventoryDtoRoundTripsCardKeys()
        {
            var translator = new PlayerInventoryDtoTranslator();
            // The DTO keys cards by string and the inventory by int. The round trip keeps counts
            // and gems, and an empty inventory gives an empty card map.
            var inventory = translator.FromDto(new PlayerInventoryDto { Cards = new Dictionary<string, int> { ["101"] = 2 }, GemsEarned = 5 });
            Assert.Equal(2, inventory.Cards[101]);
            var dto = translator.ToDto(inventory);
            Assert.Equal(2, dto.Cards["101"]);
            Assert.Equal(5, dto.GemsEarned);
            Assert.Empty(translator.ToDto(new PlayerInventory()).Cards);
        }

        [Fact]
        public void QuestGoalsAndCombatCompletionByKind()
        {
            var quest = new QuestConfig();
            quest.QuestEvents.AddRange(new QuestEventConfig[]
            {
                new PlayCardsQuestEventConfig { Count = 3 }, new WinCriteriaQuestEventConfig { Wins = 2 },
                new NavigateToScreenQuestEventConfig(), new AutoBuildDeckQuestEventConfig { Count = 4 }, new SaveTeamQuestEventConfig { Count = 5 }
            });
            // The navigate event sets no count, yet its goal is 1. Only the first three kinds can
            // be completed in combat.
            Assert.Equal(new[] { 3, 2, 1, 4, 5 }, quest.QuestEvents.Select(q => q.GetGoal()));
            Assert.Equal(new[] { true, true, true, false, false }, quest.QuestEvents.Select(q => q.CouldBeCompletedInCombat()));
        }

        [Fact]
        public void EntitiesSerializeToJsonAndDeserializeBack()
        {
            var injector = Game();
            // A card entity made from guid 101 is serialized to a dictionary, written as JSON
            // text, read back and deserialized into a fresh entity. That entity must carry the
            // same guid, base attack 2, subtypes and tags.
            var card = injector.binder.GetInstance<CardEntityFactory>().CreateCardEntity(101);
            var json = new JsonWrapper();
            var text = json.Serialize(injector.binder.GetInstance<Serializer>().Serialize(card));
            var copy = injector.binder.GetInstance<EntityModel>().CreateEntity();
            injector.binder.GetInstance<Deserializer>().Deserialize(copy, (Dictionary<string, object>)json.Deserialize(text));
            Assert.Equal(101, copy.GetComponent<Card>().Guid);
            Assert.Equal(2, copy.GetComponent<Attack>().AttackValue.BaseValue);
            Assert.Equal(new[] { 3, 4 }, copy.GetComponent<Subtypes>().SubtypeList);
            Assert.Equal(new[] { "leafy" }, copy.GetComponent<Tags>().TagList);
        }

        [Fact]
        public void DynamicDifficultyReplacesCardsOfConfiguredPlayer()
        {
            var injector = Game();
            // Binds the PvE implementation and configures p1 for 2 replacements, using 105 for
            // plant decks.
            injector.binder.Bind<DynamicDifficultyService>().To<PveDynamicDifficultyService>().ToSingleton();
            injector.binder.GetInstance<DynamicDifficultyConfigMap>().SetConfigForPlayer("p1",
                new DynamicDifficultyConfig { NumCardsToReplace = 2, PlantReplacementGuid = 105, ZombieReplacementGuid = 103 });
            var data = new PlayerInitializationData { PlayerId = "p1", Faction = FactionType.Plant };
            data.DeckList.AddRange(new[] { 1, 2, 3, 4 });
            var other = new PlayerInitializationData { PlayerId = "p2" };
            other.DeckList.Add(1);
            injector.binder.GetInstance<DynamicDifficultyService>().ModifyPlayerData(data);
            injector.binder.GetInstance<DynamicDifficultyService>().ModifyPlayerData(other);
            // Of p1's four cards, the first two are still originals and the last two are the plant
            // replacement 105. p2 has no config and keeps its deck as it was.
            Assert.Equal(2, data.DeckList.Take(2).Intersect(new[] { 1, 2, 3, 4 }).Count());
            Assert.Equal(new[] { 105, 105 }, data.DeckList.Skip(2));
            Assert.Equal(new[] { 1 }, other.DeckList);
        }

        [Fact]
        public void DeckDataFinderReadsGuidsOfPlayersCards()
        {
            var injector = Game();
            var data = new PlayerInitializationData { PlayerId = "p1", Parameters = new PlayerParameters { Faction = FactionType.Plant } };
            data.DeckList.AddRange(new[] { 101, 102, 101 });
            data.SuperpowerCardList.Add(104);
            var player = injector.binder.GetInstance<PlayerInitializer>().InitializePlayer(data);
            var deck = injector.binder.GetInstance<DeckDataFinder>().FindDeck(player.EntityId);
            // Guid 101 appears twice and sorting makes order irrelevant. The superpower card comes
            // back as the override list.
            Assert.Equal(new[] { 101, 101, 102 }, deck.MainDeckCardIds.OrderBy(g => g));
            Assert.Equal(new[] { 104 }, deck.SuperpowerOverrideCardIds);
        }
    }
}
