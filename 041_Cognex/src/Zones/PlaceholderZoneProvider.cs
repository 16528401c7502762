/*
 * Declares an internal placeholder-function type that also implements IZoneProvider, with
 * missing-XML-documentation warnings switched off around it.
 */
#pragma warning disable 1591
#pragma warning disable 1591
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Converters;
namespace Zones
{
    internal class PlaceholderZoneProvider : PlaceHolderFunction, IZoneProvider
    {
        /// <summary>
        /// Any caller can read Zone, but only code inside this class can assign it.
        /// </summary>
        public String Zone { get; private set; }
    }
}
#pragma warning restore 1591
#pragma warning restore 1591
