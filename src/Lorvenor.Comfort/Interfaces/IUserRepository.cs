/*
 * Reports asynchronously whether the current user is authorized.
 */
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IUserRepository
	{
		Task<bool> GetIsAuthorized();
	}
}
