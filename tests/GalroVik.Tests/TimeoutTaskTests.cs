/*
 * Runs MyTimeoutTask with fast, slow, void and throwing workers and checks the returned value,
 * IsTimedOut and how errors come back.
 */
using System;
using System.Threading;
using GalroVik.FW.Classe;
using Xunit;

namespace GalroVik.Tests
{
    public class TimeoutTaskTests
    {
        [Fact]
        public void LaTacheFinitOuRendLaValeurDuDelai()
        {
            // Arguments are the worker, the limit in milliseconds and, for the generic form, the
            // value returned when the limit is reached.
            using (var rapide = new MyTimeoutTask<int>(() => 42, 2000, -1))
            {
                Assert.Equal(42, rapide.ExecuteTask());
                Assert.False(rapide.IsTimedOut);
            }
            // The worker sleeps 2000 ms against a 50 ms limit, so -1 comes back and IsTimedOut is
            // set.
            using (var lente = new MyTimeoutTask<int>(() => { Thread.Sleep(2000); return 42; }, 50, -1))
            {
                Assert.Equal(-1, lente.ExecuteTask());
                Assert.True(lente.IsTimedOut);
            }
            int fait = 0;
            using (var action = new MyTimeoutTask(() => fait = 1, 2000))
            {
                action.ExecuteTask();
                Assert.False(action.IsTimedOut);
            }
            Assert.Equal(1, fait);

            // a worker that throws hands its own error back, in one AggregateException
            using (var echec = new MyTimeoutTask(() => throw new InvalidOperationException("échec"), 2000))
            {
                Assert.IsType<InvalidOperationException>(Assert.Throws<AggregateException>(() => echec.ExecuteTask()).InnerException);
                // A failure inside the limit is not counted as a timeout.
                Assert.False(echec.IsTimedOut);
            }
            using (var echec = new MyTimeoutTask<int>(() => throw new InvalidOperationException("échec"), 2000, -1))
            {
                Assert.IsType<InvalidOperationException>(Assert.Throws<AggregateException>(() => echec.ExecuteTask()).InnerException);
            }
        }
    }
}
