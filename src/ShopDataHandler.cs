/*
 * Loads shop products from "shop.json" into shopProductConfigs, keyed by product id. On user-data
 * load it builds a ShopProductData per product: first from saved entries under "data", then fresh
 * from config for any product without a saved entry. cacheUserData writes all product data back
 * into that list. Type lookups scan the dictionaries, and listing methods filter on Visible and
 * sort by Order. GetConfigData(type, lackCount) picks the first pack in Order whose reward covers
 * a shortfall.
 */
using GameLib;
using System.Collections.Generic;
using UnityEngine;

sealed class ShopDataHandler : DataHandler<ShopDataHandler>
{
    private Dictionary<int, ShopProductConfig> shopProductConfigs;
    public Dictionary<int, ShopProductData> shopProductDatas;

    public const string WebSocketModuleShopProduct = "Shop";
    public const string WebSocketActionBuyProduct = "buyProduct";

    /// <summary>
    /// True once the removeAds product's currentCount is positive; false when no product has that
    /// type.
    /// </summary>
    public bool adsRemoved
    {
        get
        {
            var shopProduct = GetShopProductData(ShopProductType.removeAds);
            if (shopProduct == null)
            {
                return false;
            }
            return shopProduct.currentCount > 0;
        }
    }

    ~ShopDataHandler()
    {
    }

    protected override void OnInit()
    {
        // Table name and config file for the shop; both dictionaries start empty here.
        _configRelativeURL = "shop.json";
        _tableName = "shop";
        shopProductConfigs = new Dictionary<int, ShopProductConfig>();
        shopProductDatas = new Dictionary<int, ShopProductData>();
    }

    protected override void OnLoadConfig(TextAsset textAsset)
    {
        base.OnLoadConfig(textAsset);

        // Clearing first lets the config be reloaded without Add failing on ids already present.
        shopProductConfigs.Clear();

        var shopConfigDictionary = _config.dictionaryValue("config");
        foreach (var keyValuePair in shopConfigDictionary)
        {
            var shopProductConfig = new ShopProductConfig();
            shopProductConfig.ReloadConfig(keyValuePair.Value.toDictionary());
            // Dictionary.Add throws if two entries in the file share a ProductId.
            shopProductConfigs.Add(shopProductConfig.ProductId, shopProductConfig);
        }
    }

    protected override void OnLoadUserData()
    {
        base.OnLoadUserData();

        // Saved entries are linked to their configs through the shopProductConfigs argument.
        var userShopDatas = _userData.listValue("data");
        if (userShopDatas != null)
        {
            foreach (var userShopData in userShopDatas)
            {
                var shopData = new ShopProductData();
                shopData.reloadDataByData(userShopData.toDictionary(), shopProductConfigs);
                // Indexer assignment, so a later saved entry with the same productId replaces an
                // earlier one.
                shopProductDatas[shopData.productId] = shopData;
            }
        }

        // Any configured product without a saved entry gets default data built from its config, so
        // every configured product ends with a data entry.
        foreach (var shopProductConfig in shopProductConfigs)
        {
            ShopProductData shopData = null;
            if (!shopProductDatas.TryGetValue(shopProductConfig.Key, out shopData))
            {
                shopData = new ShopProductData();
                shopData.reloadDataByConfig(shopProductConfig.Value);
                shopProductDatas[shopData.productId] = shopData;
            }
        }

        // Writes the merged set back into _userData so stored data includes newly added products.
        cacheUserData();
    }

    public override void SaveCacheData()
    {
        foreach (var keyValue in shopProductDatas)
        {
            keyValue.Value.toDictionary();
        }

        base.SaveCacheData();
    }

    /// <summary>
    /// Replaces "data" with a fresh list holding one dictionary per product, in dictionary
    /// enumeration order.
    /// </summary>
    public void cacheUserData()
    {
        var cacheDatas = new List<object>();
        foreach (var keyValuePair in shopProductDatas)
        {
            cacheDatas.Add(keyValuePair.Value.toDictionary());
        }
        _userData["data"] = cacheDatas;
    }

    #region public

