namespace Cognex.VisionPro.Interop
{
using System.Runtime.InteropServices;
/// <summary>
/// Hidden from type-library browsers. COM sees only ICogAcqFifoEvents and no class interface.
/// </summary>
[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class ICogAcqFifoEvents_SinkHelper : ICogAcqFifoEvents
{
    // This member is called when a client wants to register a handler
    // for the Change event.  The EventProvider will
    // create an ICogAcqFifoEvents_SinkHelper that
    // has its m_ChangeDelegate member set to this delegate.
    public ICogAcqFifoEvents_ChangeEventHandler m_ChangeDelegate;
    /// <summary>
    /// Arguments are passed through unchanged. A helper registered for Flushed has a null Change
    /// delegate, so this call does nothing for it.
    /// </summary>
    public void Change(int ChangeType, object CookieArray, int CookieCount)
    {
        if (m_ChangeDelegate != null)
            m_ChangeDelegate(ChangeType, CookieArray, CookieCount);
    }
    // This member is called when a client wants to register a handler
    // for the Flushed event.  The EventProvider will
    // create an ICogAcqFifoEvents_SinkHelper that
    // has its m_FlushedDelegate member set to this delegate.
    public ICogAcqFifoEvents_FlushedEventHandler m_FlushedDelegate;
    public void Flushed()
    {
        if (m_FlushedDelegate != null)
            m_FlushedDelegate();
    }


    // This is the cookie we got back from IConnectionPoint::Advise.
    // It is needed to unadvise from the event provider later.
    public int m_dwCookie;
    /// <summary>
    /// Internal, so only this assembly creates helpers. The cookie is 0 until Advise returns.
    /// </summary>
    internal ICogAcqFifoEvents_SinkHelper()
    {
        // Set the internal data member to their default values.
        m_dwCookie = 0;
        m_ChangeDelegate = null;
        m_FlushedDelegate = null;
    }
}
}
