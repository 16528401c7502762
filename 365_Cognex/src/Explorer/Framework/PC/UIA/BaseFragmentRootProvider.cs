using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation.Provider;

namespace Cognex.Explorer.Framework.PC.UIA
{
	/// <summary>
	/// Base class for providers that do not correspond to the main window, e.g.,
	/// system menus.  That is, this class provider lets us do stuff that is too
	/// cross cutting to put in BaseFragmentProvider.
	/// </summary>
	[ComVisible(true)]
	public abstract class BaseFragmentRootProvider : BaseFragmentProvider, IRawElementProviderFragmentRoot
	{
		#region Constructor

		/// <summary>
		/// A constructor initializer cannot pass this, so the root is set to itself after the base
		/// call.
		/// </summary>
		public BaseFragmentRootProvider()
			: base(null, null)
		{
			this.mRoot = this;
		}

		#endregion Constructor

		#region IRawElementProviderFragmentRoot Members

		/// <summary>
		/// Finds the deepest (topmost) child element at the given location within the element tree of the
		/// UI Automation provider.
		/// </summary>
		/// <remarks>
		/// This method is virtual because it's a relic of our techniques for wrapping the main
		/// .NET window.  It's not supported for any other providers.
		/// </remarks>
		public virtual IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
		{
			// Null reports that no element is at the point. Derived classes that support hit
			// testing override this.
			return null;
		}

		/// <summary>
		/// Gets the UI Automation provider for the UI element that has keyboard focus within a fragment.
		/// </summary>
		/// <remarks>
		/// This method is virtual because it's a relic of our techniques for wrapping the main
		/// .NET window.  It's not supported for any other providers.
		/// </remarks>
		public virtual IRawElementProviderFragment GetFocus()
		{
			// Null reports that no element in this fragment has focus.
			return null;
		}

		#endregion IRawElementProviderFragmentRoot Members

		#region IRawElementProviderFragment Members
		
		/// <summary>
		/// Gets the coordinates of the rectangle that completely encloses the root element.
		/// </summary>
		public override Rect BoundingRectangle
		{
			get
			{
				// An empty rectangle reports that the root has no on-screen bounds of its own.
				return Rect.Empty;
			}
		}

		/// <summary>
		/// Gets the runtime identifier of the UI element.
		/// </summary>
		public override int[] GetRuntimeId()
		{
			// Null unless a derived class supplies its own identifier.
			return null;
		}

		#endregion IRawElementProviderFragment Members
	}
}
