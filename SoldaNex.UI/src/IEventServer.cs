/*
 * Contract for checking for, and clearing, an event identified by its sender, string name and
 * argument.
 */
using System.Windows.Forms;

namespace SoldaNex.UI
{
	public interface IEventServer
	{
		bool FindEvent(object sender, string evt, object arg);
		void ClearEvent(object sender, string evt, object arg);
	}
}
