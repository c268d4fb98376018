/*
 * Shows native Android alert dialogs and keeps every dialog it shows in a list, so that all of
 * them can be dismissed together. Each public method queues work on the thread pool. That work
 * builds the dialog and then posts its display to the main thread, so the returned task finishes
 * before the dialog is on screen or answered. Button and cancel handlers report the user's choice
 * through the callback and then drop the dialog from the list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using Lorvenor.Comfort.Services;
using Android.Content;
using Android.Widget;
using Android.App;

namespace Lorvenor.Comfort.Droid.Services
{
	public class AlertService : IAlertService
	{
		/// <summary>
		/// A dialog is added on the main thread after it is shown and removed by the button or
		/// cancel handler that closes it.
		/// </summary>
		readonly List<AlertDialog> openDialogs = new List<AlertDialog>();

		public void CloseAllDialogs()
		{
			// Dismissing a dialog here does not run its button handlers, so no callback is
			// invoked; the list is cleared in one step afterwards.
			foreach (var alert in openDialogs)
				alert.Dismiss();

			openDialogs.Clear();
		}

		public async Task ShowMessageAsync(string title, string message)
		{
			await Task.Run(() =>
			{
				ShowAlert(title, message, "OK");
			});
		}

		public async Task ShowErrorAsync(string title, Exception error, string buttonText, Action<bool> callback, bool cancelableOnTouchOutside = false, bool cancelable = false)
		{
			await Task.Run(() =>
			{
				ShowAlert(title, error.ToString(), buttonText, callback: callback, cancelableOnTouchOutside: cancelableOnTouchOutside, cancelable: cancelable);
			});
		}

		public async Task ShowMessageAsync(string title, string message, string buttonText, Action<bool> callback, bool cancelableOnTouchOutside = false, bool cancelable = false)
		{
			await Task.Run(() =>
			{
				ShowAlert(title, message, buttonText, callback: callback, cancelableOnTouchOutside: cancelableOnTouchOutside, cancelable: cancelable);
			});
		}

		public async Task ShowMessageAsync(string title, string message, string buttonConfirmText, string buttonCancelText, Action<bool> callback, bool cancelableOnTouchOutside = false, bool cancelable = false)
		{
			await Task.Run(() =>
			{
				ShowAlert(title, 
						  message, 
				          buttonConfirmText, 
				          buttonCancelText, 
				          callback,
				          cancelableOnTouchOutside,
				          cancelable);
			});
		}

		internal void ShowAlert(string title, string content, string confirmButtonText = null, string cancelButtonText = null, Action<bool> callback = null, bool cancelableOnTouchOutside = false, bool cancelable = false)
		{
			var alert = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);

			alert.SetTitle(title);
			alert.SetMessage(content);

			if (!string.IsNullOrEmpty(confirmButtonText))
			{
				alert.SetPositiveButton(confirmButtonText, (sender, e) =>
				{
					callback?.Invoke(true);
					openDialogs.Remove((AlertDialog)sender);
				});
			}

			if (!string.IsNullOrEmpty(cancelButtonText))
			{
				alert.SetNegativeButton(cancelButtonText, (sender, e) =>
				{
					callback?.Invoke(false);
					openDialogs.Remove((AlertDialog)sender);
				});
			}


			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				var dialog = alert.Show();
				openDialogs.Add(dialog);

				dialog.SetCanceledOnTouchOutside(cancelableOnTouchOutside);
				dialog.SetCancelable(cancelable);

				// The cancel handler is wired only when the user is allowed to cancel. With no
				// button text and neither flag set, the dialog stays open until CloseAllDialogs.
				if (cancelableOnTouchOutside | cancelable)
				{
					dialog.CancelEvent += (sender, e) =>
					{
						callback?.Invoke(false);
						openDialogs.Remove((AlertDialog)sender);
					};
				}
			});
		}
	}
}
