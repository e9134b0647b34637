// One cash shop product.
public class CashShopInfo
{
	public string productID;
	public string name;
	public long cash;
	public string price;

	public CashShopInfo(string _productID, string _name, long _cash, string _price)
	{
		this.productID = _productID;
		this.name = _name;
		this.cash = _cash;
		this.price = _price;
	}
}
