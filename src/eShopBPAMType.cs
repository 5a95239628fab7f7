// Tabs of the BP / aftermarket shop.
public enum eShopBPAMType
{
	BPMarket,
	AfterMarket,
}
