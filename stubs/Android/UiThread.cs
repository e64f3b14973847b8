// Stand-in for the phone's main thread (Android's Looper): one thread running posted work in order.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Host
{
    public sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread thread;
        readonly Action afterEach;
        readonly Action<Exception> crash;
        int pending;
        long lastWork = Environment.TickCount64;

        internal UiThread(Action afterEach, Action<Exception> crash)
        {
            this.afterEach = afterEach;
            this.crash = crash;
            HttpWatch.Start();
            thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>
        /// A post made after Stop is dropped with no error and never runs. Android's Handler.post
        /// on a looper that has quit instead returns false.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state)
        {
            BeginWork();
            try
            {
                queue.Add((d, state));
            }
            catch (InvalidOperationException)
            {
                EndWork();
            }
        }

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

        // Runs the action on the main thread and waits for it; its exception comes back to the caller.
        public void Invoke(Action action)
        {
            if (IsCurrent)
            {
                action();
                return;
            }
            if (queue.IsAddingCompleted)
                throw new InvalidOperationException("the phone is shut down");
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(_ =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                }, null);
                // The 60-second timeout that throws TimeoutException has no counterpart on
                // Android. There, a blocked main thread leads to an "application not responding"
                // report instead.
                if (!done.Wait(TimeSpan.FromSeconds(60)))
                    throw new TimeoutException("the main thread is blocked");
            }
            error?.Throw();
        }

        public T Invoke<T>(Func<T> func)
        {
            var result = default(T);
            Invoke(() => { result = func(); });
            return result;
        }

        internal void BeginWork() => Interlocked.Increment(ref pending);

        internal void EndWork()
        {
            Volatile.Write(ref lastWork, Environment.TickCount64);
            Interlocked.Decrement(ref pending);
        }

        // True once nothing is queued, running or loading over HTTP for quietMs; false after maxMs.
        public bool WaitQuiet(int quietMs = 300, int maxMs = 10000)
        {
            if (IsCurrent)
                throw new InvalidOperationException("WaitQuiet on the main thread");
            var clock = Stopwatch.StartNew();
            while (clock.ElapsedMilliseconds < maxMs)
            {
                if (Volatile.Read(ref pending) > 0 || HttpWatch.InFlight > 0)
                    Volatile.Write(ref lastWork, Environment.TickCount64);
                else if (Environment.TickCount64 - Volatile.Read(ref lastWork) >= quietMs)
                    return true;
                Thread.Sleep(20);
            }
            return false;
        }

        internal bool Stopped => queue.IsAddingCompleted;

        internal void Stop() => queue.CompleteAdding();

        void Loop()
        {
            SetSynchronizationContext(this);
            foreach (var (callback, state) in queue.GetConsumingEnumerable())
            {
                // An exception from posted work goes to crash, and this loop then moves on to the
                // next item. Android's looper instead lets an uncaught main-thread exception end
                // the process by default.
                try { callback(state); }
                catch (Exception e) { crash(e); }
                try { afterEach(); }
                catch (Exception e) { crash(e); }
                EndWork();
            }
        }

        // Counts this process's HTTP requests that have not yet answered.
        sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            static int started, inFlight;

            internal static int InFlight => Volatile.Read(ref inFlight);

            internal static void Start()
            {
                if (Interlocked.Exchange(ref started, 1) == 0)
                    DiagnosticListener.AllListeners.Subscribe(new HttpWatch());
            }

            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                    listener.Subscribe(this, name => name.StartsWith("System.Net.Http.HttpRequestOut"));
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key.EndsWith(".Start"))
                    Interlocked.Increment(ref inFlight);
                else if (e.Key.EndsWith(".Stop"))
                    Interlocked.Decrement(ref inFlight);
            }

            public void OnCompleted() { }

            public void OnError(Exception error) { }
        }
    }
}
