// One cash shop product.
public class CashShopInfo
{
	public string name;

	public CashShopInfo(string _name)
	{
		this.name = _name;
	}
}
