/*
 * Contract through which an object receives a reference to an IEventServer.
 */
using System.Windows.Forms;

namespace SoldaNex.UI
{
	public interface IEventClient
	{
		void RegisterEventServer(IEventServer server);
	}
}
