using System;
using System.Threading.Tasks;

namespace SollaVex.Infrastructure.Async
{
    public static class TaskUtilities
    {
        /// <summary>
        /// Lets a task run on without being awaited. A failure goes to the handler, or to the log
        /// when there is none, instead of being lost.
        /// </summary>
        public static async void FireAndForgetSafeAsync(this Task task, Action<Exception> handler = null)
        {
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                if (handler != null)
                {
                    handler(ex);
                }
                else
                {
                    Logger.Error(ex);
                }
            }
        }
    }
}
