namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. COM sees only ICogAcqCompleteEvent.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogAcqCompleteEvent_SinkHelper : ICogAcqCompleteEvent
{
    // This member is called when a client wants to register a handler
    // for the Complete event.  The EventProvider will
    // create an ICogAcqCompleteEvent_SinkHelper that
    // has its m_CompleteDelegate member set to this delegate.
    public ICogAcqCompleteEvent_CompleteEventHandler m_CompleteDelegate;
    /// <summary>
    /// Arguments are passed through unchanged, and nothing is forwarded while the delegate is null.
    /// </summary>
    public void Complete(int State, int PartSize)
    {
        if (m_CompleteDelegate != null)
            m_CompleteDelegate(State, PartSize);
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates it. The cookie is 0 until Advise.
    /// </summary>
    internal ICogAcqCompleteEvent_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_CompleteDelegate = null;
    }
}
}
