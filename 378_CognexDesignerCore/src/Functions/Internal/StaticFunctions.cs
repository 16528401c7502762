/*
 * Holds one process-wide list of AddinFunction entries. The private constructor blocks instances,
 * and Functions returns that same list, so callers read and change it directly.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Core.Functions.Internal
{
  public sealed class StaticFunctions
  {
    private static readonly List<AddinFunction> _functions = new List<AddinFunction>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    private StaticFunctions()
    {
    }

    public static List<AddinFunction> Functions
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get { return _functions; }
    }
  }
}
