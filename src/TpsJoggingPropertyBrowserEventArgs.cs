using System;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Summary description for TpsJoggingPropertyBrowserEventArgs.
	/// </summary>
	public class TpsJoggingPropertyBrowserEventArgs : EventArgs
	{
		/// <summary>
		/// The pressed state after the tap, fixed at construction.
		/// </summary>
		private readonly bool _tpsJoggingPropertyBrowserItemPressed;
		//indicates if the item is pressed now
		private int _itemIndex;
		//identify the item which is pressed

		public bool TpsJoggingPropertyBrowserItemPressed
		{
			get
			{
				return _tpsJoggingPropertyBrowserItemPressed;
			}
		}

		/// <summary>
		/// Position of the tapped item in the strip's item list.
		/// </summary>
		public int ItemIndex
		{
			get { return _itemIndex; }
			set { _itemIndex = value; }
		}

		public TpsJoggingPropertyBrowserEventArgs(bool tpsJoggingPropertyBrowserItemPressed )
		{
			_tpsJoggingPropertyBrowserItemPressed = tpsJoggingPropertyBrowserItemPressed;
		}
	}
}
