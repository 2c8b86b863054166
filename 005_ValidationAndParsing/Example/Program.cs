/*
 * Command-line demo of the catalogue and pack code. It parses catalog.json with per-platform SKU
 * prefixes, prints SKUs and platform-id lookups, and loads cards.json into an
 * EditorCardDataProvider. If the starter_gems SKU exists, it then builds one pack from packs.json
 * and inventory.json. Finally it prints per-card limits. Each file is read with File.ReadAllText,
 * so a missing file throws instead of being reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BravoNor.Engine;
using BravoNor.Engine.Data;
using MiniJSON;

namespace ValidationAndParsing.Example
{
    // Reads a catalogue, pack definitions, a card list and an inventory from Data/ (or the directory given first),
    // looks up SKUs, builds one booster pack (random seed given second) and reports card limits.
    // Exits with 1 if the catalogue does not parse.
    public static class Program
    {
        public static int Main(string[] args)
        {
            string dataDir = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Data");
            // The seed defaults to 1, and a non-numeric second argument makes int.Parse throw.
            // With a fixed seed, System.Random repeats its sequence within one runtime, so the
            // same seed and data give the same pack.
            int seed = args.Length > 1 ? int.Parse(args[1]) : 1;

            // Maps each platform name to the prefix of its identifiers; the parser receives this
            // map along with the catalogue text.
            var prefixes = new Dictionary<string, string> { { "ios", "ios." }, { "android", "android." } };
            var parser = new JsonCatalogParser { Logger = new ChannelLogger() };
            // Null here means the catalogue did not parse, and the run ends with exit code 1.
            Catalog catalog = parser.Parse(Read(dataDir, "catalog.json"), prefixes);
            if (catalog == null)
            {
                Console.WriteLine("Catalogue " + Path.Combine(dataDir, "catalog.json") + " could not be read.");
                return 1;
            }
            Console.WriteLine("Catalogue: " + string.Join(", ", catalog.GetProducts().Select(p => p.Id + " (" + p.Type + ")")));
            PrintSku("SKU gems_100", catalog.GetSku("gems_100"));
            Sku gemsSku = catalog.GetSku("starter_gems");
            PrintSku("SKU starter_gems", gemsSku);
            // Each identifier is looked up exactly as written, and the result is printed as the
            // SKU id or none.
            foreach (string platformId in new[] { "com.example.gems100", "android.gems_100", "ios.gems_100", "starter_gems" })
            {
                Sku found = catalog.GetSkuFromPlatformIdentifier(platformId);
                Console.WriteLine("SKU by platform id " + platformId + ": " + (found == null ? "none" : found.Id));
            }

            string cardList = Read(dataDir, "cards.json");
            // The card list is passed by ref, so the provider may replace the local string.
            var cards = new EditorCardDataProvider(ref cardList);
            // Without starter_gems no pack is built, but the card limits are still printed.
            if (gemsSku != null)
            {
                PrintPack(dataDir, gemsSku, cards, seed);
            }

            Console.WriteLine("Card limits:");
            foreach (string cardId in new[] { "102", "101", "201", "999" })
            {
                int max = cards.GetMaxForCard(cardId);
                // A max equal to MaxGoldCard is printed as unlimited instead of as its number.
                Console.WriteLine("  card " + cardId + ": max " + (max == EditorCardDataProvider.MaxGoldCard ? "unlimited" : max.ToString())
                    + ", PvE awardable " + cards.IsPveAwardable(cardId));
            }
            return 0;
        }

        // Builds the pack that the SKU's fulfilment names, from the inventory in the data folder.
        private static void PrintPack(string dataDir, Sku gemsSku, EditorCardDataProvider cards, int seed)
        {
            var packs = new PackDefinitionCatalog(Read(dataDir, "packs.json"));
            PlayerInventory inventory = ReadInventory(Read(dataDir, "inventory.json"));
            // First throws if the SKU has no fulfilment item of type pack; only the first such
            // item is used.
            string packId = gemsSku.FulfillmentItems.First(item => item.FulfillmentType == "pack").PackId;
            PackDefinition definition = packs.Lookup(packId);
            if (definition == null)
            {
                Console.WriteLine("Pack definition " + packId + ": no such pack in packs.json");
                return;
            }

            Console.WriteLine("Pack definition " + packId + ": " + definition.Slots.Count + " slots");
            // The inventory is printed before and after BuildPack because it is passed into the
            // build, so any change made there shows in the second line.
            PrintInventory("Inventory before", inventory);
            UnopenedBoosterPack pack = new PackFactory().BuildPack(cards, new Random(seed), definition, inventory);
            Console.WriteLine("Pack " + pack.PackTypeId + " (seed " + seed + "): "
                + string.Join(", ", pack.Contents.Select(c => (c.IsHero ? "hero " : "card ") + c.Id)));
            PrintInventory("Inventory after", inventory);
        }

        private static string Read(string dataDir, string name)
        {
            return File.ReadAllText(Path.Combine(dataDir, name));
        }

        private static PlayerInventory ReadInventory(string json)
        {
            // The JSON needs top-level cards and heroes objects, and a missing key throws. Card
            // keys are parsed to int, while hero keys stay strings.
            var data = (Dictionary<string, object>) Json.Deserialize(json);
            return new PlayerInventory
            {
                Cards = ((Dictionary<string, object>) data["cards"]).ToDictionary(kv => int.Parse(kv.Key), kv => (int) kv.Value),
                Heroes = ((Dictionary<string, object>) data["heroes"]).ToDictionary(kv => kv.Key, kv => (int) kv.Value)
            };
        }

        private static void PrintSku(string title, Sku sku)
        {
            // A null SKU prints a not-found line instead of its details.
            if (sku == null)
            {
                Console.WriteLine(title + ": not in the catalogue");
                return;
            }
            // A null PackId adds nothing after the fulfilment type.
            Console.WriteLine(title + ": " + sku.Id + " of " + sku.ProductId + ", " + sku.Cost + " " + sku.Currency
                + ", max purchases " + sku.MaxAllowedPurchaseQuantity
                + ", gives [" + string.Join(", ", sku.FulfillmentItems.Select(i => i.Quantity + " " + i.FulfillmentType + (i.PackId == null ? "" : " " + i.PackId))) + "]"
                + ", ios id " + sku.GetSkuIdForPlatform("ios") + ", android id " + sku.GetSkuIdForPlatform("android"));
        }

        private static void PrintInventory(string title, PlayerInventory inventory)
        {
            // Both maps are sorted by key, so the before and after lines list entries in the same
            // order.
            Console.WriteLine(title + ": cards {" + string.Join(", ", inventory.Cards.OrderBy(kv => kv.Key).Select(kv => kv.Key + "x" + kv.Value))
                + "}, heroes {" + string.Join(", ", inventory.Heroes.OrderBy(kv => kv.Key).Select(kv => kv.Key + "x" + kv.Value)) + "}");
        }
    }
}
