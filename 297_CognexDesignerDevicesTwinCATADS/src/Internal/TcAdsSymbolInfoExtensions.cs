/*
 * Lazily walks a symbol's parent chain, yielding each ancestor from nearest parent up to the root.
 */
using System.Collections.Generic;
using TwinCAT.Ads;

namespace Cognex.Designer.Devices.TwinCAT.ADS.Internal
{
    internal static class TcAdsSymbolInfoExtensions
    {
        public static IEnumerable<ITcAdsSymbol5> GetAncestors(this TcAdsSymbolInfo symbol)
        {
            // Moving to the parent first leaves the symbol itself out, so a root yields nothing.
            symbol = symbol.Parent;
            while (symbol != null)
            {
                yield return symbol;
                symbol = symbol.Parent;
            }
        }
    }
}
