/*
 * Parses the product table on first use and stores a CashShopInfo under each product id, built
 * from that entry's "name".
 */
using System.Collections.Generic;
using UnityEngine;

// Cash shop products, from Resources/Shop.json: product id -> { name }.
public class ShopInfoManager
{
	static ShopInfoManager s_instance = null;

	public static ShopInfoManager Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new ShopInfoManager();
			}
			return s_instance;
		}
	}

	private Dictionary<string, CashShopInfo> m_cashShopInfos = new Dictionary<string, CashShopInfo>();

	public ShopInfoManager()
	{
		Dictionary<string, object> table = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("Shop").text);
		foreach (KeyValuePair<string, object> product in table)
		{
			Dictionary<string, object> info = (Dictionary<string, object>)product.Value;
			// Each entry must be an object with a string "name"; otherwise the cast fails during
			// construction.
			m_cashShopInfos.Add(product.Key, new CashShopInfo((string)info["name"]));
		}
	}

	// null when the product id is not in the table.
	public CashShopInfo GetCashShopInfoFromProductID(string productID)
	{
		CashShopInfo info;
		// TryGetValue keeps an unknown product id from throwing.
		return m_cashShopInfos.TryGetValue(productID, out info) ? info : null;
	}
}
