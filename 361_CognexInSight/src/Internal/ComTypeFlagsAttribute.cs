/*
 * An attribute for classes, structs, enums and interfaces that stores a COM TYPEFLAGS value given
 * at construction and returns it unchanged through Flags; it is hidden from editors and from COM.
 */
using System;
using System.Runtime.InteropServices.ComTypes;
using System.ComponentModel;

namespace Cognex.InSight.Internal
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class ComTypeFlagsAttribute : Attribute
    {
        private readonly TYPEFLAGS mFlags;

        public ComTypeFlagsAttribute(TYPEFLAGS flags)
        {
            mFlags = flags;
        }

        public TYPEFLAGS Flags
        {
            get { return mFlags; }
        }
    }
}
