/*
 * Declares the handler signature for change events, which carries a state id, the new value as a
 * VARIANT unwrapped to object, and a functional area.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible false keeps this delegate out of what COM clients can see.
    /// </summary>
    [ComVisible(false)]
    public delegate void ICogChangeEvent_ChangeEventHandler([In()] int StateID, [In()] [MarshalAs(UnmanagedType.Struct)] object Value, [In()] int FunctionalArea);
}
