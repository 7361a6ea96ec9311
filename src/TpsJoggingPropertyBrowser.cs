/*
 * Draws a bordered strip of jog items side by side, each with an icon above a centered caption,
 * and toggles an item when it is clicked. Items live in a TpsJoggingPropertyBrowserItemCollection.
 * OnPaint draws the border and background, then DrawJoggingPropertyBrowserItems lays out and
 * paints each item and records in _redrawRect the band that later repaints cover. OnMouseDown
 * hit-tests with the same layout arithmetic, flips Pressed and Selected together, raises the
 * control's event and then the item's own event, and invalidates that band. All drawing shares one
 * pen and one brush, and each is recoloured before every use.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Summary description for TpsJoggingPropertyBrowser.
	/// </summary>
	public delegate void TpsJoggingPropertyBrowserEventHandler(object sender, TpsJoggingPropertyBrowserEventArgs e);

	public class TpsJoggingPropertyBrowser : DRAVEVIO.Robotics.Tps.Windows.Forms.TpsControl
	{
		/// <summary>
		/// Raised on each click that toggles an enabled item, before the item's own event; the
		/// arguments carry the new pressed state and the item's index.
		/// </summary>
		public event TpsJoggingPropertyBrowserEventHandler TpsJoggingPropertyBrowserPressed;
		/// <summary>
		/// The control owns these items: Dispose disposes every item in it.
		/// </summary>
		private TpsJoggingPropertyBrowserItemCollection _TpsJoggingPropertyBrowserItemArr = new TpsJoggingPropertyBrowserItemCollection();
		/// <summary>
		/// Horizontal gap in pixels between one item's right edge and the next item's left edge.
		/// </summary>
		private int _paddingX = 10;
		/// <summary>
		/// Width the background fill leaves for the border; the border lines themselves are drawn
		/// with the pen's own width.
		/// </summary>
		private int _borderSize = 1;
		/// <summary>
		/// Left margin of the first item; with the default 10 and padding 10, items 62 wide start
		/// at x 10, 82 and 154.
		/// </summary>
		private int _offsetX = 10;
		/// <summary>
		/// Top margin added before the vertical centering of icons, highlight and caption.
		/// </summary>
		private int _offsetY	= 10;
		private Color _colorBorder = Color.Black;
		private Color _colorDisabled = Color.White;
		/// <summary>
		/// Fill colour of the highlight drawn behind a selected item while SelectionVisible is
		/// true.
		/// </summary>
		private Color _colorSelected = DRAVEVIO.Robotics.Tps.Windows.Forms.TpsControl.DRAVEVIO_BG_Head_B;
		/// <summary>
		/// Created once in _initDrawing and recoloured before each use rather than allocated per
		/// paint.
		/// </summary>
		private Pen _pen;
		private SolidBrush _solidBrush;
		private bool _selectionVisible = false;
		/// <summary>
		/// Band covering the items' highlight and caption; created from the control size,
		/// recomputed at the end of every item paint, and invalidated on clicks and whenever
		/// TpsJoggingPropertyBrowserItems is read.
		/// </summary>
		private Rectangle _redrawRect;
		/// <summary>
		/// Makes exact magenta pixels of item icons transparent; set up in the constructor.
		/// </summary>
		private System.Drawing.Imaging.ImageAttributes _imageAttribute;

		public TpsJoggingPropertyBrowserItemCollection TpsJoggingPropertyBrowserItems
		{
			// Reading the collection schedules a repaint of the item band, so items added or
			// changed through this getter show up without a separate Invalidate.
			get 
			{ 
				try
				{
					base.Invalidate(_redrawRect);
				}
				catch (Exception _exc)
				{
					DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "TpsJoggingPropertyBrowserItemCollection", _exc);
				}

				return _TpsJoggingPropertyBrowserItemArr;	
			}
		}
		public Color BorderColor 
		{
			get {return _colorBorder;}
			set {_colorBorder = value;}
		}
		public Color DisabledColor 
		{
			get {return _colorDisabled;}
			set {_colorDisabled = value;}
		}
		public int ItemPaddingX
		{
			get {return _paddingX;}
			set {_paddingX = value;}
		}
		public int OffsetX
		{
			get {return _offsetX;}
			set {_offsetX = value;}
		}
		public int OffsetY
		{
			get {return _offsetY;}
			set {_offsetY = value;}
		}
        /// <summary>
        /// Gets or sets whether a selected item appears with highlighted colors.
        /// </summary>
        public bool SelectionVisible
        {
            get { return _selectionVisible; }
            set { _selectionVisible = value; }
        }
		/// <summary>
		/// Raises TpsJoggingPropertyBrowserPressed when it has subscribers; an exception from a
		/// handler is passed to ExceptionHelp.GenerateException.
		/// </summary>
		protected void OnTpsJoggingPropertyBrowserPressed(TpsJoggingPropertyBrowserEventArgs e)
		{
			try
			{
				if(TpsJoggingPropertyBrowserPressed != null) 
					TpsJoggingPropertyBrowserPressed(this,e);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "OnTpsJoggingPropertyBrowserPressed", _exc);
			}
		}

		public TpsJoggingPropertyBrowser()
		{
			try
			{
				// 
				// required to support the windows forms designer
				//
				_initDrawing();
				// The pen and brush are created first so they exist before any layout or paint
				// uses them.
				InitializeComponent();
				// Taken after InitializeComponent, so the band starts at the designer size of 664
				// by 344 until the first paint recomputes its Y and Height.
				_redrawRect = new Rectangle(0,0,this.Width,this.Height);

				this._imageAttribute = new System.Drawing.Imaging.ImageAttributes();
				// Equal low and high bounds make only pure magenta transparent.
				this._imageAttribute.SetColorKey(Color.Magenta, Color.Magenta);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "TpsJoggingPropertyBrowser", _exc);
			}
		}
		private void _initDrawing()
		{
			try
			{
				_pen = new Pen(Color.Black);
				_solidBrush = new SolidBrush(Color.Black);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "_initDrawing", _exc);
			}

		}
		/// <summary>
		/// The IsDisposed guard makes a second call do nothing. On disposing, it releases the
		/// drawing tools, disposes the items from last to first, and empties the collection; each
		/// item in turn disposes its own images.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(!IsDisposed)
				{
					if(disposing)
					{
						_pen.Dispose();
						_solidBrush.Dispose();
						_imageAttribute.Dispose();

						if(_TpsJoggingPropertyBrowserItemArr.Count > 0)
						{
							for(int i = _TpsJoggingPropertyBrowserItemArr.Count; i > 0; i--)
							{
								_TpsJoggingPropertyBrowserItemArr[i-1].Dispose();
							}
							_TpsJoggingPropertyBrowserItemArr.Clear();
						}
					}
					base.Dispose( disposing );
				}
			}
			catch (Exception _exc)
			{ 
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "Dispose", _exc); 
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			try
			{
				base.BackColor = System.Drawing.Color.White;
				base.Size = new System.Drawing.Size(664, 344);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "InitializeComponent", _exc);
			}
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// The border uses _colorBorder, which is also the colour of enabled, unselected
				// captions.
				_pen.Color = _colorBorder;

				// The right and bottom corners are pulled in by one because X + Width and Y +
				// Height lie just outside the client area; the four lines join the corners
				// clockwise.
				Point _point1 = new Point(base.ClientRectangle.X,base.ClientRectangle.Y);
				Point _point2 = new Point(base.ClientRectangle.X + base.ClientRectangle.Width -1, base.ClientRectangle.Y);
				Point _point3 = new Point(base.ClientRectangle.X + base.ClientRectangle.Width -1, base.ClientRectangle.Y + base.ClientRectangle.Height -1);
				Point _point4 = new Point(base.ClientRectangle.X, base.ClientRectangle.Y + base.ClientRectangle.Height -1);
		
				e.Graphics.DrawLine(_pen, _point1.X, _point1.Y, _point2.X, _point2.Y);
				e.Graphics.DrawLine(_pen, _point2.X, _point2.Y, _point3.X, _point3.Y);
				e.Graphics.DrawLine(_pen, _point3.X, _point3.Y, _point4.X, _point4.Y);
				e.Graphics.DrawLine(_pen, _point4.X, _point4.Y, _point1.X, _point1.Y);
				
				_solidBrush.Color = BackColor;
				// Fills inside the border; with _borderSize 1 on a 664 by 344 control, the fill
				// starts at 1,1 and is 662 by 342, so the border lines stay visible.
				e.Graphics.FillRectangle(_solidBrush, base.ClientRectangle.X + _borderSize, base.ClientRectangle.Y+ _borderSize, base.ClientRectangle.Width - _borderSize * 2 , base.ClientRectangle.Height - _borderSize * 2 );

		
				DrawJoggingPropertyBrowserItems(e);
			}
			catch(Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.HandleException(this, "OnPaint", _exc);
			}
		}

		/// <summary>
		/// Lays out items left to right. For each item it may draw a highlight, then the icon
		/// centered vertically in the control, then the caption below. With no items it draws the
		/// control's ToString text at the origin instead.
		/// </summary>
		private void DrawJoggingPropertyBrowserItems(PaintEventArgs e)
		{
			try
			{
				int _positionX = 0;
				int _positionY = 0;
				int _itemWidth = 0;
				int _itemHeight = 0;
				int _x = _offsetX;
				SizeF _strSize = new SizeF();
				RectangleF _strRect = new RectangleF(0,0,0,0);
			
				if(_TpsJoggingPropertyBrowserItemArr.Count > 0)
				{
					for(int i = 0; i < _TpsJoggingPropertyBrowserItemArr.Count; i++)
					{
						// Item i's left edge is _offsetX plus the width and padding of every
						// earlier item. A nested loop recomputes this for each item, so layout
						// work grows with the square of the item count.
						_positionX = _offsetX;
						for(int j = 0; j < i; j++)
						{
							_positionX += _TpsJoggingPropertyBrowserItemArr[j].Width + _paddingX;
						}
						// The icon top is this value plus (Height - item Height)/2; for a control
						// 344 high, offset 10 and item height 55, that is 10 + 144 = 154.
						_positionY = base.ClientRectangle.Y + _offsetY;

						TpsJoggingPropertyBrowserItem _TpsJoggingPropertyBrowserItem = _TpsJoggingPropertyBrowserItemArr[i];
						// Overwritten for each item, so only the last item's height reaches the
						// band computation after the loop.
						_redrawRect.Height = _TpsJoggingPropertyBrowserItem.Height ;

						_itemWidth = _TpsJoggingPropertyBrowserItem.Width;
						_itemHeight = base.ClientRectangle.Height;

						// The caption is measured in the font it is drawn with, so the highlight
						// width and the centering match the drawn text.
						_strSize = e.Graphics.MeasureString(_TpsJoggingPropertyBrowserItem.ItemText, DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b);
						if(_TpsJoggingPropertyBrowserItem.Selected && _selectionVisible == true)
						{
							int width = (int)_strSize.Width;

							// A caption more than 8 px wider than the item widens the highlight to
							// the caption width plus 4, centered on the item: a caption of 80 and
							// an item of 62 give x = left - 9 - 2 and width 84. Otherwise the
							// highlight reaches 4 px past each side. Both start 4 px above the
							// icon and extend 25 px below it to cover the caption.
							if(width > _TpsJoggingPropertyBrowserItem.Width + 8)
							{
								_solidBrush.Color = _colorSelected;
								e.Graphics.FillRectangle(_solidBrush, _positionX-(width - _TpsJoggingPropertyBrowserItem.Width)/2 - 2, _positionY + (base.Height-_TpsJoggingPropertyBrowserItem.Height)/2-4, width+ 4, _TpsJoggingPropertyBrowserItem.Height+25);
							}
							else
							{
							_solidBrush.Color = _colorSelected;
							e.Graphics.FillRectangle(_solidBrush, _positionX - 4, _positionY + (base.Height-_TpsJoggingPropertyBrowserItem.Height)/2-4, _TpsJoggingPropertyBrowserItem.Width + 8, _TpsJoggingPropertyBrowserItem.Height+25);
						}
						}

						// The image rectangle is sized from image, even when imageSelected is the
						// one drawn, so both images are expected to share its size. Without image
						// it is sized from imageSelected, and without either no icon is drawn.
						Size _imageSize = _TpsJoggingPropertyBrowserItem.image != null ? _TpsJoggingPropertyBrowserItem.image.Size : (_TpsJoggingPropertyBrowserItem.imageSelected != null ? _TpsJoggingPropertyBrowserItem.imageSelected.Size : Size.Empty);
						Rectangle _rect = new Rectangle(_positionX, _positionY + (base.Height-_TpsJoggingPropertyBrowserItem.Height)/2, _imageSize.Width, _imageSize.Height);

						// Pressed items show imageSelected and others show image; if the image for
						// the current state is missing, no icon is drawn.
						if(_TpsJoggingPropertyBrowserItem.Pressed)
						{
							if(_TpsJoggingPropertyBrowserItem.imageSelected != null) e.Graphics.DrawImage(_TpsJoggingPropertyBrowserItem.imageSelected, _rect, 
								0, 0, _imageSize.Width, _imageSize.Height, GraphicsUnit.Pixel, this._imageAttribute);
						}
						else
						{
							if(_TpsJoggingPropertyBrowserItem.image != null) e.Graphics.DrawImage(_TpsJoggingPropertyBrowserItem.image, _rect,
                                0, 0, _imageSize.Width, _imageSize.Height, GraphicsUnit.Pixel, this._imageAttribute);
						}
	
						// The caption row sits 5 px below the icon bottom; in the example above,
						// that is 154 + 55 + 5 = 214.
						_positionX = _x;
						_positionY = _positionY + 5 + _TpsJoggingPropertyBrowserItem.Height +  (base.Height - _TpsJoggingPropertyBrowserItem.Height)/2;

						// Centers the caption under the item as left + itemWidth/2 - textWidth/2,
						// so a caption wider than the item spills past both edges.
						_strRect.X = _positionX + _itemWidth/2 - _strSize.Width/2;
						_strRect.Y = _positionY;
						_strRect.Height = _itemHeight;

						// _x advances by width plus padding, which keeps it equal to the next
						// item's _positionX.
						_x = _x + _TpsJoggingPropertyBrowserItem.Width + _paddingX;


						// Caption colour is BackColor on a visible highlight, to contrast with
						// _colorSelected. Disabled items use _colorDisabled even when selected.
						// All others use _colorBorder.
						if(_TpsJoggingPropertyBrowserItem.Selected && _selectionVisible == true && _TpsJoggingPropertyBrowserItem.Enabled == true)
						{
							_solidBrush.Color = BackColor;
							e.Graphics.DrawString(_TpsJoggingPropertyBrowserItem.ItemText, DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b, _solidBrush, _strRect.X, _strRect.Y);
						}
						else if(_TpsJoggingPropertyBrowserItem.Enabled == false)
						{
							_solidBrush.Color = _colorDisabled;
							e.Graphics.DrawString(_TpsJoggingPropertyBrowserItem.ItemText, DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b, _solidBrush, _strRect.X, _strRect.Y);
						}
						else
						{
							_solidBrush.Color = _colorBorder;
							e.Graphics.DrawString(_TpsJoggingPropertyBrowserItem.ItemText, DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b, _solidBrush, _strRect.X, _strRect.Y);
						}
					}
				}
				else
				{
					// With an empty collection the control shows its own ToString text in
					// ForeColor at the top left.
					_solidBrush.Color = ForeColor;
					e.Graphics.DrawString(this.ToString(), DRAVEVIO.Robotics.Tps.Windows.Forms.TpsFont.Font10b, _solidBrush, 0, 0);
				}

				// The redraw rectangle spans the highlight of the last item plus its caption: 4 px
				// margin, 9 px padding and the caption height. It starts at the left edge, so a
				// first caption and highlight wider than the icon are covered too; its Width is not
				// adjusted per item.
				_redrawRect.X = 0;
				// Example: last item 55 high, control 344 high, offset 10, caption 16 high. Then Y
				// = 10 + 144 - 4 = 150 and Height = 55 + 9 + 16 = 80, so the band ends at 230,
				// where the caption also ends.
				_redrawRect.Y = _offsetY + (base.Height - _redrawRect.Height)/2 -4;
				_redrawRect.Height = _redrawRect.Height + 9 + (int)_strSize.Height ;

		}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "DrawJoggingPropertyBrowserItems", _exc);
			}
		}

		/// <summary>
		/// The hit test uses only X, with exclusive bounds: a click anywhere in an item's column
		/// counts, while a click on an item's exact edge or in the padding hits nothing. Each hit
		/// on an enabled item toggles Pressed and Selected together, so several items can be
		/// pressed at once.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				int _positionX = 0;
				int _positionXNext = 0;
		
				if(_TpsJoggingPropertyBrowserItemArr.Count > 0)
				{
					for(int i = 0; i < _TpsJoggingPropertyBrowserItemArr.Count; i++)
					{
						_positionX = _offsetX;
						for(int j = 0; j < i; j++)
						{
							_positionX += _TpsJoggingPropertyBrowserItemArr[j].Width + _paddingX;
						}
						TpsJoggingPropertyBrowserItem _TpsJoggingPropertyBrowserItem = _TpsJoggingPropertyBrowserItemArr[i];
						_positionXNext = _positionX + _TpsJoggingPropertyBrowserItem.Width;
						if(e.X > _positionX && e.X < _positionXNext)
						{
							// A click on a disabled item returns at once and skips the Invalidate
							// below.
							if(_TpsJoggingPropertyBrowserItem.Enabled == false) return;
							if(_TpsJoggingPropertyBrowserItem.Pressed)
							{
								_TpsJoggingPropertyBrowserItem.Pressed = false;
								_TpsJoggingPropertyBrowserItem.Selected = false;
								_TpsJoggingPropertyBrowserItemArr[i] = _TpsJoggingPropertyBrowserItem;
								TpsJoggingPropertyBrowserEventArgs _TpsJoggingPropertyBrowserEventArgs = new TpsJoggingPropertyBrowserEventArgs(false);
								_TpsJoggingPropertyBrowserEventArgs.ItemIndex = i;
								// The control's event fires first and then the item's event, and
								// both receive the same arguments object with ItemIndex set.
								OnTpsJoggingPropertyBrowserPressed(_TpsJoggingPropertyBrowserEventArgs);
								_TpsJoggingPropertyBrowserItem.OnTpsJoggingPropertyBrowserItemPressed(_TpsJoggingPropertyBrowserEventArgs);
							}
							else
							{
								if(_TpsJoggingPropertyBrowserItem.Enabled == true)
								{
									_TpsJoggingPropertyBrowserItem.Pressed = true;
									_TpsJoggingPropertyBrowserItem.Selected = true;
									_TpsJoggingPropertyBrowserItemArr[i] = _TpsJoggingPropertyBrowserItem;
									TpsJoggingPropertyBrowserEventArgs _TpsJoggingPropertyBrowserEventArgs = new TpsJoggingPropertyBrowserEventArgs(true);
									_TpsJoggingPropertyBrowserEventArgs.ItemIndex = i;
									OnTpsJoggingPropertyBrowserPressed(_TpsJoggingPropertyBrowserEventArgs);
									_TpsJoggingPropertyBrowserItem.OnTpsJoggingPropertyBrowserItemPressed(_TpsJoggingPropertyBrowserEventArgs);
								}
							}
						}
					}
				}
				// Repaints only the band recorded by the last paint, even when the click hit no
				// item.
				base.Invalidate(_redrawRect);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.HandleException(this, "OnMouseDown", _exc);
			}
		}


	}
}
