namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. COM sees only ICogAcqMovePartEvent.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogAcqMovePartEvent_SinkHelper : ICogAcqMovePartEvent
{
    // This member is called when a client wants to register a handler
    // for the MovePart event.  The EventProvider will
    // create an ICogAcqMovePartEvent_SinkHelper that
    // has its m_MovePartDelegate member set to this delegate.
    public ICogAcqMovePartEvent_MovePartEventHandler m_MovePartDelegate;
    /// <summary>
    /// Arguments are passed through unchanged, and nothing is forwarded while the delegate is null.
    /// </summary>
    public void MovePart(int State, int PartSize)
    {
        if (m_MovePartDelegate != null)
            m_MovePartDelegate(State, PartSize);
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates it. The cookie is 0 until Advise.
    /// </summary>
    internal ICogAcqMovePartEvent_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_MovePartDelegate = null;
    }
}
}
