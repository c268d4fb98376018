/*
 * Tests the room control screens on the shared app fixture. They drive the visible lighting and
 * heating controls by taps, room selection and slider values, then check the labels and what the
 * fixture's server stored for each cluster. Two tests build the view models directly over a
 * repository whose answers for cluster 1 are held back until the test releases them. This checks
 * that late answers and missing clusters lead to no wrong display or post.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Cyremex.SmartBuildings.SensorClient.Models;
using Lorvenor.Comfort;
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Pages.RoomControl;
using Lorvenor.Comfort.ViewModel.RoomControl;
using Xamarin.Forms;
using Xunit;
using static Comfort.Tests.AppFixture;
using static Comfort.Tests.RoomTests;

namespace Comfort.Tests
{
    [Collection("App")]
    public class ControlTests
    {
        /// <summary>
        /// Shared across the App collection, so the room and the controls one test leaves selected
        /// carry into the next test.
        /// </summary>
        private readonly AppFixture app;

        public ControlTests(AppFixture app) => this.app = app;

        /// <summary>
        /// Reads back what the server holds for a cluster, so the assertions check that posts
        /// arrived and not only what the screen shows.
        /// </summary>
        private ClusterDetails Details(int clusterId) => app.Get<ClusterDetails>($"api/rooms/{clusterId}/details");

        private double Delta(int clusterId) => app.Get<Temperature>($"api/rooms/{clusterId}/temperature").Delta;

        /// <summary>Waits past several intervals of the 500 ms post timer, then checks that exactly one post was logged.</summary>
        private void AssertOnePost(int clusterId, int logsBefore)
        {
            Thread.Sleep(1500);
            Assert.Equal(logsBefore + 1, app.LogCount(clusterId));
        }

        [Fact]
        public void LightingShowsTogglesAndPostsTheClustersLight()
        {
            Tap(VisibleButton("Lighting"));
            SelectRoom("Floor 1", "Maas");
            SelectRoom("Floor 1", "Amstel");
            var lighting = Visible<LightingControlsView>(CurrentPage);
            // The first visible label of the lighting view serves as the percentage readout.
            var percentage = Screen(lighting).OfType<Label>().First();
            Eventually(() => percentage.Text == "60");
            // Each slider step is worth 20 percent: step 3 shows 60, and step 4 shows 80.
            Assert.Equal(3, lighting.FindByName<Slider>("intensitySlider").Value);

            // Tapping the percentage turns the light off: the server gets "disabled" with
            // intensity 0, and the label drops to 0.
            TapView(percentage);
            Eventually(() => !Details(101).LightEnabled);
            Assert.Equal(0, Details(101).Intensity);
            Assert.Equal("0", percentage.Text);

            // Tapping the image turns the light back on at the earlier level of 60, not at 0.
            TapView(Visible<Image>(lighting));
            Eventually(() => Details(101).LightEnabled);
            Assert.Equal(60, Details(101).Intensity);
            Assert.Equal("60", percentage.Text);

            var logs = app.LogCount(101);
            var slider = lighting.FindByName<Slider>("intensitySlider");
            // Three quick moves: 3.6 snaps to step 4, which is 80 percent. Only the final value
            // should reach the server, and it should arrive in a single post.
            slider.Value = 1;
            slider.Value = 2.2;
            slider.Value = 3.6;
            Assert.Equal(4, slider.Value);
            Assert.Equal("80", percentage.Text);
            Eventually(() => Details(101).Intensity == 80);
            AssertOnePost(101, logs);

            // After the Amstel window button, choosing the picker's last cluster must show the
            // Amstel door button and that cluster's stored intensity (cluster 102).
            Tap(VisibleButton("Amstel window"));
            var picker = lighting.FindByName<Picker>("clusterPicker");
            picker.SelectedItem = picker.ItemsSource.Cast<ClusterDetails>().Last();
            Assert.NotNull(VisibleButton("Amstel door"));
            Eventually(() => percentage.Text == (Details(102).Intensity).ToString());
        }

        [Fact]
        public void HeatingShowsTheDeltaWithItsSignAndPostsTheSlidersDelta()
        {
            Tap(VisibleButton("Heating"));
            try
            {
                SelectRoom("Floor 1", "Maas");
                var heating = Visible<HeatingControlsView>(CurrentPage);
                // Heating format: a positive delta gets a plus sign and a space ("+ 2"), a
                // negative shows as "-2", and zero shows as "0".
                Eventually(() => Screen(heating).OfType<Label>().First().Text == "+ 2");

                SelectRoom("Floor 1", "Amstel");
                Eventually(() => Screen(heating).OfType<Label>().First().Text == "+ 1");

                var logs = app.LogCount(101);
                var slider = Visible<Slider>(heating);
                // Two moves give one post: the label follows each move at once, and the server
                // gets only -2.
                slider.Value = -1;
                slider.Value = -2;
                Assert.Equal("-2", Screen(heating).OfType<Label>().First().Text);
                Eventually(() => Delta(101) == -2);
                AssertOnePost(101, logs);

                var picker = heating.FindByName<Picker>("clusterPicker");
                Assert.NotNull(VisibleButton("Amstel window"));
                picker.SelectedItem = picker.ItemsSource.Cast<ClusterDetails>().Last();
                // Switching to the last cluster in Amstel's picker must show that cluster's delta
                // of -1 without a change of room.
                Eventually(() => Screen(heating).OfType<Label>().First().Text == "-1");

                // Berkel is on another floor; its delta of 0 shows with no sign.
                SelectRoom("Floor 2", "Berkel");
                Eventually(() => Screen(heating).OfType<Label>().First().Text == "0");
            }
            finally
            {
                // Puts the shared app back on the lighting controls, even when an assertion fails,
                // because the fixture outlives this test.
                Tap(VisibleButton("Lighting"));
            }
        }

        [Fact]
        public void SwitchShowsOneControlSetAndMarksItsButton()
        {
            // A selected button has dark blue bold text on white; the other has normal white text
            // on dark blue.
            var darkBlue = Color.FromHex("#225A9B");
            Tap(VisibleButton("Heating"));
            Assert.NotNull(Visible<HeatingControlsView>(CurrentPage));
            Assert.Null(Visible<LightingControlsView>(CurrentPage));
            Assert.Equal((darkBlue, Color.White, FontAttributes.Bold), Look(VisibleButton("Heating")));
            Assert.Equal((Color.White, darkBlue, FontAttributes.None), Look(VisibleButton("Lighting")));

            Tap(VisibleButton("Lighting"));
            Assert.NotNull(Visible<LightingControlsView>(CurrentPage));
            Assert.Null(Visible<HeatingControlsView>(CurrentPage));
            Assert.Equal((darkBlue, Color.White, FontAttributes.Bold), Look(VisibleButton("Lighting")));
            Assert.Equal((Color.White, darkBlue, FontAttributes.None), Look(VisibleButton("Heating")));
        }

        private static (Color, Color, FontAttributes) Look(Button button) => (button.TextColor, button.BackgroundColor, button.FontAttributes);

        /// <summary>
        /// Written out as StandIns.Screen because the name of this method hides that class.
        /// </summary>
        private static IEnumerable<Element> Screen(Element root) => StandIns.Screen.Visible(root);

        [Fact]
        public void AnswerForAClusterNoLongerSelectedIsDropped()
        {
            var repository = new SlowRepository();
            // Built directly on the slow repository, without the app's screens, so the test
            // decides when each load answers.
            var lighting = new LightingControlsViewModel(null, repository);
            var heating = new HeatingControlsViewModel(null, repository);
            try
            {
                // Cluster 1 is selected first and left pending. Cluster 2 answers at once with
                // intensity 100 and delta 2, which show as 5 (100 / 20) and 2.
                foreach (var id in new[] { 1, 2 })
                {
                    lighting.SelectedCluster = new ClusterDetails { ClusterId = id };
                    heating.SelectedCluster = new ClusterDetails { ClusterId = id };
                }

                Eventually(() => lighting.LightIntensity == 5 && heating.HeatingChange == 2);
                // Releasing cluster 1's late answers (intensity 20, which would show as 1, and
                // delta -1) must not overwrite cluster 2's values, because cluster 2 is now
                // selected.
                repository.FirstDetails.SetResult(new ClusterDetails { ClusterId = 1, Intensity = 20 });
                repository.FirstTemperature.SetResult(new Temperature { Delta = -1 });
                Assert.Equal(5, lighting.LightIntensity);
                Assert.Equal(2, heating.HeatingChange);
            }
            finally
            {
                lighting.Cleanup();
                heating.Cleanup();
            }
        }

        [Fact]
        public void HeatingChangedBeforeAnyClusterIsKnownPostsNothing()
        {
            var repository = new SlowRepository();
            var heating = new HeatingControlsViewModel(null, repository);
            try
            {
                // No SelectedCluster has been set, so there is no cluster to post for. The 1.5 s
                // wait spans the 500 ms post timer three times.
                heating.HeatingChange = 1;
                Thread.Sleep(1500);
                Assert.Empty(repository.PostedTemperatures);
            }
            finally
            {
                heating.Cleanup();
            }
        }

        /// <summary>Answers for cluster 1 only when the test says so; cluster 2 answers at once. Keeps the cluster of each temperature post.</summary>
        private class SlowRepository : IRoomRepository
        {
            /// <summary>
            /// Stays incomplete until the test calls SetResult, which keeps cluster 1's load in
            /// flight.
            /// </summary>
            public TaskCompletionSource<ClusterDetails> FirstDetails { get; } = new TaskCompletionSource<ClusterDetails>();

            public TaskCompletionSource<Temperature> FirstTemperature { get; } = new TaskCompletionSource<Temperature>();

            public Task<ClusterDetails> GetActiveClusterDetails(int clusterId) =>
                clusterId == 1 ? FirstDetails.Task : Task.FromResult(new ClusterDetails { ClusterId = clusterId, Intensity = 100 });

            public Task<Temperature> GetTemperature(int clusterId) =>
                clusterId == 1 ? FirstTemperature.Task : Task.FromResult(new Temperature { Delta = 2 });

            /// <summary>
            /// Returns no rooms and ignores light posts, because these tests exercise only details,
            /// temperature and temperature posts.
            /// </summary>
            public Task<IList<Room>> GetRooms(bool cached = false) => Task.FromResult<IList<Room>>(new List<Room>());

            public Task PostLightStatus(int clusterId, bool enabled, int intensity) => Task.CompletedTask;

            public List<int> PostedTemperatures { get; } = new List<int>();

            public Task PostTemperature(int clusterId, double delta)
            {
                PostedTemperatures.Add(clusterId);
                return Task.CompletedTask;
            }
        }
    }
}
