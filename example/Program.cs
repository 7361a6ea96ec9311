/*
 * Builds a window filled by one jogging property browser with four captioned items, each given a
 * blue icon and an orange icon, and writes the item index and pressed state to standard output on
 * every press. Main runs the form and hands any exception that escapes to HandleException, which
 * writes it to standard error and returns. The constructor, the press handler and the icon drawing
 * wrap their own failures with GenerateException, which throws a new exception naming the form's
 * type and the method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;

namespace DRAVEVIO.Robotics.Tps.Example
{
	/// <summary>
	/// A form that shows one strip of jogging property items and prints each tap.
	/// </summary>
	public class ExampleForm : Form
	{
		[STAThread]
		public static void Main()
		{
			ExampleForm _form = new ExampleForm();
			try
			{
				Application.Run(_form);
			}
			catch (Exception _exc)
			{
				// Only reports the error, so Main then returns normally instead of ending with an
				// unhandled exception.
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.HandleException(_form, "Main", _exc);
			}
		}

		public ExampleForm()
		{
			try
			{
				TpsJoggingPropertyBrowser _browser = new TpsJoggingPropertyBrowser();
				_browser.Dock = DockStyle.Fill;
				_browser.SelectionVisible = true;
				_browser.DisabledColor = Color.Gray;
				string[] _captions = { "Base", "Tool", "Work", "Linear" };
				for(int i = 0; i < _captions.Length; i++)
				{
					TpsJoggingPropertyBrowserItem _item = new TpsJoggingPropertyBrowserItem();
					_item.ItemText = _captions[i];
					// Each item gets its own pair of bitmaps; image is drawn normally,
					// imageSelected while the item is pressed.
					_item.image = _drawIcon(Color.SteelBlue);
					_item.imageSelected = _drawIcon(Color.Orange);
					// Only index 2, "Work", is disabled, so taps on it raise no event.
					_item.Enabled = i != 2;
					_browser.TpsJoggingPropertyBrowserItems.Add(_item);
				}
				_browser.TpsJoggingPropertyBrowserPressed += _browserPressed;

				this.Text = "Jogging properties";
				this.ClientSize = new Size(320, 140);
				this.Controls.Add(_browser);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "ExampleForm", _exc);
			}
		}

		private void _browserPressed(object sender, TpsJoggingPropertyBrowserEventArgs e)
		{
			try
			{
				Console.WriteLine("item " + e.ItemIndex + " pressed=" + e.TpsJoggingPropertyBrowserItemPressed);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "_browserPressed", _exc);
			}
		}

		/// <summary>
		/// A 62 by 55 icon: a filled circle on magenta, which the strip draws transparent.
		/// </summary>
		private Image _drawIcon(Color color)
		{
			// Created before the try so the bitmap is still returned if drawing fails, though then
			// only partly drawn.
			Bitmap _bitmap = new Bitmap(62, 55);
			try
			{
				using(Graphics _graphics = Graphics.FromImage(_bitmap))
				using(SolidBrush _brush = new SolidBrush(color))
				{
					_graphics.Clear(Color.Magenta);
					// The circle spans 8 to 54 across and 4 to 50 down, leaving magenta around it.
					_graphics.FillEllipse(_brush, 8, 4, 46, 46);
				}
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "_drawIcon", _exc);
			}
			return _bitmap;
		}
	}
}
