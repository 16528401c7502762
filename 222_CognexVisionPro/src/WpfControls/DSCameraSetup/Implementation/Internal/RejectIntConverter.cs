/*
 * Closes RejectValueConverter over int, so it can be declared without type arguments.
 */
namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
    using System.Windows.Data;

    [ValueConversion(typeof(int), typeof(bool))]
    public class RejectIntConverter : RejectValueConverter<int>
    {
    }
}
