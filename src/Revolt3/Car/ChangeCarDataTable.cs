namespace Revolt3.Car
{
    /// <summary>
    /// Called when a car's table data changes (the body and frame reload their parts).
    /// </summary>
    public delegate void ChangeCarDataTable( CarInfo _carInfo );
}
