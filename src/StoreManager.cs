using IAP;

public class StoreManager
{
	private static StoreManager instance;

	public static StoreManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new StoreManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// The store's price of that item with its currency symbol.
	/// </summary>
	public string GetItemFormattedPrice(IAPItemID id)
	{
		string priceSymbol;
		return PluginManager.GetInappPrice(id.ToString(), true, out priceSymbol);
	}
}
