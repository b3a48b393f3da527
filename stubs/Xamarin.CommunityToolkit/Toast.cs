// Stand-in for the Xamarin.CommunityToolkit package: a toast is printed on standard output and lasts its Duration.
using System;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    public class MessageOptions
    {
        public Color Foreground { get; set; }
        public Font Font { get; set; }
        public string Message { get; set; }
    }

    public class ToastOptions
    {
        public MessageOptions MessageOptions { get; set; }
        public TimeSpan Duration { get; set; }
        public Color BackgroundColor { get; set; }
        public bool IsRtl { get; set; }
    }
}

namespace Xamarin.CommunityToolkit.Extensions
{
    public static class ToastExtensions
    {
        /// <summary>
        /// Unlike the package, which shows a toast on screen, this stub only prints the message,
        /// ignores colors, font and IsRtl, and completes after Duration.
        /// </summary>
        public static Task DisplayToastAsync(this VisualElement element, ToastOptions options)
        {
            Console.WriteLine("Toast: " + options.MessageOptions?.Message);
            var done = new TaskCompletionSource<bool>();
            Device.StartTimer(options.Duration, () => { done.TrySetResult(true); return false; });
            return done.Task;
        }
    }
}

namespace Xamarin.CommunityToolkit.Helpers
{
    public static class XCT
    {
        public static void Init() { }
    }
}
