using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using SoldaNex.Task;
using Xunit;

namespace SoldaNex.Tests.Task
{
    public class SchedulerTests
    {
        private int _runs;
        private ArrayList _events = new ArrayList();

        private void Work() { Interlocked.Increment(ref _runs); }
        private void Fail() { Interlocked.Increment(ref _runs); throw new InvalidOperationException("task failed"); }
        private void Slow() { Thread.Sleep(60000); }

        private static Control NewNotifier()
        {
            Control c = new Control();
            c.CreateControl();
            IntPtr h = c.Handle;
            return c;
        }

        // Pumps this thread's messages, so the Scheduler's Invoke calls reach the handlers.
        private static void PumpUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void RunsOnceAndReportsCompletion()
        {
            Control c = NewNotifier();
            Scheduler s = new Scheduler(c, delegate(Scheduler sc, ThreadStart t) { _events.Add("done"); },
                delegate(Scheduler sc, ThreadStart t, Exception ex) { _events.Add(ex.Message); });
            s.BeginTaskOnce(new ThreadStart(Work));
            PumpUntil(delegate { return _events.Count > 0 && !s.DemonRunning; }, 10);
            Thread.Sleep(1500);
            Assert.Equal(1, _runs);
            Assert.Equal(new object[] { "done" }, _events.ToArray());
            s.Dispose();
        }

        [Fact]
        public void RunsAtAnIntervalAndReportsEveryRunsException()
        {
            Control c = NewNotifier();
            Scheduler s = new Scheduler(c, delegate(Scheduler sc, ThreadStart t) { },
                delegate(Scheduler sc, ThreadStart t, Exception ex) { _events.Add(ex.Message); });
            s.BeginTaskInterval(new ThreadStart(Fail), 0, 0);
            PumpUntil(delegate { return _events.Count >= 2; }, 15);
            s.EndTask();
            Assert.True(_runs >= 2);
            Assert.True(_events.Count >= 2);
            Assert.Equal("task failed", _events[1]);
            Assert.False(s.TaskRunning);
            Assert.False(s.DemonRunning);
        }

        [Fact]
        public void EndTaskStopsARunningTask()
        {
            Scheduler s = new Scheduler(null, (TaskNotifyHandler)null, null);
            s.BeginTaskOnce(new ThreadStart(Slow));
            Assert.True(s.TaskRunning);
            s.EndTask();
            Assert.False(s.TaskRunning);
            Assert.False(s.DemonRunning);
        }

        private class PoolItem : IPoolObject
        {
            public ArrayList Ran;
            public string Name;
            private PoolTaskPriority _priority = PoolTaskPriority.Normal;
            public void RunInPool() { lock (Ran) { Ran.Add(Name); } }
            public PoolTaskPriority TaskPriority { get { return _priority; } set { _priority = value; } }
        }

        [Fact]
        public void PoolRunsQueuedObjectsAndPicksNormalBeforeLow()
        {
            ArrayList ran = new ArrayList();
            Control c = NewNotifier();
            bool complete = false;
            ArrayList finished = new ArrayList();
            // the handler runs on the UI thread and may read the pool's thread count
            Scheduler s = new Scheduler(c, delegate(Scheduler sc, object o) { int running = sc.ThreadCount; finished.Add(o); },
                delegate(Scheduler sc) { complete = true; });
            PoolItem low = new PoolItem(); low.Ran = ran; low.Name = "low"; low.TaskPriority = PoolTaskPriority.Low;
            PoolItem normal = new PoolItem(); normal.Ran = ran; normal.Name = "normal";
            s.AddTask(low);
            s.AddTask("not a pool object");
            s.AddTask(normal);
            Assert.Equal(2, s.TaskCount);
            Assert.Same(normal, s.PeekTask());
            s.AddTask(normal);
            s.BeginTaskPool();
            PumpUntil(delegate { return complete; }, 20);
            Assert.True(complete);
            Assert.Equal(2, finished.Count);
            Assert.True(ran.Contains("low"));
            Assert.True(ran.Contains("normal"));
        }
    }
}
