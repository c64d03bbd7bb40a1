/*
 * Keeps the store's two coin products by name and fetches their prices. RequestPrices sends each
 * product's paycode to AppStore.QueryPrices. The answer replaces GlobalVariable.productList with
 * one "paycode|price" string per entry, and then the refresh_price event is raised.
 */
using System.Collections.Generic;

/// <summary>
/// 商店的金币商品
/// </summary>
public class ProductConfig
{
    public static Dictionary<ProductName, IABProduct> Products = new Dictionary<ProductName, IABProduct>
    {
        { ProductName.Gold100, new IABProduct(ProductName.Gold100, "gold_100", 100) },
        { ProductName.Gold550, new IABProduct(ProductName.Gold550, "gold_550", 550) }
    };

    /// <summary>
    /// 启动时向商店查询价格，存成 "paycode|price" 并通知刷新
    /// </summary>
    public static void RequestPrices()
    {
        List<string> paycodes = new List<string>();
        foreach (IABProduct product in Products.Values)
        {
            paycodes.Add(product.IABPaycode);
        }
        AppStore.QueryPrices(paycodes, delegate (Dictionary<string, string> prices)
        {
            // Clearing first makes a repeated request replace the list rather than add to it.
            GlobalVariable.productList.Clear();
            foreach (KeyValuePair<string, string> price in prices)
            {
                GlobalVariable.productList.Add(price.Key + "|" + price.Value);
            }
            GameEventHelper.dispatcher.dispatchEvent(new GameEvent("refresh_price", null), null);
        });
    }
}
