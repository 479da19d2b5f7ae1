/*
 * Observer contract that receives an event as a sender, a string name and an argument.
 */
namespace SoldaNex.UI
{
	public interface IUIObserver
	{
		void NotifyEvent(object sender, string evt, object arg);
	}
}
