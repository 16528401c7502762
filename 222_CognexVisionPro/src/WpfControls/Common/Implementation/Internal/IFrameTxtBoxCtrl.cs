/*
 * Gives internal code access to the WPF TextBox a control exposes.
 */
using System.Windows.Controls;

namespace Cognex.VisionPro.WpfControls.Common.Implementation.Internal
{
    internal interface IFrameTxtBoxCtrl
    {
        TextBox TextBox { get; }       
    }
}
