namespace SoldaNex.Task
{
    /// <summary>
    /// Task that be executed must has thease priority.
    /// </summary>
    public enum PoolTaskPriority
    {
        /// <summary>
        /// PeekTask only tells Low apart from the rest; Normal and High are treated alike.
        /// </summary>
        Low = 0,
        Normal = 1,
        High = 2
    }

    /// <summary>
    /// The pool task objects should be implement this interface.
    /// </summary>
    public interface IPoolObject
    {
        /// <summary>
        /// Runs on its own pool thread, and the thread may be aborted when the pool ends.
        /// </summary>
        void RunInPool();

        PoolTaskPriority TaskPriority
        {
            get;
            set;
        }
    }
}
