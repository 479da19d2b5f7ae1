/*
 * Contract through which an IUIObserver registers to receive notifications.
 */
using System.Windows.Forms;

namespace SoldaNex.UI
{
	public interface IUINotifier
	{
		void RegisterUIObserver(IUIObserver obs);
	}
}
