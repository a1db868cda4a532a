// The phone's UI thread: one dedicated thread that runs a work queue, installed as its
// SynchronizationContext. Forms.Init, run on it, takes it as the main thread, so
// BeginInvokeOnMainThread, StartTimer and the continuations of the app's awaits come back here.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace PhoneHost
{
    public sealed class UiThread : SynchronizationContext, IDisposable
    {
        readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue =
            new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;
        readonly Action<Exception> onError;
        readonly Stopwatch clock = Stopwatch.StartNew();
        long lastActivity;
        int running;
        int pendingOperations;

        /// <param name="onError">Gets each exception that escapes a work item (on the UI thread).</param>
        public UiThread(Action<Exception> onError)
        {
            this.onError = onError;
            thread = new Thread(Loop) { IsBackground = true, Name = "Phone UI" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        void Loop()
        {
            SetSynchronizationContext(this);
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                Interlocked.Exchange(ref running, 1);
                try
                {
                    callback(state);
                }
                catch (Exception e)
                {
                    onError(e);
                }
                finally
                {
                    Interlocked.Exchange(ref lastActivity, clock.ElapsedTicks);
                    Interlocked.Exchange(ref running, 0);
                }
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Exchange(ref lastActivity, clock.ElapsedTicks);
            try
            {
                queue.Add((d, state));
            }
            catch (InvalidOperationException)
            {
                // The phone is off: late timers and continuations are dropped.
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ =>
                {
                    try { d(state); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                }, null);
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public override SynchronizationContext CreateCopy() => this;

        // Async void methods started here count as work in progress until they end.
        public override void OperationStarted() => Interlocked.Increment(ref pendingOperations);

        public override void OperationCompleted() => Interlocked.Decrement(ref pendingOperations);

        /// <summary>Runs the function on the UI thread and returns its result.</summary>
        public T Invoke<T>(Func<T> function)
        {
            T result = default;
            Send(_ => result = function(), null);
            return result;
        }

        /// <summary>
        /// Waits until the queue is empty, nothing runs and nothing has run for the quiet period,
        /// and no async void method is still going (unless waitingForUser says the app waits for
        /// the user, e.g. an alert is open). Gives up after maxWait.
        /// </summary>
        public void WaitIdle(TimeSpan quiet, TimeSpan maxWait, Func<bool> waitingForUser)
        {
            var start = clock.Elapsed;
            while (clock.Elapsed - start < maxWait)
            {
                long sinceActivity = clock.ElapsedTicks - Interlocked.Read(ref lastActivity);
                if (queue.Count == 0 && Volatile.Read(ref running) == 0
                    && sinceActivity >= quiet.TotalSeconds * Stopwatch.Frequency
                    && (Volatile.Read(ref pendingOperations) <= 0 || waitingForUser()))
                    return;
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            queue.CompleteAdding();
            if (!IsCurrent)
                thread.Join(TimeSpan.FromSeconds(5));
        }
    }
}
