/*
 * A source that subscribes an observer asynchronously and returns a disposable handle.
 */
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
	public interface IAsyncObservable<out T>
	{
        Task<System.IDisposable> Subscribe(IAsyncObserver<T> observer);
    }
}
