/*
 * Signs the user in through ADAL, reusing a single cached account's authority when there is one.
 * Signing out clears the token cache and all WebView cookies.
 */
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System;
using System.Linq;
using System.Threading.Tasks;
using Plugin.CurrentActivity;
using Android.Webkit;
using Lorvenor.Comfort.Interfaces;

namespace Lorvenor.Comfort.Droid.Services
{
	public class Authenticator : IAuthenticator
	{
		private const string Tenant = "tenant.example";
		private const string ClientId = "YOUR_CLIENT_ID";

		private static readonly string Authority = "https://login.microsoftonline.com/common";

		public void SignOut()
		{
			try
			{
				ClearCache();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public async Task<AuthenticationResult> Authenticate(string resourceUri, string returnUri)
		{
			try
			{
				AuthenticationContext authenticationContext = new AuthenticationContext(Authority);

				// If cached tokens belong to more than one UniqueId, the cache is cleared and the
				// common authority is used. With exactly one, a new context targets that token's
				// own authority.
				if (authenticationContext.TokenCache.ReadItems().Any())
				{
					var items = authenticationContext.TokenCache.ReadItems();

					if (items.GroupBy(g => g.UniqueId).Count() > 1)
						ClearCache();
					else
						authenticationContext = new AuthenticationContext(authenticationContext.TokenCache.ReadItems().First().Authority);
				}

				var currentActivity = CrossCurrentActivity.Current.Activity;
				// The current activity is handed to ADAL to host the interactive sign-in.
				PlatformParameters platformParameters = new PlatformParameters(currentActivity);

				return await authenticationContext.AcquireTokenAsync(resourceUri, ClientId, new Uri(returnUri), platformParameters);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void ClearCache()
		{
			var authenticationContext = new AuthenticationContext(Authority);

			authenticationContext.TokenCache.Clear();
			CookieManager.Instance.RemoveAllCookie();
		}
	}
}
