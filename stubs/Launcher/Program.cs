// Stand-in for Android's part in starting the app: creates MainActivity and has it created as
// Android would, then keeps the app running. Each line typed (Enter) prints the text of the page
// on screen (its visible labels, and its visible buttons in brackets); end of input ends it.
// Usage: Launcher [PHONE.json], where the file gives the phone's state (see stubs/Android/Phone.cs).
using System;
using Lorvenor.Comfort.Droid;
using StandIns;
using Xamarin.Forms;

if (args.Length > 0)
{
    Phone.Load(args[0]);
}

new MainActivity().PerformCreate(null);
Console.WriteLine("The app is running: Enter prints the screen's text, end of input quits.");
while (Console.ReadLine() != null)
{
    var page = ((NavigationPage)Application.Current.MainPage).CurrentPage;
    Console.WriteLine($"== {page.Title} ==");
    foreach (var text in Screen.Texts(page))
    {
        Console.WriteLine(text);
    }
}
