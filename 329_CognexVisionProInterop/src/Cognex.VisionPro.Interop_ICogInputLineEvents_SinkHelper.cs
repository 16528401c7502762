namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. With ClassInterfaceType.None, COM sees only
/// ICogInputLineEvents and no class interface.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogInputLineEvents_SinkHelper : ICogInputLineEvents
{
    // This member is called when a client wants to register a handler
    // for the LowToHigh event.  The EventProvider will
    // create an ICogInputLineEvents_SinkHelper that
    // has its m_LowToHighDelegate member set to this delegate.
    public ICogInputLineEvents_LowToHighEventHandler m_LowToHighDelegate;
    /// <summary>
    /// The native source calls both methods on every advised helper. Each helper has only one
    /// delegate set, so the other call does nothing.
    /// </summary>
    public void LowToHigh()
    {
        if (m_LowToHighDelegate != null)
            m_LowToHighDelegate();
    }
    // This member is called when a client wants to register a handler
    // for the HighToLow event.  The EventProvider will
    // create an ICogInputLineEvents_SinkHelper that
    // has its m_HighToLowDelegate member set to this delegate.
    public ICogInputLineEvents_HighToLowEventHandler m_HighToLowDelegate;
    public void HighToLow()
    {
        if (m_HighToLowDelegate != null)
            m_HighToLowDelegate();
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates helpers. The cookie stays 0 until Advise returns.
    /// </summary>
    internal ICogInputLineEvents_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_LowToHighDelegate = null;
        m_HighToLowDelegate = null;
    }
}
}
