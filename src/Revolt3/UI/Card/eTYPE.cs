namespace Revolt3.UI.Card
{
    /// <summary>
    /// Card grade: the back colour of a card.
    /// </summary>
    public enum eTYPE
    {
        Standard,
        Premium,
        Vip,
    }
}
