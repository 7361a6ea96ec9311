using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// Base class of the teach pendant controls.
	/// </summary>
	public class TpsControl : Control
	{
		/// <summary>
		/// Dark blue of the head bar, taken as the selection highlight colour.
		/// </summary>
		public static Color DRAVEVIO_BG_Head_B = Color.FromArgb(0, 48, 112);
	}
}
