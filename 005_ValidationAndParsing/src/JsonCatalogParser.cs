/*
 * Builds an in-memory purchase catalog from JSON: products hold SKUs, and SKUs hold fulfillment
 * items. Parse walks "products", ParseSkusForProduct creates each SKU and registers it by id, and
 * the platform-identifier step indexes it a second time. A non-cash SKU is indexed under its own
 * id. A cash SKU is indexed under one identifier per configured platform, taken from its "ids"
 * object or formed as prefix plus SKU id. The returned Catalog answers both lookups with null on a
 * miss. Logger must be injected before Parse runs, since the null-data and duplicate-identifier
 * paths use it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MiniJSON;
using BravoNor.Engine;
using StrangeIoC.scripts.strange.extensions.injector.api;

namespace ValidationAndParsing {
    /// <summary>
    /// Read-only view of a parsed catalog. The implementation below returns null for unknown SKU
    /// ids and platform identifiers.
    /// </summary>
    public interface Catalog {
        Sku GetSkuFromPlatformIdentifier(string platformIdentifier);

        Sku GetSku(string skuId);

        IList<Product> GetProducts();
    }

    public class Product {
        public string Id;
        public string Type;
        public List<Sku> Skus;
    }

    public class Sku {
        public string Id;
        public string ProductId;
        public string Currency;
        public int Cost;
        public IList<FulfillmentItem> FulfillmentItems = new List<FulfillmentItem>();
        /// <summary>
        /// Parse copies the product's "maxPurchasesPerUser" here, or leaves -1 when the product has
        /// none.
        /// </summary>
        public int MaxAllowedPurchaseQuantity = -1;
        /// <summary>
        /// Only cash SKUs get this map, keyed by platform key. For other SKUs it stays null.
        /// </summary>
        public Dictionary<string, string> PlatformIdentifiers;

        /// <summary>
        /// Non-cash SKUs answer with their own Id. A cash SKU answers with its mapped identifier.
        /// On a missed key, TryGetValue sets the out value to null, so the result is null. With no
        /// map, TryGetValue is not called and the initial empty string is returned.
        /// </summary>
        public string GetSkuIdForPlatform(string purchasingPlatform) {
            if (Currency != "cash") {
                return Id;
            }

            string skuId = "";
            PlatformIdentifiers?.TryGetValue(purchasingPlatform, out skuId);

            return skuId;
        }
    }

    public class FulfillmentItem {
        public string FulfillmentType;
        public int Quantity;
        public string PackId;
    }

    public class JsonCatalogParser {
        private class CatalogImpl : Catalog {
            public IList<Product> Products;
            public IDictionary<string, Sku> AllSkus;
            public IDictionary<string, Sku> AllSkusByPlatformIdentifier;
            /// <summary>
            /// The keys decide which platforms every cash SKU receives an identifier for. The
            /// values are the fallback prefixes.
            /// </summary>
            public IDictionary<string, string> PlatformDefaultPrefixes;

            public Sku GetSkuFromPlatformIdentifier(string platformIdentifier) {
                Sku sku;
                AllSkusByPlatformIdentifier.TryGetValue(platformIdentifier, out sku);

                return sku;
            }

            public Sku GetSku(string skuId) {
                Sku sku;
                AllSkus.TryGetValue(skuId, out sku);

                return sku;
            }

            public IList<Product> GetProducts() {
                return Products;
            }
        }

        [Inject]
        public ChannelLogger Logger { private get; set; }

        /// <summary>
        /// Returns null after logging when the text is not a JSON object. Missing "products",
        /// "skus" or "fulfillment" keys, bad casts, or duplicate SKU ids throw out of this method
        /// instead.
        /// </summary>
        public virtual Catalog Parse(string json, IDictionary<string, string> platformDefaultPrefixes) {
            Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;

            CatalogImpl catalog = new CatalogImpl {
                Products = new List<Product>(),
                AllSkus = new Dictionary<string, Sku>(),
                AllSkusByPlatformIdentifier = new Dictionary<string, Sku>(),
                PlatformDefaultPrefixes = platformDefaultPrefixes
            };

            if (data == null) {
                Logger.LogError("CATALOG", "Nothing in catalog, or could not parse json");
                return null;
            }

            foreach (Dictionary<string, object> parsedProduct in data["products"] as List<object>) {
                List<Sku> productsSkus = new List<Sku>();

                Product product = new Product {
                    Id = (string) parsedProduct["id"],
                    Type = (string) parsedProduct["type"],
                    Skus = productsSkus
                };

                // -1 is kept when the product has no limit, and every SKU of the product receives
                // the same value.
                int maxProductPurchasesPerUser = -1;

                if (parsedProduct.ContainsKey("maxPurchasesPerUser")) {
                    maxProductPurchasesPerUser = (int) parsedProduct["maxPurchasesPerUser"];
                }

                ParseSkusForProduct(parsedProduct["skus"] as List<object>, productsSkus, product.Id, catalog, maxProductPurchasesPerUser);

                catalog.Products.Add(product);
            }

            return catalog;
        }

        /// <summary>
        /// AllSkus.Add throws ArgumentException for a SKU id already used anywhere in the catalog,
        /// even under another product.
        /// </summary>
        private void ParseSkusForProduct(IEnumerable<object> parsedSkus, ICollection<Sku> productsSkus, string productId, CatalogImpl catalog, int maxProductPurchasesPerUser) {
            foreach (Dictionary<string, object> parsedSku in parsedSkus) {
                Sku sku = new Sku {
                    Id = (string) parsedSku["id"],
                    ProductId = productId,
                    Currency = (string) parsedSku["currency"],
                    Cost = (int) parsedSku["cost"],
                    FulfillmentItems = ParseFulfillmentItems(parsedSku),
                    MaxAllowedPurchaseQuantity = maxProductPurchasesPerUser
                };

                AddPlatformIdentifiersForSku(sku, parsedSku, catalog);

                productsSkus.Add(sku);

                catalog.AllSkus.Add(sku.Id, sku);
            }
        }

        /// <summary>
        /// The non-cash Add is outside any try, so two non-cash SKUs sharing an id throw here
        /// before reaching AllSkus.
        /// </summary>
        private void AddPlatformIdentifiersForSku(Sku sku, IDictionary<string, object> parsedSku, CatalogImpl catalog) {

            // if not a cash sku, add root level

            if (sku.Currency != "cash") {
                catalog.AllSkusByPlatformIdentifier.Add(sku.Id, sku);
                return;
            }

            // if it IS a cash sku, then we need to have a PlatformIdentifiers dictionary

            AddPlatformIdentifiersForCashSku(sku, parsedSku, catalog);
        }

        /// <summary>
        /// Example: with prefixes {"A": "pa_"}, SKU "gem1" with no "ids" gets "pa_gem1" for A, and
        /// with "ids": {"A": "X9"} it gets "X9". An identifier already in the index is logged and
        /// skipped, so the first SKU keeps it, but it is still stored in this SKU's own map.
        /// </summary>
        private void AddPlatformIdentifiersForCashSku(Sku sku, IDictionary<string, object> parsedSku, CatalogImpl catalog) {
            Dictionary<string, string> platformIdentifiers = new Dictionary<string, string>(catalog.PlatformDefaultPrefixes.Count);
            
            // A missing "ids" key leaves the value null, so data is null and every platform falls
            // back to its prefix.
            parsedSku.TryGetValue("ids", out object parsedPlatformIdentifiers);
            // A hard cast, so an "ids" value that is present but not an object throws
            // InvalidCastException.
            var data = (Dictionary<string, object>) parsedPlatformIdentifiers;

            foreach (var platformPrefix in catalog.PlatformDefaultPrefixes) {
                object platformSkuId = null;

                data?.TryGetValue(platformPrefix.Key, out platformSkuId);

                // Casting a null object to string gives null, which selects the prefix fallback.
                string platformIdentifier = (string) platformSkuId ?? (platformPrefix.Value + sku.Id);

                platformIdentifiers.Add(platformPrefix.Key, platformIdentifier);

                try {
                    catalog.AllSkusByPlatformIdentifier.Add(platformIdentifier, sku);
                }
                catch (Exception e) {
                    Logger.LogError("CATALOG", "Threw exception when adding platform identifier for platformIdentifier " + platformIdentifier + " and cash sku " + sku.Id + ": " + e.Message);
                }
            }

            sku.PlatformIdentifiers = platformIdentifiers;
        }

        /// <summary>
        /// Only "gems", "gemsearned" and "pack" are accepted, and only "pack" reads "packId". Any
        /// other type throws InvalidDataException, which aborts the whole Parse.
        /// </summary>
        private IList<FulfillmentItem> ParseFulfillmentItems(IDictionary<string, object> parsedSku) {
            List<FulfillmentItem> fulfillmentItems = new List<FulfillmentItem>();
            
            foreach (Dictionary<string, object> parsedItem in parsedSku["fulfillment"] as IList<object>) {
                string fulfillmentType = (string) parsedItem["type"];
                
                switch (fulfillmentType) {
                    case "gems":
                        fulfillmentItems.Add(new FulfillmentItem {FulfillmentType = "gems", Quantity = (int) parsedItem["quantity"]});
                        break;
                    case "gemsearned":
                        fulfillmentItems.Add(new FulfillmentItem {FulfillmentType = "gemsearned", Quantity = (int) parsedItem["quantity"]});
                        break;
                    case "pack":
                        FulfillmentItem item = new FulfillmentItem {FulfillmentType = "pack", Quantity = (int) parsedItem["quantity"]};
                        item.PackId = (string) parsedItem["packId"];
                        fulfillmentItems.Add(item);
                        break;
                    default:
                        throw new InvalidDataException("Unknown fulfillment type: " + parsedItem["type"] + " for sku: " + parsedSku["id"]);
                }
            }
            return fulfillmentItems;
        }
    }
}
