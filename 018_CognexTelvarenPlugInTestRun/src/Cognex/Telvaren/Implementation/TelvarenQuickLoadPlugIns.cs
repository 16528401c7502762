using System;

using PlugIn = Cognex.Telvaren.PlugIn.TestRun;

namespace Cognex.Telvaren.Implementation
{
    // This file is only built for Release Plug-Ins, and it is used by the TelvarenEditor.cs when it is run with the Authoring
    // option. Because this belongs to the TelvarenEditor project, it allows the Telvaren DLL, which is CAS sensitive, to be loaded
    // before CAS performs Optimistic JIT on this plug-in DLL. Otherwise, all the TelvarenPlugInBase classes found in this DLL/Namespace will
    // not function because the TelvarenBase class will not be recognized by .NET to be an acceptable base class because the
    // Telvaren DLLs are signed (using Strong Names) and were not identified correctly for FullTrust (by .NET).
    internal abstract class TelvarenQuickLoadPlugIns
    {
        internal static Type[] Types
        {
            get
            {
                // A new array is created on each read, so callers can modify it without affecting
                // later reads.
                return new Type[]
                {
                   typeof(PlugIn.TestRun.TelvarenVisionJobValidationPlugIn)
                };
            }
        }
    }
}
