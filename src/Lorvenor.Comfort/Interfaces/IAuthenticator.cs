/*
 * Signs in for a resource and return URI, yielding an ADAL result, and signs out.
 */
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IAuthenticator
	{
		void SignOut();
		Task<AuthenticationResult> Authenticate(string resourceUri, string returnUri);
	}
}
