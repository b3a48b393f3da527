// Stand-in for the Xam.Plugin.Share package: opening a browser prints the address on standard output.
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class BrowserOptions
    {
        public bool UseSafariWebViewController { get; set; }
    }
}

namespace Plugin.Share
{
    public static class CrossShare
    {
        public static ShareImplementation Current { get; } = new ShareImplementation();
    }

    public class ShareImplementation
    {
        public Task<bool> OpenBrowser(string url, BrowserOptions options = null)
        {
            Console.WriteLine("Open browser: " + url);
            return Task.FromResult(true);
        }
    }
}
