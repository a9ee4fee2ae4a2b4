using System;
using System.Threading;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client {

    /// <summary>
    /// Runs enqueued actions one at a time on a single background consumer thread; WaitFor runs on
    /// the caller's thread but shares the same execution lock, so it never overlaps a queued
    /// action.
    /// </summary>
    public class RequestQueue {
        private readonly object _locker;
        private readonly object _executelocker;
        private Thread _consumer;
        private Queue<Action> _q = new Queue<Action>();
        
        public RequestQueue() {
            _locker = new object(); _executelocker = new object();
            _consumer = new Thread(this.Consume) { IsBackground = true };
            _consumer.Start();
        }
        /// <summary>
        /// Enqueues an action to be executed. The action is executed whenever the resource is not busy.
        /// </summary>
        /// <param name="item"></param>
        public void Enqueue(Action item) {
            lock (_locker) {
                if (item != null) {
                    _q.Enqueue(item);
                    // Wakes the consumer if it is blocked waiting for an item; null items are
                    // never queued.
                    Monitor.Pulse(_locker);
                }
            }
        }

        /// <summary>
        /// Waits for action to be executed. If resource is busy, forces the thread to wait.
        /// </summary>
        /// <param name="item"></param>
        public void WaitFor(Action item) {
            // Blocks until no queued action is running, then runs the action on the calling
            // thread; exceptions from it reach the caller.
            lock(_executelocker) {
                item();
            }            
        }
        private void Consume() {
            while (true) {
                Action item = null;
                lock (_locker) {
                    while (_q.Count == 0) Monitor.Wait(_locker);
                    item = _q.Dequeue();
                }
                // Only non-null items are ever enqueued, so this return never happens in practice
                // and the thread runs for the process lifetime.
                if (item == null) return;
                lock (_executelocker) {
                    // Exceptions are swallowed so that one failing request does not end the
                    // consumer thread.
                    try { item(); }
                    catch (Exception) { }
                }
            }
        }
        private static void SafeExecute(Action a, out  Exception exception) {
            exception = null;
            try { a(); }
            catch (Exception e) { exception = e; }
        }
    }
}
