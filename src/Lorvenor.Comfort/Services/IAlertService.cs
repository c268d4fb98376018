/*
 * Dialog contract for informational, error and confirm-or-cancel messages. In the Android
 * implementation the task completes once the dialog is queued. The callback receives true for
 * confirm and false for the cancel button or a cancel.
 */
using System;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Services
{
	public interface IAlertService
	{
		void CloseAllDialogs();
		Task ShowMessageAsync(string title, string message);
		Task ShowErrorAsync(string title, Exception error, string buttonText, Action<bool> closeAction, bool cancelableOnTouchOutside = false, bool cancelable= false);
		Task ShowMessageAsync(string title, string message, string buttonText, Action<bool> closeAction, bool cancelableOnTouchOutside = false, bool cancelable = false);
		Task ShowMessageAsync(string title, string message, string buttonConfirmText, string buttonCancelText, Action<bool> closeAction, bool cancelableOnTouchOutside = false, bool cancelable = false);
	}
}
