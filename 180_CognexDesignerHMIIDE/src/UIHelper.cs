/*
 * Holds the editor's shared KeyHandler, created lazily on first access, and a shared
 * ElementSelection, created once by the static constructor.
 */
#region Using Directives

using Cognex.Designer.UI.Utils;    

#endregion

namespace Cognex.Designer.HMI.IDE
{
	public abstract class UIHelper
     
    {
		private static KeyHandler keyHandler;

		public static KeyHandler KeyHandler
        {
			get
            {
				return keyHandler ?? (keyHandler = new KeyHandler());
            }
        }

		public static ElementSelection Selection;

        static UIHelper()
        {
            Selection = new ElementSelection();
        }
    }
}
