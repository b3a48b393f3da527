using System;
using System.IO;
using Android.Content;
using Xamarin.Forms;

[assembly: Dependency(typeof(ParkingTime.Droid.SaveAndroid))]
namespace ParkingTime.Droid
{
    /// <summary>
    /// Writes the report beside the database, in the local application data folder, and asks Android
    /// to open it with an app that shows its type.
    /// </summary>
    public class SaveAndroid : ISave
    {
        public void Save(string filename, string contentType, MemoryStream stream)
        {
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), filename);
            File.WriteAllBytes(path, stream.ToArray());

            var intent = new Intent(Intent.ActionView);
            intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(path)), contentType);
            MainActivity.Instance.StartActivity(intent);
        }
    }
}
