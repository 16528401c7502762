/*
 * Returns, freshly built on each read, the single plug-in type listed for loading.
 */
using System;
using Cognex.Telvaren.PlugIn.TestRun;

namespace Cognex.Telvaren.Implementation
{
  internal abstract class TelvarenQuickLoadPlugIns
  {
    internal static Type[] Types
    {
			get {
        return new Type[] { typeof(TelvarenVisionJobValidationPlugIn) };
      }
    }
  }
}
