using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using Android.App;
using Cyremex.SmartBuildings.SensorClient.Models;
using Lorvenor.Comfort;
using Lorvenor.Comfort.Droid;
using Newtonsoft.Json;
using StandIns;
using Xamarin.Forms;
using Xunit;

namespace Comfort.Tests
{
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// Starts the backend stand-in, points the app at it, and starts the app once for every app
    /// test as Android would, through MainActivity, with nothing in the phone's Bluetooth range.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public AppFixture()
        {
            Environment.SetEnvironmentVariable("COMFORT_BACKEND", Backend.Url);
            new MainActivity().PerformCreate(null);
            // The busy indicator clears and the first cluster's intensity (60) shows in the background.
            Eventually(() => Screen.Texts(CurrentPage).Contains("60"));
            FirstScreen = Screen.Texts(CurrentPage).ToList();
        }

        /// <summary>The text of the first screen, once the busy indicator cleared.</summary>
        public static List<string> FirstScreen { get; private set; }

        public StandIn Backend { get; } = new StandIn("Backend");

        public static Page CurrentPage => ((NavigationPage)Application.Current.MainPage).CurrentPage;

        /// <summary>Waits for something the app does in the background; fails if it never happens.</summary>
        public static void Eventually(Func<bool> condition)
        {
            for (var tries = 0; tries < 300 && !condition(); tries++)
            {
                Thread.Sleep(100);
            }

            Assert.True(condition());
        }

        /// <summary>What the app prints meanwhile (links and screens that Android would open).</summary>
        public static string Capture(Action action)
        {
            var output = new System.IO.StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }

            return output.ToString();
        }

        public static T Visible<T>(Element root, Func<T, bool> which = null) where T : Element =>
            Screen.Visible(root).OfType<T>().FirstOrDefault(e => which == null || which(e));

        public static Button VisibleButton(string text) => Visible<Button>(CurrentPage, b => b.Text == text);

        public static void Tap(Button button) => ((IButtonController)button).SendClicked();

        public static void TapView(View view) => ((TapGestureRecognizer)view.GestureRecognizers[0]).SendTapped(view);

        /// <summary>Presses a button of the open dialog with this title.</summary>
        public static void Answer(string title, DialogButtonType button)
        {
            Eventually(() => Dialog(title) != null);
            Dialog(title).GetButton((int)button).PerformClick();
        }

        public static AlertDialog Dialog(string title)
        {
            lock (Phone.Dialogs) return Phone.Dialogs.LastOrDefault(d => d.Title == title);
        }

        public T Get<T>(string path)
        {
            using (var client = new HttpClient())
            {
                return JsonConvert.DeserializeObject<T>(client.GetStringAsync(Backend.Url + path).Result);
            }
        }

        public int LogCount(int clusterId) => Get<Log[]>("api/logs").Count(l => l.ClusterId == clusterId);

        public void Dispose() => Backend.Dispose();
    }
}
