/*
 * A panel that draws its own one-pixel border in BorderColor, which is black by default, but only
 * when BorderStyle is None.
 */
namespace SoldaNex.Reminder.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	public class CustomPanel : Panel
	{
		private Color _borderColor=Color.Black;

		public Color BorderColor
		{
			get
			{
				return this._borderColor;
			}
			set
			{
				this._borderColor=value;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			if(this.BorderStyle==BorderStyle.None)
			{
				// Width-1 and Height-1 keep the right and bottom edges inside the visible area.
				e.Graphics.DrawRectangle(new Pen(BorderColor,1.0f),0,0,Width-1,Height-1);
			}
		}
	}
}
