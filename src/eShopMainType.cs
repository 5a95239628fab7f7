// Tabs of the main shop, in button order.
public enum eShopMainType
{
	Special,
	Package,
	PartsPackage,
	CoinShop,
	GemShop,
}
