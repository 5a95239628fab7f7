namespace Revolt3.Car
{
    /// <summary>
    /// Drift input: none given, drift off, drift on.
    /// </summary>
    public enum eDriftState
    {
        None,
        False,
        True,
    }
}
