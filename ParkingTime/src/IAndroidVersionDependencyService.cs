/*
 * Contract for a platform service that reports the Android version as an integer.
 */
namespace ParkingTime
{
    public interface IAndroidVersionDependencyService
    {
        int GetAndroidVersion();
    }
}
