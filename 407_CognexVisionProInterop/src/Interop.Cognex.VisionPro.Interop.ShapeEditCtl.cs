#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// Event sink helper class for __CogCircleEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogCircleEdit_SinkHelper : __CogCircleEdit {
        /// <summary>
        /// Integer slot for this sink, set to zero by the constructor; nothing in this class reads
        /// or changes it afterward.
        /// </summary>
        public int m_dwCookie;
        
        public __CogCircleEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Called by the source; when m_ChangeDelegate is null the call returns without doing
        /// anything.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a sink; both fields start empty and
        /// must be filled before notifications have any effect.
        /// </summary>
        internal __CogCircleEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogCircularAnnSectEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogCircularAnnSectEdit_SinkHelper : __CogCircularAnnSectEdit {
        public int m_dwCookie;
        
        public __CogCircularAnnSectEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Same forwarding pattern as the circle helper: a set delegate receives the call with no
        /// arguments, and a null one means the notification is ignored.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogCircularAnnSectEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogLineSegmentEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogLineSegmentEdit_SinkHelper : __CogLineSegmentEdit {
        /// <summary>
        /// Starts at zero like the other helpers' cookie fields; each helper instance keeps its own
        /// value.
        /// </summary>
        public int m_dwCookie;
        
        public __CogLineSegmentEdit_ChangeEventHandler m_ChangeDelegate;
        
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogLineSegmentEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogEllipseAnnSectEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogEllipseAnnSectEdit_SinkHelper : __CogEllipseAnnSectEdit {
        public int m_dwCookie;
        
        public __CogEllipseAnnSectEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// A null delegate check guards the invoke, so an unassigned handler simply swallows the
        /// notification.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogEllipseAnnSectEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogEllipticalArcEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogEllipticalArcEdit_SinkHelper : __CogEllipticalArcEdit {
        public int m_dwCookie;
        
        public __CogEllipticalArcEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Forwards with no arguments; replacing m_ChangeDelegate redirects later notifications,
        /// since the field is read on each call.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogEllipticalArcEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogPointMarkerEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogPointMarkerEdit_SinkHelper : __CogPointMarkerEdit {
        public int m_dwCookie;
        
        public __CogPointMarkerEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Behaves the same as the other Change methods: it invokes the handler if one is assigned
        /// and otherwise does nothing.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogPointMarkerEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogLineEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogLineEdit_SinkHelper : __CogLineEdit {
        public int m_dwCookie;
        
        public __CogLineEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// The delegate field is public, so any holder of the sink can swap or clear the handler
        /// between calls.
        /// </summary>
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        internal __CogLineEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
        }
    }
    
    /// <summary>
    /// Event sink helper class for __CogGeneralContourEdit
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class __CogGeneralContourEdit_SinkHelper : __CogGeneralContourEdit {
        public int m_dwCookie;
        
        public __CogGeneralContourEdit_ChangeEventHandler m_ChangeDelegate;
        
        /// <summary>
        /// Handler for SelSegment; it receives the integer argument unchanged.
        /// </summary>
        public __CogGeneralContourEdit_SelSegmentEventHandler m_SelSegmentDelegate;
        
        public __CogGeneralContourEdit_ResizeEventHandler m_ResizeDelegate;
        
        public void Change() {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
            }
        }
        
        /// <summary>
        /// Passes a straight through without checking or clamping it, so a call with 3 reaches the
        /// handler as 3.
        /// </summary>
        public void SelSegment(int a) {
            if ((this.m_SelSegmentDelegate != null)) {
                this.m_SelSegmentDelegate(a);
            }
        }
        
        /// <summary>
        /// Independent of Change: setting only m_ChangeDelegate leaves Resize notifications
        /// ignored, because each method checks only its own field.
        /// </summary>
        public void Resize() {
            if ((this.m_ResizeDelegate != null)) {
                this.m_ResizeDelegate();
            }
        }
        
        /// <summary>
        /// Clears all three delegates, so this sink ignores all three notifications until each
        /// handler is set separately.
        /// </summary>
        internal __CogGeneralContourEdit_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ChangeDelegate = null;
            this.m_SelSegmentDelegate = null;
            this.m_ResizeDelegate = null;
        }
    }
}
#pragma warning restore 1591
