using System.Drawing;

namespace DRAVEVIO.Robotics.Tps.Windows.Forms
{
	/// <summary>
	/// Fonts shared by the teach pendant controls.
	/// </summary>
	public class TpsFont
	{
		/// <summary>
		/// 10 point bold sans-serif, for captions.
		/// </summary>
		public static Font Font10b = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
	}
}