    /// <summary>
    /// Returns the first product enumerated whose config Type matches, or null.
    /// </summary>
    public ShopProductData GetShopProductData(string type)
    {
        foreach (var keyValuePair in shopProductDatas)
        {
            var shopProductData = keyValuePair.Value;
            if (shopProductData.config.Type == type)
            {
                return shopProductData;
            }
        }
        return null;
    }

    public ShopProductConfig GetShopProductConfig(string type)
    {
        foreach (var keyValuePair in shopProductConfigs)
        {
            if (keyValuePair.Value.Type == type)
            {
                return keyValuePair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Visible configs of the given type, sorted ascending by Order.
    /// </summary>
    public List<ShopProductConfig> GetShopProducts(string type)
    {
        var configs = new List<ShopProductConfig>();
        foreach (var keyValuePair in shopProductConfigs)
        {
            if (keyValuePair.Value.Visible && keyValuePair.Value.Type == type)
            {
                configs.Add(keyValuePair.Value);
            }
        }

        configs.Sort((x, y) =>
        {
            return x.Order.CompareTo(y.Order);
        });

        return configs;
    }

    /// <summary>
    /// Visible configs for which ProductIdentifier.isNull() is false; the result is not sorted.
    /// </summary>
    public List<ShopProductConfig> GetAllIAPProducts()
    {
        var configs = new List<ShopProductConfig>();
        foreach (var keyValuePair in shopProductConfigs)
        {
            if (keyValuePair.Value.Visible && !keyValuePair.Value.ProductIdentifier.isNull())
            {
                configs.Add(keyValuePair.Value);
            }
        }
        return configs;
    }

    /// <summary>
    /// Built from the raw "config" JSON rather than the parsed configs, so hidden entries are
    /// included too; keeps entries with a non-empty productIdentifier, sorted by their "order"
    /// value.
    /// </summary>
    public List<Dictionary<string, object>> IAPProductConfigs
    {
        get
        {
            var shopConfigDictionary = _config.dictionaryValue("config");
            var iapProductConfigs = new List<Dictionary<string, object>>();
            foreach (var keyValuePair in shopConfigDictionary)
            {
                var config = keyValuePair.Value.toDictionary();
                var iapId = config.stringValue("productIdentifier");
                if (!string.IsNullOrEmpty(iapId))
                {
                    iapProductConfigs.Add(config);
                }
            }

            iapProductConfigs.Sort((x, y) =>
            {
                return x.intValue("order").CompareTo(y.intValue("order"));
            });

            return iapProductConfigs;
        }
    }

    public ShopProductConfig GetConfigData(int productId)
    {
        return shopProductConfigs.objectValue(productId, (ShopProductConfig)null);
    }

    /// <summary>
    /// Picks a pack of the given type for a shortfall: the first visible config in Order whose
    /// first reward Count exceeds lackCount, else the last one, or null when none match. With
    /// reward counts 100, 500 and 1200, a lack of 300 gives the 500 pack and a lack of 5000 gives
    /// the 1200 pack.
    /// </summary>
    public ShopProductConfig GetConfigData(string type, long lackCount)
    {
        // This local list hides the field of the same name, which the loop reaches through this.
        var shopProductConfigs = new List<ShopProductConfig>();
        foreach (var productData in this.shopProductConfigs)
        {
            var tempShopProductConfig = productData.Value;
            if (tempShopProductConfig.Visible && type.Equals(productData.Value.Type))
            {
                shopProductConfigs.Add(tempShopProductConfig);
            }
        }

        shopProductConfigs.Sort((x, y) =>
        {
            return x.Order.CompareTo(y.Order);
        });

        ShopProductConfig shopProductConfig = null;

        for (int i = 0; i < shopProductConfigs.Count; i++)
        {
            var rewardItem = ConfigHandler<RewardDataHandler>.Instance.getFirstReward(shopProductConfigs[i].RewardId);

            // Strictly greater, so a reward exactly equal to lackCount is passed over.
            if (rewardItem.Count > lackCount)
            {
                shopProductConfig = ListConvert.objectValue(shopProductConfigs, i);
                break;
            }

            // Keeps the latest candidate, so running out of configs leaves the largest-Order pack.
            shopProductConfig = ListConvert.objectValue(shopProductConfigs, i);
        }

        return shopProductConfig;
    }
    #endregion
}
