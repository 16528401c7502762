namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. With ClassInterfaceType.None, COM sees only
/// ICogGraphicInteractiveEvents.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogGraphicInteractiveEvents_SinkHelper : ICogGraphicInteractiveEvents
{
    // This member is called when a client wants to register a handler
    // for the Dragging event.  The EventProvider will
    // create an ICogGraphicInteractiveEvents_SinkHelper that
    // has its m_DraggingDelegate member set to this delegate.
    public ICogGraphicInteractiveEvents_DraggingEventHandler m_DraggingDelegate;
    /// <summary>
    /// Every advised helper receives both events, but only one delegate is set, so the other event
    /// is ignored. The dragged object is passed through unchanged.
    /// </summary>
    public void Dragging(ICogGraphicInteractive draggedObject)
    {
        if (m_DraggingDelegate != null)
            m_DraggingDelegate(draggedObject);
    }
    // This member is called when a client wants to register a handler
    // for the DraggingStopped event.  The EventProvider will
    // create an ICogGraphicInteractiveEvents_SinkHelper that
    // has its m_DraggingStoppedDelegate member set to this delegate.
    public ICogGraphicInteractiveEvents_DraggingStoppedEventHandler m_DraggingStoppedDelegate;
    public void DraggingStopped(ICogGraphicInteractive draggedObject)
    {
        if (m_DraggingStoppedDelegate != null)
            m_DraggingStoppedDelegate(draggedObject);
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates helpers. The cookie stays 0 until Advise returns.
    /// </summary>
    internal ICogGraphicInteractiveEvents_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_DraggingDelegate = null;
        m_DraggingStoppedDelegate = null;
    }
}
}
