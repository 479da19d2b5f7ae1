/*
 * Event data carrying a name and a ManualResetEvent supplied by whoever raises the event; every
 * holder of these args gets the same event object, so setting it is visible to all threads waiting
 * on it.
 */
namespace SoldaNex.Spider
{
    using System;
    using System.Threading;

    public class TaskEventArgs : EventArgs
    {
        private string _eventName;
        private ManualResetEvent _syncEvent;

        public TaskEventArgs(string eventName, ManualResetEvent syncEvent)
        {
            this._eventName = eventName;
            this._syncEvent = syncEvent;
        }

        public string EventName
        {
            get
            {
                return this._eventName;
            }
        }

        public ManualResetEvent SyncEvent
        {
            get
            {
                return this._syncEvent;
            }
        }
    }
}
