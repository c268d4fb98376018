/*
 * Drives the side drawer of the running app and the pages and actions it leads to: opening and
 * closing the drawer, the log list, help, sign out, and the alert dialogs. Every test works on the
 * one app shared through AppFixture. ToggleDrawer blocks until the drawer's slide event fires.
 * TapInDrawer builds on it to open the drawer, tap a button and close the drawer again, so each
 * test leaves the drawer shut for the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Webkit;
using Cyremex.SmartBuildings.SensorClient.Models;
using Lorvenor.Comfort;
using Lorvenor.Comfort.Pages;
using Lorvenor.Comfort.Pages.RoomControl;
using Lorvenor.Comfort.Services;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;
using static Comfort.Tests.AppFixture;
using static Comfort.Tests.RoomTests;

namespace Comfort.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another and hands them all the same
    /// AppFixture, so these tests never race on the single app.
    /// </summary>
    [Collection("App")]
    public class MenuTests
    {
        private readonly AppFixture app;

        public MenuTests(AppFixture app) => this.app = app;

        /// <summary>
        /// The cast expects the app's main page to be a NavigationPage whose root is MainPage; any
        /// other layout throws InvalidCastException.
        /// </summary>
        private static MainPage Main => (MainPage)((NavigationPage)Application.Current.MainPage).RootPage;

        private static RadSideDrawer Drawer => Main.FindByName<RadSideDrawer>("drawer");

        /// <summary>
        /// Activating the first toolbar item through IMenuItemController acts like a tap on the
        /// menu icon.
        /// </summary>
        private static void TapMenu() => ((IMenuItemController)Main.ToolbarItems[0]).Activate();

        /// <summary>Taps the menu icon and waits until the drawer has finished sliding.</summary>
        private static void ToggleDrawer()
        {
            var done = new ManualResetEventSlim();
            // One handler goes on both events, so the same helper serves for opening and for
            // closing.
            EventHandler slid = (sender, e) => done.Set();
            Drawer.DrawerOpened += slid;
            Drawer.DrawerClosed += slid;
            // The handler is attached before the tap, so a slide that ends quickly still sets the
            // event.
            TapMenu();
            Assert.True(done.Wait(TimeSpan.FromSeconds(30)));
            // Detaching the handler keeps handlers from piling up on the drawer across calls.
            Drawer.DrawerOpened -= slid;
            Drawer.DrawerClosed -= slid;
        }

        private static void TapInDrawer(string button)
        {
            ToggleDrawer();
            Assert.True(Drawer.IsOpen);
            Tap(VisibleButton(button));
            ToggleDrawer();
        }

        [Fact]
        public void MenuIconOpensAndClosesTheDrawerIgnoringTapsWhileItSlides()
        {
            // While the drawer is closed its buttons are not visible.
            Assert.Null(VisibleButton("Logs"));
            ToggleDrawer();
            Assert.True(Drawer.IsOpen);
            Assert.NotNull(VisibleButton("Logs"));

            var closed = new ManualResetEventSlim();
            Drawer.DrawerClosed += (sender, e) => closed.Set();
            // The second tap lands while the drawer is still sliding shut and is ignored. The
            // drawer therefore ends up closed instead of open again.
            TapMenu();
            TapMenu();
            Assert.False(Drawer.IsOpen);
            Assert.Null(VisibleButton("Sign out"));
            Assert.True(closed.Wait(TimeSpan.FromSeconds(30)));
            Assert.False(Drawer.IsOpen);
        }

        [Fact]
        public async Task LogsListTodaysEntriesAndAllEntriesGroupedByDateNewestFirst()
        {
            Tap(VisibleButton("Lighting"));
            SelectRoom("Floor 1", "Maas");
            // The log count for cluster 301 is taken before the tap, so the next wait can look for
            // exactly one new entry.
            var logs = app.LogCount(301);
            var percentage = StandIns.Screen.Visible(Visible<LightingControlsView>(CurrentPage)).OfType<Label>().First();
            Eventually(() => percentage.Text == "100");
            // Tapping the percentage in Maas posts a log entry. That entry is read back from the
            // backend, and its timestamp is what the Today tab must show.
            TapView(percentage);
            Eventually(() => app.LogCount(301) == logs + 1);
            var posted = app.Get<Log[]>("api/logs").Last(l => l.ClusterId == 301);

            TapInDrawer("Logs");
            try
            {
                Assert.IsType<LogPage>(CurrentPage);
                var model = App.Locator.LogPageViewModel;
                Eventually(() => Visible<RadListView>(CurrentPage) != null);
                Assert.True(model.TodaySelected);
                var today = Rows();
                // Times are shown as the entry's local time in the long time pattern "T". The
                // Amstel entry is older, so it must be missing from Today.
                Assert.Contains(new[] { "anna@lorvenor.example", posted.Timestamp.ToLocalTime().ToString("T"), "Maas", "Light off" }, today);
                Assert.DoesNotContain(today, row => row[2] == "Amstel" && row[3] == "Light off");

                var tabs = Visible<RadTabView>(CurrentPage);
                // Choosing the second tab switches the view model to all entries.
                tabs.SelectedItem = tabs.Items[1];
                Assert.False(model.TodaySelected);
                var all = Rows();
                Assert.Contains(all, row => row[0] == "anna@lorvenor.example" && row[2] == "Maas" && row[3] == "Heating changed, 1c");
                Assert.Contains(all, row => row[2] == "Amstel" && row[3] == "Licht on, 60%");
                Assert.Contains(all, row => row[2] == "Amstel" && row[3] == "Light off");
                // Group headers are the only texts that contain the year. They must come newest
                // first: the posted entry's local date, then two fixed earlier dates.
                var headers = StandIns.Screen.Texts(Visible<RadListView>(CurrentPage)).Where(t => t.Contains("2026")).ToList();
                Assert.Equal(new[] { posted.Timestamp.ToLocalTime().Date, new DateTime(2026, 12, 3), new DateTime(2026, 12, 1) }.Select(d => d.ToString("d")), headers);
            }
            finally
            {
                // Popping the log page brings the app back to the main page for the next test.
                await ((NavigationPage)Application.Current.MainPage).PopAsync();
            }
        }

        /// <summary>The rows of the log list on screen: user, time, room and action.</summary>
        private static List<string[]> Rows() =>
            Visible<RadListView>(CurrentPage).Children.Select(row => StandIns.Screen.Texts(row).ToArray()).Where(texts => texts.Length == 4).ToList();

        [Fact]
        public void HelpAsksThePlatformToOpenTheSupportPage()
        {
            // Capture collects the platform output made while the help button is tapped; it must
            // contain an "open" request for the support page.
            var output = Capture(() => TapInDrawer("Help"));
            Assert.Contains("open https://comfort-docs.example/appdocuments/support.html", output);
        }

        [Fact]
        public void SignOutClearsTokensAndCookiesAndSignsInAnew()
        {
            // The token cache is read under the common authority, which is where the fixture's
            // signed-in account is expected to be.
            var cache = new AuthenticationContext("https://login.microsoftonline.com/common").TokenCache;
            Assert.Contains(cache.ReadItems(), i => i.UniqueId == "anna@lorvenor.example");
            CookieManager.Instance.SetCookie("https://comfort-docs.example", "visited=1");
            // The next sign-in reads this variable, so after sign out only the second account may
            // remain in the cache.
            Environment.SetEnvironmentVariable("COMFORT_ACCOUNT", "ben@lorvenor.example");
            try
            {
                TapInDrawer("Sign out");
                Eventually(() => cache.ReadItems().Select(i => i.UniqueId).SequenceEqual(new[] { "ben@lorvenor.example" }));
                Assert.Null(CookieManager.Instance.GetCookie("https://comfort-docs.example"));
            }
            finally
            {
                // Clearing the variable lets later tests sign in with the default account again.
                Environment.SetEnvironmentVariable("COMFORT_ACCOUNT", null);
            }
        }

        [Fact]
        public async Task FailedBackendCallShowsItsAlert()
        {
            // With the backend stopped, loading the rooms fails and shows the "Error retrieving
            // rooms" alert.
            app.Backend.Stop();
            try
            {
                await App.Locator.RoomControlViewModel.InitializeRooms();
                Answer("Error retrieving rooms", DialogButtonType.Positive);
                Assert.Null(Dialog("Error retrieving rooms"));
            }
            finally
            {
                // The backend is restarted and the rooms are reloaded, so later tests still see
                // all five rooms; the assertion after this block checks that.
                app.Backend.Start();
                await App.Locator.RoomControlViewModel.InitializeRooms();
            }

            Assert.Equal(5, App.Locator.RoomControlViewModel.Rooms.Count);
        }

        [Fact]
        public async Task OnlyACancelableDialogIsCancelledAndItsCancelCallsBackFalse()
        {
            var alerts = DependencyService.Get<IAlertService>();
            var answers = new List<bool>();
            await alerts.ShowMessageAsync("Fixed", "Not cancelable", "Ok", answers.Add);
            // Cancel leaves a dialog that is not cancelable on screen. Only its Ok button closes
            // it, and that reports true.
            Dialog("Fixed").Cancel();
            Assert.NotNull(Dialog("Fixed"));
            Dialog("Fixed").GetButton((int)DialogButtonType.Positive).PerformClick();

            await alerts.ShowMessageAsync("Cancelable", "Cancelable", "Ok", answers.Add, cancelable: true);
            Dialog("Cancelable").Cancel();
            Assert.Null(Dialog("Cancelable"));
            // The answers arrive in order: true from Ok, then false from the cancelled dialog.
            Assert.Equal(new[] { true, false }, answers);
        }
    }
}
