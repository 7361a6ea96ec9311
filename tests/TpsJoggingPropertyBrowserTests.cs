/*
 * Tests the jogging property browser without a message loop, through a subclass that calls the
 * protected OnMouseDown and OnPaint directly. Helpers build strips of items whose 40 by 30 icons
 * have a magenta centre, and capture standard error during an action. The tests check that a tap
 * toggles an enabled item and raises the strip event before the item event, and where borders,
 * icons, highlight and captions land in a painted bitmap. They also check the placeholder text of
 * an empty strip, the collection indexer's errors, disposal, and that failures in tap and paint
 * are written to standard error rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DRAVEVIO.Robotics.Tps.Controls;
using Xunit;

// Windows Forms under Mono and the captured standard error don't bear parallel tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVEVIO.Robotics.Tps.Controls.Tests
{
	public class TpsJoggingPropertyBrowserTests
	{
		/// <summary>
		/// Stands in for the message loop, which would call the protected handlers.
		/// </summary>
		private class TestBrowser : TpsJoggingPropertyBrowser
		{
			/// <summary>
			/// A single left-button press at x, with y fixed at 60 and no wheel delta.
			/// </summary>
			public void Tap(int x)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, 60, 0));
			}

			public Bitmap PaintToBitmap()
			{
				Bitmap _bitmap = new Bitmap(Width, Height);
				using(Graphics _graphics = Graphics.FromImage(_bitmap))
				{
					// The clip is the whole client rectangle, so the entire control paints into
					// the bitmap.
					OnPaint(new PaintEventArgs(_graphics, ClientRectangle));
				}
				return _bitmap;
			}
		}

		/// <summary>
		/// The magenta square covers 15 to 25 across and 10 to 20 down, so paint tests can see
		/// whether magenta is drawn transparent.
		/// </summary>
		private static Bitmap _icon(Color color)
		{
			// 40 by 30 in one colour, with a magenta square in the middle.
			Bitmap _bitmap = new Bitmap(40, 30);
			using(Graphics _graphics = Graphics.FromImage(_bitmap))
			{
				_graphics.Clear(color);
				_graphics.FillRectangle(Brushes.Magenta, 15, 10, 10, 10);
			}
			return _bitmap;
		}

		private static TestBrowser _browserWithItems(int count)
		{
			TestBrowser _browser = new TestBrowser();
			for(int i = 0; i < count; i++)
			{
				TpsJoggingPropertyBrowserItem _item = new TpsJoggingPropertyBrowserItem();
				_item.ItemText = "I" + i;
				_item.image = _icon(Color.Blue);
				_item.imageSelected = _icon(Color.Green);
				_browser.TpsJoggingPropertyBrowserItems.Add(_item);
			}
			return _browser;
		}

		private static string _captureError(Action action)
		{
			TextWriter _error = Console.Error;
			StringWriter _writer = new StringWriter();
			// Console.Error is swapped out and then restored in the finally block, even when the
			// action throws.
			Console.SetError(_writer);
			try
			{
				action();
			}
			finally
			{
				Console.SetError(_error);
			}
			return _writer.ToString();
		}

		[Fact]
		public void TapTogglesEnabledItemAndRaisesStripThenItemEvent()
		{
			TestBrowser _browser = _browserWithItems(3);
			TpsJoggingPropertyBrowserItemCollection _items = _browser.TpsJoggingPropertyBrowserItems;
			_items[2].Enabled = false;
			List<string> _heard = new List<string>();
			_browser.TpsJoggingPropertyBrowserPressed += (s, e) => _heard.Add("strip " + e.ItemIndex + " " + e.TpsJoggingPropertyBrowserItemPressed);
			_items[1].TpsJoggingPropertyBrowserItemPressed += (s, e) => _heard.Add("item " + e.ItemIndex + " " + e.TpsJoggingPropertyBrowserItemPressed);

			// Items are 62 wide from x 10 with 10 between: item 2 spans 82 to 144.
			_browser.Tap(113);
			// The strip event comes first, and both events carry index 1 and the new pressed
			// state.
			Assert.Equal(new[] { "strip 1 True", "item 1 True" }, _heard);
			Assert.True(_items[1].Pressed && _items[1].Selected);
			Assert.False(_items[0].Pressed || _items[2].Pressed);

			_heard.Clear();
			// A second tap on the same item releases it and clears Selected as well.
			_browser.Tap(113);
			Assert.Equal(new[] { "strip 1 False", "item 1 False" }, _heard);
			Assert.False(_items[1].Pressed || _items[1].Selected);

			// The disabled third item, the padding between the first two, and an item edge.
			_heard.Clear();
			_browser.Tap(185);
			_browser.Tap(77);
			// 82 is exactly the left edge of the second item, yet nothing happens, so the edge
			// counts as outside the item.
			_browser.Tap(82);
			Assert.Empty(_heard);
			Assert.False(_items[0].Pressed || _items[1].Pressed || _items[2].Pressed || _items[2].Selected);
		}

		[Fact]
		public void PaintDrawsBorderItemsImagesAndHighlight()
		{
			TestBrowser _browser = _browserWithItems(2);
			_browser.Size = new Size(200, 100);
			_browser.OffsetX = 5;
			_browser.ItemPaddingX = 7;
			_browser.BorderColor = Color.Red;
			_browser.SelectionVisible = true;
			TpsJoggingPropertyBrowserItemCollection _items = _browser.TpsJoggingPropertyBrowserItems;
			_items[0].Width = 40;
			_items[0].Height = 30;
			_items[1].Width = 40;
			_items[1].Height = 30;
			_items[0].Pressed = true;
			_items[0].Selected = true;
			// The pressed item's highlight is expected in this head bar colour.
			Color _highlight = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsControl.DRAVEVIO_BG_Head_B;

			using(Bitmap _bitmap = _browser.PaintToBitmap())
			{
				// Icons stand OffsetY + (Height - item height) / 2 = 45 down.
				Assert.Equal(Color.Red.ToArgb(), _bitmap.GetPixel(0, 0).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), _bitmap.GetPixel(199, 99).ToArgb());
				Assert.Equal(Color.White.ToArgb(), _bitmap.GetPixel(190, 20).ToArgb());
				// The pressed first item shows imageSelected on the highlight.
				Assert.Equal(Color.Green.ToArgb(), _bitmap.GetPixel(5, 45).ToArgb());
				// x 2 lies left of the icon, which starts at 5, so the highlight reaches beyond
				// the icon.
				Assert.Equal(_highlight.ToArgb(), _bitmap.GetPixel(2, 45).ToArgb());
				// (20, 60) falls in the first icon's magenta square, 20 to 30 across and 55 to 65
				// down, where the highlight shows through.
				Assert.Equal(_highlight.ToArgb(), _bitmap.GetPixel(20, 60).ToArgb());
				// The second item starts at 5 + 40 + 7 = 52, its magenta square shows the background.
				Assert.Equal(Color.White.ToArgb(), _bitmap.GetPixel(51, 45).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), _bitmap.GetPixel(52, 45).ToArgb());
				// (72, 60) falls in the second icon's magenta square, 67 to 77 across, where the
				// white background shows through.
				Assert.Equal(Color.White.ToArgb(), _bitmap.GetPixel(72, 60).ToArgb());
			}

			// A caption wider than its icon centres the highlight on the caption; a disabled
			// caption is drawn in DisabledColor.
			_items[0].ItemText = "A caption much wider than the icon";
			_items[1].Enabled = false;
			_browser.OffsetX = 150;
			_browser.Width = 400;
			_browser.DisabledColor = Color.Orange;
			using(Bitmap _bitmap = _browser.PaintToBitmap())
			{
				// x 130 is 20 left of the item start at 150, so the highlight has widened to the
				// caption.
				Assert.Equal(_highlight.ToArgb(), _bitmap.GetPixel(130, 45).ToArgb());
				int _disabledInk = 0;
				// The disabled second item starts at 150 + 40 + 7 = 197; rows 80 to 98 lie below
				// the icon's bottom at 75.
				for(int x = 197; x < 237; x++)
					for(int y = 80; y < 99; y++)
						if(_bitmap.GetPixel(x, y).ToArgb() == Color.Orange.ToArgb()) _disabledInk++;
				Assert.True(_disabledInk > 5, "disabled caption pixels: " + _disabledInk);
			}
		}

		[Fact]
		public void PaintWithoutItemsDrawsPlaceholderText()
		{
			TestBrowser _browser = new TestBrowser();
			using(Bitmap _bitmap = _browser.PaintToBitmap())
			{
				int _inked = 0;
				// The placeholder is sought in the top-left strip of a browser left at its default
				// size.
				for(int x = 1; x < 200; x++)
					for(int y = 1; y < 15; y++)
						if(_bitmap.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) _inked++;
				Assert.True(_inked > 50, "placeholder pixels: " + _inked);
			}
		}

		[Fact]
		public void ItemListGetsAndReplacesByIndexAndReportsBadIndex()
		{
			TpsJoggingPropertyBrowserItemCollection _items = new TpsJoggingPropertyBrowserItemCollection();
			_items.Add(new TpsJoggingPropertyBrowserItem());
			TpsJoggingPropertyBrowserItem _other = new TpsJoggingPropertyBrowserItem("Other", 80);
			_items[0] = _other;
			Assert.Same(_other, _items[0]);

			// A bad index does not surface as ArgumentOutOfRangeException; it comes wrapped in a
			// plain Exception whose message names the collection and property.
			Exception _get = Assert.Throws<Exception>(() => _items[1]);
			Assert.Contains("TpsJoggingPropertyBrowserItemCollection.TpsJoggingPropertyBrowserItem", _get.Message);
			Assert.IsType<ArgumentOutOfRangeException>(_get.InnerException);
			Exception _set = Assert.Throws<Exception>(() => _items[1] = _other);
			Assert.Contains("Set TpsJoggingPropertyBrowserItem", _set.Message);
		}

		[Fact]
		public void DisposeDisposesItemsAndImagesAndEmptiesList()
		{
			TestBrowser _browser = _browserWithItems(2);
			TpsJoggingPropertyBrowserItemCollection _items = _browser.TpsJoggingPropertyBrowserItems;
			TpsJoggingPropertyBrowserItem _first = _items[0];
			TpsJoggingPropertyBrowserItem _second = _items[1];
			// The image is kept before Dispose because the item's image field is null afterwards.
			Image _image = _first.image;

			_browser.Dispose();

			Assert.True(_first.IsDisposed && _second.IsDisposed);
			Assert.Null(_second.image);
			Assert.Null(_second.imageSelected);
			// Reading Width of a disposed image throws ArgumentException, which shows the bitmap
			// itself was disposed.
			Assert.Throws<ArgumentException>(() => _image.Width);
			Assert.Empty(_items);
		}

		[Fact]
		public void ErrorsInTapAndPaintAreReportedNotThrown()
		{
			TestBrowser _browser = _browserWithItems(1);
			bool _itemHeard = false;
			_browser.TpsJoggingPropertyBrowserPressed += (s, e) => { throw new InvalidOperationException("listener failed"); };
			_browser.TpsJoggingPropertyBrowserItems[0].TpsJoggingPropertyBrowserItemPressed += (s, e) => _itemHeard = true;

			// x 40 falls inside the first item, which spans 10 to 72.
			string _tapError = _captureError(() => _browser.Tap(40));
			Assert.Contains("TpsJoggingPropertyBrowser.OnMouseDown", _tapError);
			Assert.Contains("listener failed", _tapError);
			// The item was toggled before the strip listener threw, and that throw stopped the
			// item event from being raised.
			Assert.True(_browser.TpsJoggingPropertyBrowserItems[0].Pressed);
			Assert.False(_itemHeard);

			// A disposed icon makes the next paint fail while drawing items.
			_browser.TpsJoggingPropertyBrowserItems[0].image.Dispose();
			string _paintError = _captureError(() => _browser.PaintToBitmap().Dispose());
			Assert.Contains("TpsJoggingPropertyBrowser.OnPaint", _paintError);
			Assert.Contains("DrawJoggingPropertyBrowserItems", _paintError);
		}
	}
}
