namespace Revolt3.UI.Ranking
{
    /// <summary>
    /// Ranking tab: car class (tab index + 1) or the multi ranking.
    /// </summary>
    public enum eTAB_TYPE
    {
        None,
        D_CLASS,
        C_CLASS,
        B_CLASS,
        Multi,
    }
}
