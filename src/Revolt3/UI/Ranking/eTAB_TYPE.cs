namespace Revolt3.UI.Ranking
{
    /// <summary>
    /// Ranking tab: car class (the class tab's index, Top.OnClick_D_ClassTab 0, C 1, B 2) or the multi ranking; None before any list.
    /// </summary>
    public enum eTAB_TYPE
    {
        None = -1,
        D_CLASS,
        C_CLASS,
        B_CLASS,
        Multi,
    }
}
