namespace Revolt3.Car
{
    /// <summary>
    /// Which wheels the torque goes to.
    /// </summary>
    public enum DriveType
    {
        FrontWheelDrive,
        RearWheelDrive,
        FourWheelDrive,
    }
}
