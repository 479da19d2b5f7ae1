namespace SoldaNex.Task
{
    /// <summary>
    /// Declares an interface that to operation object.
    /// </summary>
    public interface IOperation
    {
        /// <summary>
        /// Runs the work; progress goes to the subscriber given by RegisterOperationSubscriber.
        /// </summary>
        void ExecOperation();

        void RegisterOperationSubscriber(IOperationSubscriber subscriber);

        string GetName();
    }

    /// <summary>
    /// Declares an ineterface that to operation subscriber.
    /// </summary>
    public interface IOperationSubscriber
    {
        /// <summary>
        /// Percent of the work done; the range is not enforced by these interfaces.
        /// </summary>
        void ReceiveOperationProgress(int percent);

        void UpdateProgressInfo(string message);
    }
}
