/*
 * Builds the heating controls view from its compiled XAML and binds it to the view model that
 * App.Locator supplies.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages.RoomControl
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HeatingControlsView : ContentView
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public HeatingControlsView()
		{
			InitializeComponent();

			// Set after InitializeComponent, so the controls the XAML just created pick up this
			// binding context.
			BindingContext = App.Locator.HeatingControlsViewModel;
		}
	}
}
