/*
 * Wraps one HttpClient. Its base address and JSON Accept header are set once at construction, and
 * AttachAuthenticationToken fills its Bearer Authorization header. That method asks the
 * IAuthenticator from the Xamarin.Forms DependencyService for a token for the stored resource and
 * return URIs, so callers await it before sending requests that need the header. Dispose releases
 * the inner client.
 */
using Lorvenor.Comfort.Interfaces;
using Lorvenor.Comfort.Services;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Lorvenor.Comfort.Clients
{
    public class HttpClientWrapper : IDisposable
    {
        public System.Net.Http.HttpClient HttpClient { get; }
        private string ResourceUri { get; }
        private string BaseUri { get; }
        private string ReturnUri { get; }

        public HttpClientWrapper(string resourceUri, string baseUri, string returnUri)
        {
            ResourceUri = resourceUri;
            BaseUri = baseUri;
            ReturnUri = returnUri;

            // new Uri throws if BaseUri is null or not a valid absolute URI, so construction fails
            // on such input.
            HttpClient = new System.Net.Http.HttpClient {BaseAddress = new Uri(BaseUri)};
            HttpClient.DefaultRequestHeaders.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));
        }

        /// <summary>
        /// Attaches the authentication token.
        /// </summary>
        public async Task AttachAuthenticationToken()
        {
            var authenticator = DependencyService.Get<IAuthenticator>();
            IAlertService alertService = DependencyService.Get<IAlertService>();

            try
            {
                var authenticationResult = await authenticator.Authenticate(ResourceUri, ReturnUri);
                // Replaces any earlier Authorization header, so a repeat call refreshes the token
                // on the same client.
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer",
                    authenticationResult.AccessToken);
            }
            catch (Exception e)
            {
                // Failures are shown as an alert and not rethrown, and the Authorization header
                // keeps its previous value.
                await alertService.ShowErrorAsync("Authentication error", e, "Ok", b => { return; }, false, false);
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            HttpClient?.Dispose();
        }
    }
}
