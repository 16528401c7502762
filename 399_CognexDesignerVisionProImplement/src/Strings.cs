// Names and messages that part 399's web converters, tag helper and image handler read (no string table
// of the part stands in the tree): the values the other copies of those classes write out in place.
namespace Cognex.Designer.VisionPro.Implementation
{
    internal static class Strings
    {
        public const string TabularDataConverterTableDataWebType = "CJS:TableData";

        public const string TabularDataConverterDataSetWebType = "CJS:TableData";

        public const string DataSetWebType = "CJS:TableData";

        public const string TagToWebHelperZone = "VisionProAppTagService";

        public const string TagToWebHelperLoggerName = "TagToWebHelper";

        public const string LogImageData = "Cognex.Designer.VisionPro.Web.ImageData";

        public const string ErrorImgProcessException = "Image processing failure: ";

        public const string Error_UnknowApplicationComponentImplementation = "Unknown application component implementation: {0}";
    }
}
