using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace SollaVex.Infrastructure.Async
{
    public static class AsyncHelpers
    {
        /// <summary>
        /// Runs async work to its end from synchronous code. The work's continuations run on the
        /// calling thread, so work that touches the caller's objects does not deadlock the way
        /// .Result on a UI thread would. Exceptions come out as thrown.
        /// </summary>
        public static T RunSync<T>(Func<Task<T>> task)
        {
            var previous = SynchronizationContext.Current;
            var context = new QueueSynchronizationContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                var work = task();
                work.ContinueWith(_ => context.Complete(), TaskScheduler.Default);
                context.RunUntilComplete();
                return work.GetAwaiter().GetResult();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private class QueueSynchronizationContext : SynchronizationContext
        {
            private readonly BlockingCollection<Tuple<SendOrPostCallback, object>> _queue = new BlockingCollection<Tuple<SendOrPostCallback, object>>();

            public override void Post(SendOrPostCallback d, object state)
            {
                try
                {
                    _queue.Add(Tuple.Create(d, state));
                }
                catch (InvalidOperationException)
                {
                    // Posted after the work ended: run it on the pool.
                    ThreadPool.QueueUserWorkItem(_ => d(state));
                }
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                throw new NotSupportedException("Send is not supported while running synchronously.");
            }

            public override SynchronizationContext CreateCopy() => this;

            public void Complete() => _queue.CompleteAdding();

            public void RunUntilComplete()
            {
                foreach (var item in _queue.GetConsumingEnumerable())
                {
                    item.Item1(item.Item2);
                }
            }
        }
    }
}
