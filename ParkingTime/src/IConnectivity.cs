namespace ParkingTime
{
    /// <summary>
    /// Implemented per platform to tell whether the device has a network connection.
    /// </summary>
    public interface IConnectivity
    {
        bool IsNetworkAvailable();
    }
}
