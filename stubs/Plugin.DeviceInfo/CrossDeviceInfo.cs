// Stand-in for the Xam.Plugin.DeviceInfo package: the platform follows Xamarin.Forms' Device.RuntimePlatform.
using Plugin.DeviceInfo.Abstractions;
using Xamarin.Forms;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform { Unknown, Android, iOS, Windows }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        public Platform Platform
        {
            get
            {
                // In this stub the platform comes from Device.RuntimePlatform; the plugin's
                // Android build reports Android without consulting Xamarin.Forms.
                switch (Device.RuntimePlatform)
                {
                    case Device.Android: return Platform.Android;
                    case Device.iOS: return Platform.iOS;
                    case Device.UWP: return Platform.Windows;
                    default: return Platform.Unknown;
                }
            }
        }
    }
}
