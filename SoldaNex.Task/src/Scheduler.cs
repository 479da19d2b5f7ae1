using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Collections;

namespace SoldaNex.Task 
{
    /// <summary>
    /// Process notify event.
    /// </summary>
    public delegate void TaskNotifyHandler(Scheduler schd, ThreadStart task);
    
    /// <summary>
    /// Process exception event.
    /// </summary>
    public delegate void TaskExceptionHandler(Scheduler schd, ThreadStart task, Exception ex);

    /// <summary>
    /// Process each pool object complete event.
    /// </summary>
    public delegate void TaskPoolNotifyHandler(Scheduler schd, Object PoolObject);

    /// <summary>
    /// Process scheduler complete event.
    /// </summary>
    public delegate void SchedulerNotifyHanlder(Scheduler schd);

    /// <summary>
    /// Runs either one scheduled task or a capped pool of IPoolObject tasks, and raises every
    /// notification on the thread of the notify control.
    /// </summary>
    public class Scheduler : IDisposable
    {
        private ThreadStart _taskMain;
        private int _taskExecSeconds;
        private int _taskIntervalSeconds;
        private int _taskTimeoutSeconds;
        // single task control members
        private Thread _taskThread = null;
        private bool _runTaskOnce = false;
        private Thread _mainThread = null;
        private bool _scheduleAborted = false;
        // thread pool task control members
        private ArrayList _taskList = new ArrayList();
        private ArrayList _threadList = new ArrayList();
        /// <summary>
        /// Upper bound on live pool threads, checked once per monitor pass, so at most one new
        /// thread starts per second.
        /// </summary>
        private int _maxThreads = 10;
        private bool _poolAborted = false;
        private Thread _poolMonitorThread;
        // common members
        private Control _notifyContainer;
        private TaskNotifyHandler _completeHandler;
        private TaskExceptionHandler _exceptionHandler;
        private TaskPoolNotifyHandler _taskPoolCompleteHandler;
        private SchedulerNotifyHanlder _schdCompleteHandler;

        public Scheduler(Control notifyContainer, TaskNotifyHandler completeHandler, TaskExceptionHandler exceptionHandler)
        {
            _notifyContainer = notifyContainer;
            _completeHandler = completeHandler;
            _exceptionHandler = exceptionHandler;
        }

        public Scheduler(Control notifyContainer, TaskPoolNotifyHandler taskPoolCompleteHandler, SchedulerNotifyHanlder schdCompleteHandler)
        {
            _notifyContainer = notifyContainer;
            _taskPoolCompleteHandler = taskPoolCompleteHandler;
            _schdCompleteHandler = schdCompleteHandler;
        }

        /// <summary>
        /// A new value is read on the monitor's next pass, and threads already running are never
        /// stopped to honour a lower cap.
        /// </summary>
        public int MaxThreads
        {
            get { return _maxThreads; }
            set { _maxThreads = value; }
        }

        public int TaskCount
        {
            get
            {
                int result = 0;
                lock (_taskList.SyncRoot)
                {
                    result = _taskList.Count;                    
                }
                return result;
            }
        }

        public int ThreadCount
        {
            get
            {
                int result = 0;
                lock (_threadList.SyncRoot)
                {
                    result = _threadList.Count;
                }
                return result;
            }
        }

        public bool TaskRunning
        {
            get
            {
                // Reads true from start until the task thread is seen stopped, aborted on timeout,
                // or ended by EndTask.
                return (_taskThread != null);
            }
        }

