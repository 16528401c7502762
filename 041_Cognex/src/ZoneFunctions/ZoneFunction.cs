/*
 * Provides a placeholder function that copies the zone of the component owning it when it is
 * built, and reports that zone through IZoneProvider, so the function can itself serve as a zone
 * source.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

namespace ZoneFunctions
{
    internal class ZoneFunction : PlaceHolderFunction, IZoneProvider
    {
        /// <summary>
        /// The function reports the zone of the component that owns it.
        /// </summary>
        public ZoneFunction(Cognex.Designer.Core.IApplicationComponent owner, Cognex.Designer.Core.Functions.ArgumentDescriptor[] arguments, System.Type returnType)
            : base(owner, arguments, returnType)
        {
            // An owner that is not an IZoneProvider gives null here, leaving Zone null.
            this.Zone = (owner as IZoneProvider)?.Zone;
        }

        private string zone;

        public string Zone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.zone;
            }
            // Only the constructor calls this setter, so the zone never changes afterwards.
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                this.zone = value;
            }
        }
    }
}
