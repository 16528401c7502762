using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Opaque stand-ins for native types of the comm card's own library (not rebuilt) that the card's managed callback
// delegates name in their signatures (public, as the delegates are); nothing here reads or writes them.

/// <summary>The card's network-configuration event kind, passed by value to the Ethernet callback; its values are in no file.</summary>
public enum ceNetConfigEventType_
{
}

/// <summary>The card's protocol callback message, which the protocol callback receives a pointer to.</summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
public struct csFfpCallbackInfo_
{
    private long _value;
}
