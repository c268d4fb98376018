/*
 * Checks start-up against the shared app: an authorized account loads the rooms and the first
 * screen, and an account that is not authorized gets an alert and is signed out.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.Ioc;
using Lorvenor.Comfort;
using Lorvenor.Comfort.ViewModel;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Xunit;
using static Comfort.Tests.AppFixture;

namespace Comfort.Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void AuthorizedAccountLoadsTheRoomControls()
        {
            Assert.True(App.Locator.MainViewModel.InitializationSuccessful);
            Assert.Equal(new[] { "Amstel", "Berkel", "Dommel", "Maas", "Zeeland" }, App.Locator.RoomControlViewModel.Rooms.Select(r => r.Name));
            Assert.Equal(new[] { "[Floor 1]", "[Amstel]", "[↻]", "60", "%", "[Amstel window]", "[Lighting]", "[Heating]" }, FirstScreen);
        }

        [Fact]
        public async Task UnauthorizedAccountIsToldAndSignedOut()
        {
            // The account variable is read at sign-in, so this start signs in with the second
            // account.
            Environment.SetEnvironmentVariable("COMFORT_ACCOUNT", "ben@lorvenor.example");
            try
            {
                // Asking SimpleIoc for a new key gives a separate MainViewModel, so the app's own
                // instance is left alone.
                var main = SimpleIoc.Default.GetInstance<MainViewModel>("second start");
                await main.Initialize();

                Assert.False(main.InitializationSuccessful);
                Assert.Equal("This account is not authorized to use the application.", Dialog("Not authorized").Message);
                // Signing out empties the token cache.
                Assert.Empty(new AuthenticationContext("https://login.microsoftonline.com/common").TokenCache.ReadItems());
                Answer("Not authorized", Android.App.DialogButtonType.Positive);
            }
            finally
            {
                // Clearing the variable lets later tests sign in with the default account again.
                Environment.SetEnvironmentVariable("COMFORT_ACCOUNT", null);
            }
        }
    }
}
