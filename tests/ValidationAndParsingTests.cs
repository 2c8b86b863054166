/*
 * Exercises the catalogue parser, the pack builder and the card-limit provider from the
 * ValidationAndParsing library against JSON fixtures. The fixtures are read from
 * Data/ValidationAndParsing next to this source file. ReadData finds that folder from the path
 * that [CallerFilePath] supplies, so the result does not depend on the working directory. The
 * Prefixes map gives each platform name an identifier prefix, which Parse uses when it resolves
 * platform identifiers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using ValidationAndParsing;
using Xunit;

namespace BravoNor.Tests
{
    public class ValidationAndParsingTests
    {
        /// <summary>
        /// With these prefixes, "android." plus "gems_100" gives "android.gems_100", which resolves
        /// to the SKU, while the bare "gems_100" does not.
        /// </summary>
        private static readonly Dictionary<string, string> Prefixes = new Dictionary<string, string> { { "ios", "ios." }, { "android", "android." } };

        private static string ReadData(string name, [CallerFilePath] string source = "")
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(source), "Data", "ValidationAndParsing", name));
        }

        private static EditorCardDataProvider Cards()
        {
            string json = ReadData("cards.json");
            // The JSON is passed by ref, as the constructor requires.
            return new EditorCardDataProvider(ref json);
        }

        [Fact]
        public void CatalogueLooksUpSkusByIdAndPlatformId()
        {
            Catalog catalog = new JsonCatalogParser { Logger = new ChannelLogger() }.Parse(ReadData("catalog.json"), Prefixes);

            Sku cash = catalog.GetSku("gems_100");
            Assert.Equal("gems_small", cash.ProductId);
            Assert.Equal(99, cash.Cost);
            Assert.Same(cash, catalog.GetSkuFromPlatformIdentifier("store.gems100"));
            Assert.Same(cash, catalog.GetSkuFromPlatformIdentifier("android.gems_100"));
            // A plain SKU id is not accepted as a platform identifier.
            Assert.Null(catalog.GetSkuFromPlatformIdentifier("gems_100"));
            Assert.Equal("store.gems100", cash.GetSkuIdForPlatform("ios"));

            Sku starter = catalog.GetSkuFromPlatformIdentifier("starter_gems");
            Assert.Same(catalog.GetSku("starter_gems"), starter);
            Assert.Equal(1, starter.MaxAllowedPurchaseQuantity);
            Assert.Equal("standard", starter.FulfillmentItems.Single().PackId);
            // For starter_gems the iOS identifier is the plain id, with no "ios." prefix.
            Assert.Equal("starter_gems", starter.GetSkuIdForPlatform("ios"));
        }

        [Fact]
        public void CatalogueParserRejectsMalformedJson()
        {
            // The input is truncated JSON, and Parse returns null rather than a partial catalogue.
            Assert.Null(new JsonCatalogParser { Logger = new ChannelLogger() }.Parse("{ \"products\": [", Prefixes));
        }

        [Fact]
        public void PackLeavesOutCappedCardsAndOwnedHeroes()
        {
            PackDefinition definition = new PackDefinitionCatalog(ReadData("packs.json")).Lookup("standard");
            // Twenty seeds vary the Random that BuildPack draws with.
            for (int seed = 0; seed < 20; seed++)
            {
                // The inventory starts with 4 + 1 = 5 cards and 1 hero; these are the numbers
                // subtracted below.
                var inventory = new PlayerInventory
                {
                    Cards = new Dictionary<int, int> { { 101, 4 }, { 102, 1 } },
                    Heroes = new Dictionary<string, int> { { "HeroA", 1 } }
                };

                // BuildPack also adds what it draws to the inventory, which the sums below
                // measure.
                UnopenedBoosterPack pack = new PackFactory().BuildPack(Cards(), new Random(seed), definition, inventory);

                Assert.Equal("standard", pack.PackTypeId);
                Assert.Equal(2, pack.Contents.Count);
                // Card 101 is held at 4 and card 102 at 1, the limits that the card-list test
                // reads for them, and HeroA is already owned.
                Assert.DoesNotContain(pack.Contents, c => c.Id == "101" || c.Id == "102" || c.Id == "HeroA");
                Assert.True(pack.Contents.Count(c => c.IsHero) <= 1);
                // For example, a pack of one card and one hero raises the card sum to 6 and the
                // hero sum to 2, which gives 1 and 1.
                int cardsAdded = inventory.Cards.Values.Sum() - 5;
                int heroesAdded = inventory.Heroes.Values.Sum() - 1;
                Assert.Equal(pack.Contents.Count(c => !c.IsHero), cardsAdded);
                Assert.Equal(pack.Contents.Count(c => c.IsHero), heroesAdded);
            }
        }

        [Fact]
        public void CardLimitsComeFromTheCardList()
        {
            EditorCardDataProvider cards = Cards();

            Assert.Equal(1, cards.GetMaxForCard("102"));
            Assert.Equal(4, cards.GetMaxForCard("101"));
            // A card that is not in the list has no limit and reports int.MaxValue.
            Assert.Equal(int.MaxValue, cards.GetMaxForCard("999"));
            Assert.True(cards.IsPveAwardable("101"));
            Assert.False(cards.IsPveAwardable("201"));

            string otherList = "[]";
            // A provider built from an empty list keeps none of the earlier limits or awardable
            // flags.
            EditorCardDataProvider reloaded = new EditorCardDataProvider(ref otherList);
            Assert.Equal(int.MaxValue, reloaded.GetMaxForCard("102"));
            Assert.False(reloaded.IsPveAwardable("101"));
        }
    }
}
