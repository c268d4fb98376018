/*
 * Debounces a stream of values. The first Update starts a one-shot timer, and later Updates before
 * it fires only overwrite Value. When the interval elapses the stored callback runs once, and the
 * next Update starts a new cycle. The callback gets no argument, so it must read Value or its own
 * state.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Threading.Tasks;

namespace Lorvenor.Comfort.Utils
{
    public class EventTimer<T>
    {
        private readonly Timer timer;

        private readonly Action postExpireAction;
        private readonly Func<Task> postExpireAwaitableAction;

        private EventTimer(int interval)
        {
            // AutoReset false makes each Start raise Elapsed only once; the interval is in
            // milliseconds.
            timer = new Timer
            {
                Interval = interval,
                AutoReset = false
            };
            timer.Elapsed += Expired;
        }

        public EventTimer(Action postExpireAction, int interval = 500) : this(interval)
        {
            this.postExpireAction = postExpireAction;
        }

        public EventTimer(Func<Task> postExpireAwaitableAction, int interval = 500) : this(interval)
        {
            this.postExpireAwaitableAction = postExpireAwaitableAction;
        }

        public bool Enabled => timer.Enabled;
        public T Value { get; private set; }
        [SuppressMessage("ReSharper", "UnusedParameter.Local")]
        private async void Expired(object source, ElapsedEventArgs e)
        {
            postExpireAction?.Invoke();
            if (postExpireAwaitableAction != null)
            {
                await postExpireAwaitableAction();
            }
        }

        public void Update(T value)
        {
            if(!timer.Enabled)
                timer.Start();

            Value = value;
        }
    }
}
