/*
 * Checks that EventTimer collapses a quick burst of updates into one run of its action, using the
 * newest value, and that a later update runs the action again.
 */
using System.Threading;
using Lorvenor.Comfort.Utils;
using Xunit;
using static Comfort.Tests.AppFixture;

namespace Comfort.Tests
{
    public class EventTimerTests
    {
        [Fact]
        public void BurstRunsTheActionOnceWithTheNewestValueAndALaterUpdateRunsItAgain()
        {
            var runs = 0;
            var seen = 0;
            // Declared as null first so the lambda can read timer.Value, because C# will not let a
            // local be used inside its own initializer.
            EventTimer<int> timer = null;
            timer = new EventTimer<int>(() =>
            {
                seen = timer.Value;
                Interlocked.Increment(ref runs);
            }, 100);

            timer.Update(1);
            timer.Update(2);
            timer.Update(3);
            Eventually(() => runs == 1);
            // The sleep gives any extra runs time to happen, so the exact count after it shows
            // that the three updates caused only one run.
            Thread.Sleep(500);
            Assert.Equal(1, runs);
            Assert.Equal(3, seen);

            timer.Update(4);
            Eventually(() => runs == 2);
            Thread.Sleep(500);
            Assert.Equal(2, runs);
            Assert.Equal(4, seen);
        }
    }
}
