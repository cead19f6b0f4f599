using SollaVex.Infrastructure.Async;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SollaVex.Tests.Infrastructure
{
    public class AsyncTests
    {
        [Fact]
        public async Task AsyncCommand_CannotRunAgainWhileRunning()
        {
            var gate = new TaskCompletionSource<bool>();
            var runs = 0;
            var changes = 0;
            var command = new AsyncCommand(async () => { runs++; await gate.Task; });
            command.CanExecuteChanged += (s, e) => changes++;

            var first = command.ExecuteAsync();
            Assert.False(command.CanExecute());
            await command.ExecuteAsync();
            gate.SetResult(true);
            await first;

            Assert.Equal(1, runs);
            Assert.True(command.CanExecute());
            Assert.Equal(2, changes);
        }

        [Fact]
        public async Task AsyncCommand_DoesNothingWhenItsConditionSaysNo()
        {
            var runs = 0;
            var command = new AsyncCommand(() => { runs++; return Task.CompletedTask; }, () => false);

            await command.ExecuteAsync();

            Assert.Equal(0, runs);
        }

        [Fact]
        public async Task AsyncCommand_FailureReachesTheCallerAndFreesTheCommand()
        {
            var command = new AsyncCommand<string>(p => throw new InvalidOperationException(p));

            var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => command.ExecuteAsync("True"));

            Assert.Equal("True", ex.Message);
            Assert.True(command.CanExecute("True"));
        }

        [Fact]
        public async Task FireAndForgetSafeAsync_HandsTheFailureToTheHandler()
        {
            var handled = new TaskCompletionSource<Exception>();

            Task.FromException(new TimeoutException()).FireAndForgetSafeAsync(handled.SetResult);

            Assert.IsType<TimeoutException>(await handled.Task);
        }

        [Fact]
        public void RunSync_ReturnsTheResultWithContinuationsOnTheCallingThread()
        {
            var caller = Thread.CurrentThread.ManagedThreadId;
            var continuedOn = -1;

            var result = AsyncHelpers.RunSync(async () =>
            {
                await Task.Delay(10);
                continuedOn = Thread.CurrentThread.ManagedThreadId;
                return 42;
            });

            Assert.Equal(42, result);
            Assert.Equal(caller, continuedOn);
        }

        [Fact]
        public void RunSync_ThrowsTheWorksException()
        {
            Assert.Throws<ArgumentException>(() => AsyncHelpers.RunSync<int>(async () =>
            {
                await Task.Yield();
                throw new ArgumentException("zły identyfikator");
            }));
        }
    }
}
