// Stand-in for the ValuePotion Unity SDK's banner types that src/ValuePotion and src/DemoScene.cs refer to (BannerAlign, RequestBannerAdCallback); no banner is ever requested.
namespace ValuePotion
{
    public enum BannerAlign
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    // The SDK's exact signature is unknown (no caller invokes it); it cannot name AdRequest, which lives in the game assembly.
    public delegate void RequestBannerAdCallback(string placement, bool filled);
}
