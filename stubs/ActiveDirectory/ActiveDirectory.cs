// Stand-in for ADAL and the sign-in service behind it: the served package's netstandard build has
// no PlatformParameters(Activity), and its Android build needs Android. AcquireTokenAsync signs in
// the account that the setting COMFORT_ACCOUNT names (by default anna@lorvenor.example, an account
// that the backend stand-in authorizes), with no password and no network: the sign-in page leaves
// a cookie, the account goes into the token cache that all contexts share, and the access token
// names the account.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Webkit;

namespace Microsoft.IdentityModel.Clients.ActiveDirectory
{
    public interface IPlatformParameters
    {
    }

    public class PlatformParameters : IPlatformParameters
    {
        public PlatformParameters(Activity callerActivity)
        {
        }
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(string accessToken) => AccessToken = accessToken;

        public string AccessToken { get; }
    }

    public class TokenCacheItem
    {
        internal TokenCacheItem(string authority, string uniqueId)
        {
            Authority = authority;
            UniqueId = uniqueId;
        }

        public string Authority { get; }

        public string UniqueId { get; }
    }

    public class TokenCache
    {
        private readonly List<TokenCacheItem> items = new List<TokenCacheItem>();

        public static TokenCache DefaultShared { get; } = new TokenCache();

        public IEnumerable<TokenCacheItem> ReadItems()
        {
            lock (items) return items.ToList();
        }

        public void Clear()
        {
            lock (items) items.Clear();
        }

        internal void Add(TokenCacheItem item)
        {
            lock (items)
            {
                items.RemoveAll(i => i.UniqueId == item.UniqueId && i.Authority == item.Authority);
                items.Add(item);
            }
        }
    }

    public class AuthenticationContext
    {
        public AuthenticationContext(string authority) => Authority = authority;

        public string Authority { get; }

        public TokenCache TokenCache => TokenCache.DefaultShared;

        public Task<AuthenticationResult> AcquireTokenAsync(string resource, string clientId, Uri redirectUri, IPlatformParameters parameters)
        {
            var account = Environment.GetEnvironmentVariable("COMFORT_ACCOUNT") ?? "anna@lorvenor.example";
            CookieManager.Instance.SetCookie(Authority, "signed-in=" + account);
            TokenCache.Add(new TokenCacheItem(Authority, account));
            return Task.FromResult(new AuthenticationResult(account));
        }
    }
}
