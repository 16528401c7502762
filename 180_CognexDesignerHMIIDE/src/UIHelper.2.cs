/*
 * Holds editor state shared across the IDE: the element selection, which the static constructor
 * creates, and a key handler that is created on first access.
 */
using Xceed.Wpf.AvalonDock.Layout;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using System.Windows;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.HMI.IDE
{
	public abstract class UIHelper
	{
		#region Properties
		public static KeyHandler KeyHandler
		{
			// Creates the handler on the first get and returns that same instance on later reads.
			get { return _keyHandler ?? (_keyHandler = new KeyHandler()); }
		}
		#endregion
		#region Constructors
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "There is some weird inner dependency between these classes.")]
		static UIHelper()
		{
			Selection = new ElementSelection();
		}
		#endregion
		#region Fields
		/// <summary>
		/// Public and writable, so any code may replace the selection that the static constructor
		/// set.
		/// </summary>
		public static ElementSelection Selection;
		private static KeyHandler _keyHandler;
		#endregion
	}
}
