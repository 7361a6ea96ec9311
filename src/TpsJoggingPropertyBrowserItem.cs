/*
 * Holds a single entry of the jogging property browser: caption text, a normal and a pressed icon,
 * pressed and selected flags, a free Tag, and its own pressed event. The browser reads Width and
 * Height for layout, sets Pressed and Selected on clicks, and calls
 * OnTpsJoggingPropertyBrowserItemPressed after raising its own event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Summary description for TpsJoggingPropertyBrowserItem.
	/// </summary>
	public class TpsJoggingPropertyBrowserItem : DRAVEVIO.Robotics.Tps.Windows.Forms.TpsControl
	{
		public event TpsJoggingPropertyBrowserEventHandler TpsJoggingPropertyBrowserItemPressed;
		private string _itemText = "Item Text";
		private bool _pressed = false;
		private bool _selected = false;
		private Image _image = null;
		private Image _imageSelected = null;
		private object _tag = null;

		/// <summary>
		/// Disposes both icons, so images handed to an item belong to it and must not be shared
		/// with other items or reused after the item is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if(!IsDisposed)
				{
					if(disposing)
					{
						if(_imageSelected != null)
						{
							_imageSelected.Dispose();
						}
						_imageSelected = null;

						if(_image != null)
						{
							_image.Dispose();
						}
						_image = null;
					}
					base.Dispose (disposing);
				}
			}
			catch (Exception _exc)
			{ 
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "Dispose", _exc); 
			}
		}

		public string ItemText
		{
			get {return _itemText;}
			set {_itemText = value;}
		}
		public Image image
		{
			get {return _image;}
			set {_image = value;}
		}
		public Image imageSelected
		{
			get {return _imageSelected;}
			set {_imageSelected = value;}
		}
		public object Tag
		{
			get {return _tag;}
			set {_tag = value;}
		}
		public bool Pressed
		{
			get {return _pressed;}
			set {_pressed = value;}
		}
		public bool Selected
		{
			get {return _selected;}
			set {_selected = value;}
		}
        /// <summary>
        /// Raises the item's own event when it has subscribers; an exception from a handler is
        /// passed to ExceptionHelp.GenerateException.
        /// </summary>
        public virtual void OnTpsJoggingPropertyBrowserItemPressed(TpsJoggingPropertyBrowserEventArgs e)
		{
			try
			{
				if (TpsJoggingPropertyBrowserItemPressed != null) 
					TpsJoggingPropertyBrowserItemPressed(this,e);
			}
			catch (Exception _exc)
			{
				DRAVEVIO.Robotics.Dcl.ExceptionHelp.GenerateException(this, "OnTpsJoggingPropertyBrowserItemPressed", _exc);
			}
		}

		/// <summary>
		/// Default item: 62 wide, 55 high, captioned "Item Text".
		/// </summary>
		public TpsJoggingPropertyBrowserItem()
		{
			this.Width  = 62;
			this.Height = 55;
			this.Enabled = true;

		}
	
		/// <summary>
		/// Sets only text and width; the height stays at the base control's default.
		/// </summary>
		public TpsJoggingPropertyBrowserItem(string text, int width)
		{	
			this._itemText = text;
			this.Width	   = width;
			this.Enabled   = true;   
		}
	}
}
