using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// A class that can be used as a wrapper around a cell string so that it
	/// can be put on the Windows clipboard and cut in the local host only
	/// </summary>
	/// <since>1.0</since>
    [Serializable, ComVisible(false)]
    public class SolmetorCellCuttable : ISolmetorCellClipboard
	{
		/// <summary>
		/// A cut only counts on the host that performed it; another host's clipboard object never
		/// matches.
		/// </summary>
		private readonly string mHostName;

        /// <since>1.0</since>
		public SolmetorCellCuttable(string hostName) 
		{			
			mHostName = hostName;
		}

		/// <summary>
		/// Gets a boolean value that indicates whether or not cuttable data is on the clipboard
		/// </summary>
		/// <since>1.0</since>
		public bool IsDataOnClipboard
		{
			get
			{
				IDataObject data = Clipboard.GetDataObject();
				if(data != null && data.GetDataPresent(typeof(SolmetorCellCuttable)))
				{				
					// check to make sure the mHostName matches
					object o = data.GetData(typeof(SolmetorCellCuttable));
					// Matches only when the clipboard object came from the same host name, so a
					// cut from another host is ignored even though the format is present.
					if(o is SolmetorCellCuttable && ((SolmetorCellCuttable)o).mHostName == mHostName)
							return true;
				}
				return false;
			}
		}
	}
}
