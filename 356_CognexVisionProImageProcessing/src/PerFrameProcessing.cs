/*
 * Three adapter classes implement Cognex.VisionPro.Interop interfaces and forward each interface's
 * Resize callback to the edit object they are built for, as that object's resize event. Each one
 * stores its parent at construction, and every Resize call makes a fresh empty EventArgs and calls
 * the parent's RaiseOnResizeEvent.
 */
namespace Cognex.VisionPro.ImageProcessing
{
	//=======================================================================
	// CogIPSubEditEventMulticaster
	//=======================================================================
	#region CogIPTwoImageSubtractEdit class

	public class CogIPSubEditEventMulticaster :
		Cognex.VisionPro.Interop.__CogIPSubEdit
	{
		CogIPTwoImageSubtractEdit	parent;	//< Object for which we are handling eventmulticasting

		public CogIPSubEditEventMulticaster(CogIPTwoImageSubtractEdit parent)
		{
			// The parent is set only here and is used as both the target and the sender in Resize.
			this.parent = parent;
		}

		//--------------------------------------------------------------------
		public virtual void Resize()
		{
			System.EventArgs	e = new System.EventArgs();
			// The parent is passed as sender instead of this multicaster, so handlers see the edit
			// object itself.
			parent.RaiseOnResizeEvent(parent, e);
		}

	}

	#endregion
	#region CogImageSharpnessEdit class

	public class CogImageSharpnessEditEventMulticaster :
		Cognex.VisionPro.Interop.__CogImageSharpnessEdit
	{
		CogImageSharpnessEdit	parent;	//< Object for which we are handling eventmulticasting

		public CogImageSharpnessEditEventMulticaster(CogImageSharpnessEdit parent)
		{
			this.parent = parent;
		}

		//--------------------------------------------------------------------
		public virtual void Resize()
		{
			System.EventArgs	e = new System.EventArgs();
			// Same forwarding as the subtract adapter, with the sharpness edit object as the
			// sender.
			parent.RaiseOnResizeEvent(parent, e);
		}

	}

	#endregion
	#region CogPolarUnwrapEdit class

	public class CogPolarUnwrapEditEventMulticaster :
		Cognex.VisionPro.Interop.__CogPolarUnwrapEdit
	{
		CogPolarUnwrapEdit	parent;	//< Object for which we are handling eventmulticasting

		public CogPolarUnwrapEditEventMulticaster(CogPolarUnwrapEdit parent)
		{
			this.parent = parent;
		}

		//--------------------------------------------------------------------
		public virtual void Resize()
		{
			System.EventArgs	e = new System.EventArgs();
			// Same forwarding again, with the polar unwrap edit object as the sender.
			parent.RaiseOnResizeEvent(parent, e);
		}

	}

	#endregion
}
