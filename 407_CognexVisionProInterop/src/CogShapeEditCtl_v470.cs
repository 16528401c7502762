/*
 * Seven sealed classes, one for each editing-control event interface, each turn an incoming COM
 * Change call into a call on a .NET delegate. The owner creates a helper, assigns
 * m_ChangeDelegate, and hands the helper over wherever that interface is expected, after which
 * each Change runs the delegate. Helpers share no state, and every class has the same shape: a
 * delegate field, an int cookie field and a constructor that clears both.
 */
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Cognex.VisionPro;

namespace Cognex.VisionPro.Interop
{
    #region Sink Helper Class for CogEllipseEdit
    /// <summary>
    /// FHidden hides the type when the type library is browsed, and ClassInterfaceType.None stops a
    /// class interface being generated, so COM reaches the object only through the event interface
    /// it implements.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogEllipseEdit_SinkHelper : __CogEllipseEdit
    {
        /// <summary>
        /// Public so the owner can set or clear the handler directly; while it is null, Change does
        /// nothing.
        /// </summary>
        public __CogEllipseEdit_ChangeEventHandler m_ChangeDelegate;

        /// <summary>
        /// Plain int slot for the owner to keep a connection value in; nothing in this class reads
        /// it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// With no delegate assigned, the notification is dropped silently instead of raising an
        /// error.
        /// </summary>
        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create the sink; both fields start cleared
        /// until the owner fills them in.
        /// </summary>
        internal __CogEllipseEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogSelectedSpaceName
    /// <summary>
    /// Same attributes and pattern as the ellipse sink, here for the selected space name interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogSelectedSpaceName_SinkHelper : __CogSelectedSpaceName
    {
        public __CogSelectedSpaceName_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        /// <summary>
        /// The delegate takes no arguments, so the handler learns only that a change happened, not
        /// what changed.
        /// </summary>
        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        internal __CogSelectedSpaceName_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogRectangleAffineEdit
    /// <summary>
    /// Same pattern, for the affine rectangle edit interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogRectangleAffineEdit_SinkHelper : __CogRectangleAffineEdit
    {
        public __CogRectangleAffineEdit_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        /// <summary>
        /// A null delegate again makes this call a no-op.
        /// </summary>
        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        internal __CogRectangleAffineEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogRectangleEdit
    /// <summary>
    /// Same pattern, for the rectangle edit interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogRectangleEdit_SinkHelper : __CogRectangleEdit
    {
        public __CogRectangleEdit_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        internal __CogRectangleEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogTransform2DLinEdit
    /// <summary>
    /// Same pattern, for the linear transform edit interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogTransform2DLinEdit_SinkHelper : __CogTransform2DLinEdit
    {
        public __CogTransform2DLinEdit_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        public void Change()
        {
            // Any exception thrown by the handler propagates out of this call to the COM caller.
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        internal __CogTransform2DLinEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogPolygonEdit
    /// <summary>
    /// Same pattern, for the polygon edit interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogPolygonEdit_SinkHelper : __CogPolygonEdit
    {
        public __CogPolygonEdit_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        internal __CogPolygonEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion

    #region Sink Helper Class for CogCoordinateAxesEdit
    /// <summary>
    /// Same pattern, for the coordinate axes edit interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __CogCoordinateAxesEdit_SinkHelper : __CogCoordinateAxesEdit
    {
        public __CogCoordinateAxesEdit_ChangeEventHandler m_ChangeDelegate;

        public int m_dwCookie;

        public void Change()
        {
            if ((this.m_ChangeDelegate!= null))
            {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Starts with no handler, so Change calls received before the owner assigns one are
        /// ignored.
        /// </summary>
        internal __CogCoordinateAxesEdit_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    #endregion
}
