// Stand-in for Xamarin.Forms on Android (Xamarin.Forms.Platform.Android): Forms.Init installs
// headless platform services in Xamarin.Forms, and FormsAppCompatActivity shows the app's pages.
// Nothing is drawn: main-thread calls run at once, links to open are printed.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new HeadlessPlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            DependencyService.Register<ISystemResourcesProvider, HeadlessSystemResources>();
        }

        private class HeadlessPlatformServices : IPlatformServices
        {
            /// <summary>
            /// Always false in this stub; Android answers true when called off the main thread.
            /// </summary>
            public bool IsInvokeRequired => false;

            public string RuntimePlatform => Device.Android;

            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            /// <summary>
            /// Runs the action at once on the calling thread; Android posts it to the main thread's
            /// queue and returns before it runs.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => new HeadlessTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                {
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

            /// <summary>
            /// The cancellation token is ignored in this stub; Xamarin.Forms passes it on to the
            /// request.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            /// <summary>Android would open the browser; the stand-in prints the link.</summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine($"[Android] open {uri}");

            public void QuitApplication()
            {
            }

            /// <summary>
            /// The callback runs on a thread-pool thread here; on Android, Device.StartTimer calls
            /// it on the main thread.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Task.Run(async () =>
                {
                    do
                    {
                        await Task.Delay(interval);
                    }
                    while (callback());
                });
            }
        }

        private class HeadlessTicker : Ticker
        {
            /// <summary>
            /// With an empty timer the ticker never signals, so animations driven by Xamarin.Forms'
            /// ticker never advance.
            /// </summary>
            protected override void EnableTimer()
            {
            }

            protected override void DisableTimer()
            {
            }
        }

        private class HeadlessDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);

            public override Size ScaledScreenSize => new Size(360, 640);

            public override double ScalingFactor => 3;
        }

        private class HeadlessSystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        /// <summary>Shows the app's MainPage; pages pushed later on its NavigationPage appear as they would on Android.</summary>
        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            if (application.MainPage is NavigationPage navigation)
            {
                navigation.Pushed += (sender, e) => ((IPageController)e.Page).SendAppearing();
                navigation.Popped += (sender, e) => ((IPageController)navigation.CurrentPage).SendAppearing();
            }

            ((IPageController)application.MainPage).SendAppearing();
        }
    }
}

namespace StandIns
{
    using System.Collections.Generic;
    using Xamarin.Forms;

    /// <summary>What the renderer would draw: the elements of a page that are visible, and their text.</summary>
    public static class Screen
    {
        public static IEnumerable<Element> Visible(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible) yield break;
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
            {
                foreach (var descendant in Visible(child)) yield return descendant;
            }
        }

        /// <summary>The visible labels' text, and the visible buttons' text in brackets.</summary>
        public static IEnumerable<string> Texts(Element page) =>
            Visible(page).Select(e => e is Label label ? label.Text : e is Button button ? $"[{button.Text}]" : null)
                         .Where(text => !string.IsNullOrEmpty(text));
    }
}
