// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init gives Xamarin.Forms the Android platform
// services that the shared code needs (Device.RuntimePlatform, the main thread's loop, timers, the
// ticker that runs animations).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>The thread that calls Init is the main thread.</summary>
        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
            MainLoop.Thread = Thread.CurrentThread;
            Device.PlatformServices = new AndroidPlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            IsInitialized = true;
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class AndroidTicker : Ticker
        {
            int running;

            protected override void EnableTimer()
            {
                var mine = ++running;
                Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
                {
                    if (mine == running) SendSignals(-1);
                    return mine == running;
                });
            }

            protected override void DisableTimer() => running++;
        }

        class AndroidPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != MainLoop.Thread;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => MainLoop.Post(action);
            public Ticker CreateTicker() => new AndroidTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "");
            }
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 22;
                    default: return 16;
                }
            }
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => Console.WriteLine("Open: " + uri);
            public void StartTimer(TimeSpan interval, Func<bool> callback) => MainLoop.StartTimer(interval, callback);
            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
        }
    }

    /// <summary>
    /// The main thread's loop: posted work (BeginInvokeOnMainThread, the awaits of page code) and due
    /// timers run one at a time on the main thread, while the host pumps it.
    /// </summary>
    static class MainLoop
    {
        class Alarm { public TimeSpan Due, Interval; public Func<bool> Callback; }

        /// <summary>
        /// How long nothing must be posted before the loop counts as idle: work on the thread pool
        /// (SQLite) posts its continuation back.
        /// </summary>
        static readonly TimeSpan Quiet = TimeSpan.FromMilliseconds(120);
        static readonly object gate = new object();
        static readonly Queue<Action> queue = new Queue<Action>();
        static readonly List<Alarm> alarms = new List<Alarm>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static TimeSpan lastWork;
        /// <summary>Async void methods (the app's event handlers) started on the main thread and not yet finished.</summary>
        static int operations;
        static readonly TimeSpan Patience = TimeSpan.FromSeconds(10);

        public static Thread Thread;

        public static void Post(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                lastWork = clock.Elapsed;
                Monitor.Pulse(gate);
            }
        }

        public static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (gate)
            {
                alarms.Add(new Alarm { Due = clock.Elapsed + interval, Interval = interval, Callback = callback });
                Monitor.Pulse(gate);
            }
        }

        /// <summary>
        /// Runs posted work and due timers until none is queued, no async void handler is running and
        /// nothing has been posted or run for the quiet time; a timer still pending then (a toast's
        /// duration) is run at once instead of waited for.
        /// </summary>
        public static void RunUntilIdle()
        {
            lock (gate) lastWork = clock.Elapsed;
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    var now = clock.Elapsed;
                    var alarm = alarms.OrderBy(a => a.Due).FirstOrDefault();
                    if (queue.Count > 0)
                        next = queue.Dequeue();
                    else if (alarm != null && alarm.Due <= now)
                    {
                        alarms.Remove(alarm);
                        next = () => { if (alarm.Callback()) StartTimer(alarm.Interval, alarm.Callback); };
                    }
                    else if (now - lastWork < Quiet)
                    {
                        var until = alarm != null && alarm.Due < lastWork + Quiet ? alarm.Due : lastWork + Quiet;
                        Monitor.Wait(gate, until - now);
                    }
                    else if (alarm == null && operations == 0)
                        return;
                    else if (alarm == null)
                    {
                        // An async void handler is still waiting for work off the main thread.
                        if (now - lastWork > Patience) return;
                        Monitor.Wait(gate, Quiet);
                    }
                    else
                        alarm.Due = now;
                }
                if (next == null) continue;
                next();
                lock (gate) lastWork = clock.Elapsed;
            }
        }

        /// <summary>Sends the continuations of awaits made on the main thread back to the loop.</summary>
        public class Context : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => MainLoop.Post(() => d(state));
            public override void OperationStarted() { lock (gate) operations++; }
            public override void OperationCompleted() { lock (gate) { operations--; Monitor.Pulse(gate); } }
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
