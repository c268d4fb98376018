/*
 * Supplies service UUIDs asynchronously; the cached flag defaults to true.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IUuidRepository
	{
		Task<ICollection<Guid>> GetServiceUuids(bool cached = true);
	}
}
