// Stand-in for the Xamarin.Essentials package: connectivity from this machine's network interfaces,
// preferences in a file under the local application data folder, sharing printed on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    /// <summary>
    /// Carries only the access, while the Xamarin.Essentials class also gives the connection
    /// profiles.
    /// </summary>
    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access) => NetworkAccess = access;
        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> changed;
        static NetworkAccess last;

        public static NetworkAccess NetworkAccess
        {
            get
            {
                try
                {
                    var up = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up).ToList();
                    // Any interface that is up and is neither loopback nor tunnel gives Internet,
                    // with no test that a server can be reached; Xamarin.Essentials instead asks
                    // the platform's connectivity service.
                    if (up.Any(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.NetworkInterfaceType != NetworkInterfaceType.Tunnel))
                        return NetworkAccess.Internet;
                    return up.Count > 0 ? NetworkAccess.Local : NetworkAccess.None;
                }
                catch (NetworkInformationException) { return NetworkAccess.Unknown; }
            }
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                if (changed == null)
                {
                    last = NetworkAccess;
                    try { NetworkChange.NetworkAddressChanged += OnAddressChanged; } catch (PlatformNotSupportedException) { }
                }
                changed += value;
            }
            remove
            {
                changed -= value;
                if (changed == null) NetworkChange.NetworkAddressChanged -= OnAddressChanged;
            }
        }

        static void OnAddressChanged(object sender, EventArgs e)
        {
            var now = NetworkAccess;
            if (now == last) return;
            last = now;
            changed?.Invoke(null, new ConnectivityChangedEventArgs(now));
        }
    }

    public static class Preferences
    {
        static readonly object gate = new object();
        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Preferences.xml");

        public static string Get(string key, string defaultValue)
        {
            lock (gate) return Load().TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void Set(string key, string value)
        {
            lock (gate)
            {
                var all = Load();
                if (value == null) all.Remove(key); else all[key] = value;
                new XElement("preferences", all.Select(p => new XElement("string", new XAttribute("name", p.Key), p.Value)))
                    .Save(FilePath, SaveOptions.DisableFormatting);
            }
        }

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? XElement.Load(FilePath, LoadOptions.PreserveWhitespace).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
            : new Dictionary<string, string>();
    }

    public class ShareTextRequest
    {
        public string Uri { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            Console.WriteLine($"Share: {request.Title} {request.Uri} {request.Text}");
            return Task.CompletedTask;
        }
    }
}
