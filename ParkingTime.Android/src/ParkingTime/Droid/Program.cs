using System;

namespace ParkingTime.Droid
{
    /// <summary>
    /// The start: does what Android does when the app opens (creates the MainLauncher activity and
    /// calls its OnCreate), then takes touches from standard input until it ends.
    /// </summary>
    public static class Program
    {
        public static void Main() => Xamarin.Forms.Platform.Android.Host.Run(typeof(Program).Assembly, Console.In);
    }
}