        public bool DemonRunning
        {
            get 
            {
                return (_mainThread != null);
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Stops both modes because one instance can run a single task and a pool together.
            EndTask();
            EndTaskPool();
        }

        #endregion

        //--> Methods to operate task pool

        public void AddTask(object taskObject)
        {
            lock (_taskList.SyncRoot)
            {
                // Anything that is not an IPoolObject is dropped without error, so the queue only
                // ever holds pool objects.
                if (taskObject is IPoolObject)
                {
                    _taskList.Add(taskObject);
                }
            }
        }

        public void ClearTaskPool()
        {
            lock (_taskList.SyncRoot)
            {
                _taskList.Clear();
            }
        }

        /// <summary>
        /// Removes and returns the first Normal or High task in queue order, falling back to the
        /// head item; returns null when empty. High is not picked ahead of an earlier Normal.
        /// </summary>
        public object PeekTask()
        {
            object result = null;
            int index, i;
 
            lock (_taskList.SyncRoot)
            {
                if (_taskList.Count > 0)
                {
                    // find first task above low priority in List
                    index = -1;
                    for (i = 0; i < _taskList.Count; i++)
                    {
                        if ((_taskList[i] is IPoolObject) 
                            && (((IPoolObject)_taskList[i]).TaskPriority != PoolTaskPriority.Low))
                        {
                            index = i;
                            break;
                        }
                    }

                    // if can't find, use first task in List
                    if (index == -1)
                    {
                        index = 0;
                    }

                    result = _taskList[index];
                    _taskList.RemoveAt(index);

                }
            }

            return result;
        }

        public void BeginTaskPool()
        {
            // Restarting aborts the previous monitor and its workers first, so two monitors never
            // share the lists.
            EndTaskPool();

            _poolAborted = false;
            _poolMonitorThread = new Thread(new ThreadStart(this.MonitorTaskPool));
            _poolMonitorThread.Start();
        }

        public void EndTaskPool()
        {
            int i;
            PoolThreadObject threadObj;

            // Set before aborting so a monitor that is between checks leaves its loop as well.
            _poolAborted = true;

            if ((_poolMonitorThread != null) && (_poolMonitorThread.IsAlive))
            {
                _poolMonitorThread.Abort();
            }

            _poolMonitorThread = null;

            lock (_threadList.SyncRoot)
            {
                // Workers are aborted without sending their pool-complete notices.
                for (i = (_threadList.Count - 1); i >= 0; i--)
                {
                    threadObj = (PoolThreadObject)_threadList[i];
                    if ((threadObj.PoolThread != null) && (threadObj.PoolThread.IsAlive))
                    {
                        threadObj.PoolThread.Abort();
                    }
                }

                _threadList.Clear();
            }
        }

        /// <summary>
        /// Once per second, removes finished workers and reports each one, then starts at most one
        /// queued task if below the cap.
        /// </summary>
        public void MonitorTaskPool()
        {
            PoolThreadObject poolObject;
            Object taskObject;
            Thread poolThread;
            int i;
            ArrayList finished = new ArrayList();

            while (!_poolAborted)
            {
                finished.Clear();
                lock (_threadList.SyncRoot)
                {
                    // Walking backwards keeps the remaining indexes valid while items are removed.
                    for (i = (_threadList.Count - 1); i >= 0; i--)
                    {
                        poolObject = (PoolThreadObject)_threadList[i];
                        if (poolObject != null)
                        {
                            // Completion is reported for aborted workers too, so the handler
                            // cannot tell success from abort.
                            if ((poolObject.PoolThread.ThreadState == System.Threading.ThreadState.Stopped)
                                || (poolObject.PoolThread.ThreadState == System.Threading.ThreadState.Aborted)
                                )
                            {
                                _threadList.RemoveAt(i);
                                finished.Add(poolObject.PoolObject);
                            }
                        }
                        
                    }

                    if (_threadList.Count < _maxThreads)
                    {
                        // PeekTask takes the task lock while the thread lock is held; other code
                        // must take the two locks in this same order.
                        taskObject = PeekTask();
                        if ((taskObject != null) && (taskObject is IPoolObject))
                        {
                            poolThread = new Thread(new ThreadStart(((IPoolObject)taskObject).RunInPool));
                            _threadList.Add(new PoolThreadObject(poolThread, taskObject));
                            poolThread.Start();
                        }
                    }
                }

                // Reported once the lock is released, so a handler on the UI thread may read
                // ThreadCount while this thread waits in Invoke.
                foreach (object finishedObject in finished)
                {
                    NotifyTaskPoolComplete(finishedObject);
                }

                // The pool ends by itself once the queue is empty and every worker has stopped and
                // been reported above, an empty worker list included, so tasks added after that
                // wait for the next BeginTaskPool.
                if (TaskCount == 0)
                {
                    lock (_threadList.SyncRoot)
                    {
                        if (_threadList.Count == 0)
                        {
                            _poolAborted = true;
                        }
                    }

                }
                Thread.Sleep(1000);
            }
            // Also runs after EndTaskPool if the monitor sees the flag before its abort lands.
            NotifySchedulerComplete();
        }

        private void NotifyTaskPoolComplete(object poolObject)
        {
            if ((_notifyContainer != null) && (_taskPoolCompleteHandler != null))
            {
                try
                {
                    // Invoke blocks this thread until the UI thread runs the handler; failures, a
                    // disposed control among them, are swallowed.
                    _notifyContainer.Invoke(_taskPoolCompleteHandler, new object[] { this, poolObject });
                }
                catch
                {
                }
            }
        }

        private void NotifySchedulerComplete()
        {
            if ((_notifyContainer != null) && (_schdCompleteHandler != null))
            {
                try
                {
                    _notifyContainer.Invoke(_schdCompleteHandler, new object[] { this });
                }
                catch
                {
                }
            }
        }

        //-->Methods to operate single task

        private void InitSchedule()
        {
            _taskExecSeconds = 0;
            _taskIntervalSeconds = 0;
            _taskTimeoutSeconds = 0;
            _scheduleAborted = false;
        }

        private void NotifyTaskComplete()
        {
            if ((_notifyContainer != null) && (_completeHandler != null))
            {
                try
                {
                    // Waits for the UI thread; if the UI thread is itself blocked inside EndTask,
                    // both sides can wait on each other.
                    _notifyContainer.Invoke(_completeHandler, new object[] {this, _taskMain});
                }
                catch 
                {
                }
            }
        }

        private void NotifyException(Exception ex)
        {
            if ((_notifyContainer != null) && (_exceptionHandler != null))
            {
                try
                {
                    _notifyContainer.Invoke(_exceptionHandler, new object[] { this, _taskMain, ex });
                }
                catch
                {
                }
            }
        }

        public void EndTask()
        {
            _scheduleAborted = true;
            if ((_mainThread != null) && (_mainThread.IsAlive))
            {
                _mainThread.Abort();
            }
            _mainThread = null;

            if ((_taskThread != null) && (_taskThread.IsAlive))
            {
                _taskThread.Abort();
            }
            _taskThread = null;
        }

        /// <summary>
        /// Runs the task once and reports completion once, with no interval or timeout.
        /// </summary>
        public void BeginTaskOnce(ThreadStart task)
        {
            BeginTask(task, 0, 0, true);
        }

        /// <summary>
        /// The task starts now, then again once a run ends and more than the interval has passed;
        /// for example an interval of 5 gives about 6 seconds between runs. A timeout of 0 means no
        /// limit.
        /// </summary>
        public void BeginTaskInterval(ThreadStart task, int taskIntervalSeconds, int taskTimeoutSeconds)
        {
            BeginTask(task, taskIntervalSeconds, taskTimeoutSeconds, false);
        }

        private void BeginTask(ThreadStart task, int taskIntervalSeconds, int taskTimeoutSeconds, bool runOnce)
        {
            // Only one scheduled task per instance, so any earlier schedule is aborted before the
            // fields are overwritten.
            EndTask();

            InitSchedule();
            _taskMain = task;
            _taskIntervalSeconds = taskIntervalSeconds;
            _taskTimeoutSeconds = taskTimeoutSeconds;
            _runTaskOnce = runOnce;
            _taskThread = new Thread(new ThreadStart(this.RunTask));
            _taskThread.Start();
            _mainThread = new Thread(new ThreadStart(ScheduleMain));
            _mainThread.Start();
        }

        private void RunTask()
        {
            try
            {
                // DynamicInvoke wraps task exceptions in TargetInvocationException, so the inner
                // exception is the one reported; aborts are not reported.
                _taskMain.DynamicInvoke();
            }
            catch (System.Reflection.TargetInvocationException tie)
            {
                if ((tie.InnerException != null) && tie.InnerException.GetType() != typeof(ThreadAbortException))
                {
                    NotifyException(tie.InnerException);
                }
            }

        }

        /// <summary>
        /// Supervisor loop that ticks _taskExecSeconds once per second, which is both the time
        /// since the last run and the running time of the current run.
        /// </summary>
        private void ScheduleMain()
        {
            while (!_scheduleAborted)
            {
                // check if any task have been completed
                if ((_taskThread != null) && (_taskThread.ThreadState == System.Threading.ThreadState.Stopped))
                {
                    _taskThread = null;
                    _taskExecSeconds = 0;
                    if (_runTaskOnce)
                    {
                        _scheduleAborted = true;
                    }
                    NotifyTaskComplete();
                }

                if (!_runTaskOnce)
                {
                    if ((_taskThread == null) && (_taskExecSeconds > _taskIntervalSeconds))
                    {
                        _taskThread = new Thread(new ThreadStart(this.RunTask));
                        _taskThread.Start();
                        _taskExecSeconds = 0;
                    }
                    else if ((_taskTimeoutSeconds > 0) && (_taskThread != null) && (_taskExecSeconds > _taskTimeoutSeconds))
                    {
                        if (_taskThread.IsAlive)
                        {
                            _taskThread.Abort();
                        }
                        // No completion is reported for a run aborted on timeout; the next run
                        // waits a full interval again.
                        _taskThread = null;
                        _taskExecSeconds = 0;
                    }
                }

                Thread.Sleep(1000);
                _taskExecSeconds++;
            }
        }
    }
}
