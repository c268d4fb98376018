/*
 * Binds the page to the main view model supplied by App.Locator, passes the drawer's four opening
 * and closing events on to it, and starts the view model's initialization whenever the page
 * appears.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
		{
            InitializeComponent();

            BindingContext = ViewModel;

            drawer.DrawerOpened += (object sender, EventArgs args) => ViewModel.DrawerOpened();
            drawer.DrawerOpening += (object sender, EventArgs args) => ViewModel.DrawerOpening();
            drawer.DrawerClosed += (object sender, EventArgs args) => ViewModel.DrawerClosed();
            drawer.DrawerClosing += (object sender, EventArgs args) => ViewModel.DrawerClosing();
        }

        /// <summary>
        /// Reads the locator on every access rather than storing a reference.
        /// </summary>
        private ViewModel.MainViewModel ViewModel { get { return App.Locator.MainViewModel; } }

		protected override async void OnAppearing()
		{
			// Runs again on each appearance.
			await ViewModel.Initialize();
		}
    }
}
