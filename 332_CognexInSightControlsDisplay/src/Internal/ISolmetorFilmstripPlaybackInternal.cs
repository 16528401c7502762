/*
 * Declares a COM dispatch interface with a fixed GUID, marked hidden and restricted. It reaches a
 * filmstrip playback's display, its play toggle and its disposal. Dispose is declared directly, so
 * it appears among the dispatch members.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.InSight.Controls;
using TYPEFLAGS = System.Runtime.InteropServices.ComTypes.TYPEFLAGS;

namespace Cognex.InSight.Controls.Display.Internal
{
    [Guid("713866B7-5C85-4d32-B007-B120C3948113")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Cognex.InSight.Internal.ComTypeFlags(TYPEFLAGS.TYPEFLAG_FHIDDEN | TYPEFLAGS.TYPEFLAG_FRESTRICTED)]
    public interface ISolmetorFilmstripPlaybackInternal
    {
        SolmetorInSightDisplay Display { get; set; }
        void Dispose();
        SolmetorActionToggle Play { get; }
    }
}
