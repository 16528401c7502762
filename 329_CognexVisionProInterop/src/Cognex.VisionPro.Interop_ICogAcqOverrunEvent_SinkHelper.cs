namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. COM sees only ICogAcqOverrunEvent.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogAcqOverrunEvent_SinkHelper : ICogAcqOverrunEvent
{
    // This member is called when a client wants to register a handler
    // for the Overrun event.  The EventProvider will
    // create an ICogAcqOverrunEvent_SinkHelper that
    // has its m_OverrunDelegate member set to this delegate.
    public ICogAcqOverrunEvent_OverrunEventHandler m_OverrunDelegate;
    /// <summary>
    /// Arguments are passed through unchanged, and nothing is forwarded while the delegate is null.
    /// </summary>
    public void Overrun(int State, int PartSize)
    {
        if (m_OverrunDelegate != null)
            m_OverrunDelegate(State, PartSize);
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates it. The cookie is 0 until Advise.
    /// </summary>
    internal ICogAcqOverrunEvent_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_OverrunDelegate = null;
    }
}
}
