// Stand-in for the Mono.Android types that Droid/ and MainActivity call. Nothing of Android runs
// here: the phone's state is StandIns.Phone, dialogs and screens are printed to the console.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIns;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Android renumbers library resources here; the stand-in keeps the designer's values.</summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        public const string LocationService = "location";

        /// <summary>
        /// Only the location service exists in this stub, and any other name gives null; Android
        /// also returns its other system services.
        /// </summary>
        public virtual object GetSystemService(string name) =>
            name == LocationService ? new Locations.LocationManager() : null;

        /// <summary>Android would open the screen the intent names; the stand-in prints its action.</summary>
        public virtual void StartActivity(Intent intent) => Console.WriteLine($"[Android] start activity {intent.Action}");
    }

    public class Intent
    {
        public Intent(string action) => Action = action;

        public string Action { get; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) => Which = which;

        public int Which { get; }
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}

namespace Android.Locations
{
    public class LocationManager
    {
        public const string GpsProvider = "gps";

        /// <summary>
        /// Only the GPS provider can report enabled in this stub; Android also reports the network
        /// and other providers.
        /// </summary>
        public bool IsProviderEnabled(string provider) => provider == GpsProvider && Phone.Location;
    }
}

namespace Android.Bluetooth
{
    public class BluetoothAdapter
    {
        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        /// <summary>
        /// In this stub the state changes at once and true is always returned. On Android, enabling
        /// is asynchronous and can return false, and DefaultAdapter is null on devices without
        /// Bluetooth.
        /// </summary>
        public bool Enable() => Phone.Bluetooth = true;

        public bool Disable() => !(Phone.Bluetooth = false);
    }
}

namespace Android.Webkit
{
    public class CookieManager
    {
        private readonly Dictionary<string, string> cookies = new Dictionary<string, string>();

        public static CookieManager Instance { get; } = new CookieManager();

        /// <summary>
        /// This stub stores the whole string under the exact URL. Android merges a single cookie
        /// into those already set, and GetCookie matches by domain and path.
        /// </summary>
        public void SetCookie(string url, string value)
        {
            lock (cookies) cookies[url] = value;
        }

        public string GetCookie(string url)
        {
            lock (cookies) return cookies.TryGetValue(url, out var value) ? value : null;
        }

        public void RemoveAllCookie()
        {
            lock (cookies) cookies.Clear();
        }
    }
}

namespace Android.Widget
{
    public class Button
    {
        private readonly Action click;

        internal Button(string text, Action click)
        {
            Text = text;
            this.click = click;
        }

        public string Text { get; }

        public bool PerformClick()
        {
            click();
            return true;
        }
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.OS;
    using Android.Widget;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }

        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>What Android does when it starts the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    public enum DialogButtonType
    {
        Negative = -2,
        Positive = -1,
    }

    /// <summary>A dialog stays on screen (StandIns.Phone.Dialogs) until a button is pressed, it is dismissed or cancelled.</summary>
    public class AlertDialog
    {
        private readonly Dictionary<int, Button> buttons = new Dictionary<int, Button>();
        private bool cancelable = true;
        private bool canceledOnTouchOutside = true;

        private AlertDialog(Builder builder)
        {
            Title = builder.Title;
            Message = builder.Message;
            foreach (var button in builder.Buttons)
            {
                var which = button.Key;
                var handler = button.Value.Item2;
                buttons[which] = new Button(button.Value.Item1, () =>
                {
                    handler?.Invoke(this, new DialogClickEventArgs(which));
                    Dismiss();
                });
            }
        }

        public event EventHandler CancelEvent;

        public string Title { get; }

        public string Message { get; }

        public Button GetButton(int whichButton) => buttons.TryGetValue(whichButton, out var button) ? button : null;

        public void SetCancelable(bool flag) => cancelable = flag;

        public void SetCanceledOnTouchOutside(bool cancel) => canceledOnTouchOutside = cancel;

        public void Dismiss()
        {
            lock (Phone.Dialogs) Phone.Dialogs.Remove(this);
        }

        /// <summary>The back key or a touch outside: cancels only where the dialog allows it.</summary>
        public void Cancel()
        {
            // Android's cancel() always cancels when called. Here it returns early when both flags
            // are false, and a back key is not told apart from an outside touch.
            if (!cancelable && !canceledOnTouchOutside) return;
            Dismiss();
            CancelEvent?.Invoke(this, EventArgs.Empty);
        }

        public class Builder
        {
            internal readonly Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> Buttons =
                new Dictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();

            public Builder(Context context)
            {
            }

            internal string Title { get; private set; }

            internal string Message { get; private set; }

            public Builder SetTitle(string title)
            {
                Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                Message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                Buttons[(int)DialogButtonType.Positive] = Tuple.Create(text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                Buttons[(int)DialogButtonType.Negative] = Tuple.Create(text, handler);
                return this;
            }

            public AlertDialog Show()
            {
                var dialog = new AlertDialog(this);
                var texts = string.Join(" | ", Buttons.OrderByDescending(b => b.Key).Select(b => b.Value.Item1));
                Console.WriteLine($"[Dialog] {Title}: {Message} [{texts}]");
                lock (Phone.Dialogs) Phone.Dialogs.Add(dialog);
                return dialog;
            }
        }
    }
}
