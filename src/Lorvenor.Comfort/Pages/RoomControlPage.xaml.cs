/*
 * Loads this view's compiled XAML, then binds it to the room control view model from App.Locator.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RoomControlPage : ContentView
	{
		public RoomControlPage ()
		{
			InitializeComponent ();
			BindingContext = App.Locator.RoomControlViewModel;
		}
	}
}
