/*
 * Declares NcButtonDown, an internal delegate type that takes no arguments and returns nothing.
 */
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal delegate void NcButtonDown();
}
