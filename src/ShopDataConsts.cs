/**
 * auto generate don't modify manually.
 **/
public class ShopProductType
{
	public const string vip = "vip";
	public const string gem = "resourceGem";
	public const string removeAds = "removeAds";
	public const string giftPack = "giftPack";
	public const string piggyBank = "piggyBank";
}

/**
 * auto generate don't modify manually.
 **/
public class ShopProductId
{
	public const int Subscription = 1;
	public const int RemoveAds = 2;
}

/**
 * auto generate don't modify manually.
 **/
public class ShopNotification
{
	public const string BuyProductResult = "BuyProductResult";
}
