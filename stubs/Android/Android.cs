// Stand-in for the Android platform (Mono.Android, AndroidX, Google Play services ads) and for the
// Android parts of the plug-ins (CrossCurrentActivity, Popup.Init, Essentials' Platform): only what
// the Android head calls.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;

namespace Java.Lang
{
    public class Object { }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) => Path = path;
        public string Path { get; }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.Runtime
{
    public class GeneratedEnumAttribute : Attribute { }
}

namespace Android.OS
{
    public class Bundle { }

    public enum BuildVersionCodes { }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>API level 33: the insets controller hides the navigation bar.</summary>
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)33;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics { }
}

namespace Android.Views
{
    [Flags]
    public enum SystemUiFlags { LayoutStable = 1, LayoutHideNavigation = 2, LayoutFullscreen = 4, HideNavigation = 8, Fullscreen = 16, ImmersiveSticky = 32 }

    public enum StatusBarVisibility { }

    public class View
    {
        /// <summary>
        /// This stub only stores the value; on Android, setting SystemUiVisibility changes which
        /// system bars are shown.
        /// </summary>
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
    }
}

namespace Android.Net
{
    public class Uri
    {
        public string Path { get; private set; }
        public static Uri FromFile(Java.IO.File file) => new Uri { Path = file.Path };
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted, Denied }

    [Flags]
    public enum ConfigChanges { Orientation = 1, ScreenSize = 2 }

    public enum ScreenOrientation { Portrait }
}

namespace Android.Content.Res
{
    public class Configuration
    {
        /// <summary>
        /// Empty in this stub; Android's SetToDefaults resets every field of the configuration.
        /// </summary>
        public void SetToDefaults() { }
    }

    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
        /// <summary>
        /// Empty in this stub, so nothing changes; Android applies the configuration and metrics to
        /// the resources.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics) { }
    }
}

namespace Android.Content
{
    public class Context
    {
        public virtual Res.Resources Resources { get; } = new Res.Resources();

        /// <summary>Android opens the file with an app that shows its type; here its path is printed.</summary>
        public void StartActivity(Intent intent) => Console.WriteLine($"Open file: {intent.Data.Path} ({intent.Type})");
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        /// <summary>
        /// The action is dropped here; Android's Intent keeps it as its Action.
        /// </summary>
        public Intent(string action) { }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public enum Result { }

    public class Activity : Context
    {
        /// <summary>Permissions granted so far; none until the app asks.</summary>
        internal static readonly HashSet<string> Granted = new HashSet<string>();

        public Android.Views.Window Window { get; } = new Android.Views.Window();

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }

        /// <summary>The user says yes to every permission; the answer comes back through the main loop.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) => MainLoop.Post(() =>
        {
            foreach (var permission in permissions)
            {
                Granted.Add(permission);
                Console.WriteLine("Permission granted: " + permission);
            }
            OnRequestPermissionsResult(requestCode, permissions, permissions.Select(p => Permission.Granted).ToArray());
        });
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        /// <summary>
        /// This stub answers only from the set that RequestPermissions fills; Android asks the
        /// system for the app's current grant.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            Activity.Granted.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace AndroidX.Core.View
{
    public class WindowInsetsControllerCompat
    {
        public const int BehaviorShowTransientBarsBySwipe = 2;
        public int SystemBarsBehavior { get; set; }
        /// <summary>
        /// Empty in this stub; AndroidX hides the given system bars.
        /// </summary>
        public void Hide(int types) { }
    }

    public static class WindowInsetsCompat
    {
        public static class Type
        {
            public static int NavigationBars() => 2;
        }
    }

    public static class ViewCompat
    {
        public static WindowInsetsControllerCompat GetWindowInsetsController(Android.Views.View view) => new WindowInsetsControllerCompat();
    }
}

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        /// <summary>
        /// Empty in this stub; the Google Mobile Ads SDK starts its initialisation here.
        /// </summary>
        public static void Initialize(Context context) { }
    }
}

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivity();

        class CurrentActivity : ICurrentActivity
        {
            public Activity Activity { get; set; }
        }
    }
}

namespace Rg.Plugins.Popup
{
    public static class Popup
    {
        public static void Init(Context context) { }
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        /// <summary>
        /// Empty in this stub; Xamarin.Essentials keeps the activity here for its platform calls.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) { }
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
