/*
 * Receives pushed values, handling each update as an awaitable task.
 */
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Interfaces
{
    public interface IAsyncObserver<in T>
    {
        Task OnUpdate(T data);
    }
}
