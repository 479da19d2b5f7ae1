/*
 * Gives a PopWinNotifier a fixed look and layout: size, colours, border, bold title, close-button
 * position and content padding.
 */
namespace SoldaNex.Reminder.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 设置弹出通知窗口的外观
	/// </summary>
	public class PopWinHelper
	{
		public PopWinHelper()
		{
			
		}

		public static void InitializePopWin(PopWinNotifier popWin)
		{
			popWin.Size = new Size(250, 140);
			popWin.BackColor = Color.FromArgb(232, 242, 254);
			popWin.pnlBack.BorderColor = Color.SteelBlue;
			popWin.lblTitle.Height = 22;
			popWin.lblTitle.Font = new Font(popWin.Font, FontStyle.Bold);
			// Uses popWin.Width, so it must follow the resize; at width 250 the close box sits at
			// x=230.
			popWin.lblClose.SetBounds(popWin.Width - 20, 2, 18, 18);
			popWin.lblContent.Padding = new Padding(8);
		}
	}
}
