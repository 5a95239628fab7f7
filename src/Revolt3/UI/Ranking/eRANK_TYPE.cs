namespace Revolt3.UI.Ranking
{
    /// <summary>
    /// Ranking period (sub tab index + 1).
    /// </summary>
    public enum eRANK_TYPE
    {
        None,
        Today,
        Season,
        Top,
    }
}
