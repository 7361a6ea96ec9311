/*
 * An ArrayList of browser items whose typed indexer hides the base one. A failed index or cast is
 * passed to ExceptionHelp.GenerateException, and if that call returns, the getter yields null. The
 * setter stores the value without checking its type.
 */
using System.Collections;
using DRAVEVIO.Robotics.Dcl;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Summary description for TpsJoggingPropertyBrowserItemCollection.
	/// </summary>
	public class TpsJoggingPropertyBrowserItemCollection : ArrayList
	{
		public TpsJoggingPropertyBrowserItemCollection()
		{

		}

		new public TpsJoggingPropertyBrowserItem this[int index]
		{
			get 
			{
				TpsJoggingPropertyBrowserItem _item = null;
				try
				{
					_item = (TpsJoggingPropertyBrowserItem) base[index];
				}
				catch (System.Exception _exc)
				{
					ExceptionHelp.GenerateException(this, "TpsJoggingPropertyBrowserItem", _exc);
				}
				return _item;	
			}
			set 
			{
				try
				{
					base[index] = value;
				}
				catch (System.Exception _exc)
				{
					ExceptionHelp.GenerateException(this, "Set TpsJoggingPropertyBrowserItem", _exc);
				}
			}
		}
	}
}
