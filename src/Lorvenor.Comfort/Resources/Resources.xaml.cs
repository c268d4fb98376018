/*
 * Code-behind for a XAML resource dictionary compiled at build time; the constructor loads its
 * XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Lorvenor.Comfort.Resources {
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Resources : ResourceDictionary {
        public Resources() {
            this.InitializeComponent();
        }
    }
}
