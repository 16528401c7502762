using System.Composition;
using System.Resources;
using Cognex.Designer.Communications.DataFormatProviders;
using Cognex.Designer.VisionPro.CommCard.Properties;

#pragma warning disable CS1591 // non-public file
namespace Cognex.Designer.VisionPro.CommCard
{
    /// <summary>
    ///  Cognex VisionPro data format provider.
    /// </summary>
    [Shared]
    [Export(typeof(IDataFormatProvider))]
    internal class VProDataFormatProvider : DataFormatProvider
    {
    }
}
