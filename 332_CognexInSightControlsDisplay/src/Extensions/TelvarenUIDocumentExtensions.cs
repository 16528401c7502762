using Cognex.Telvaren.UserInterface;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Extensions
{
    public static class TelvarenUIDocumentExtensions
    {
        /// <summary>
        /// Gets the localized name of the default views
        /// </summary>
        /// <param name="documentName">Name of the document.This name can either be custom providers unique documentID or views name.</param>
        /// <returns>Localized name is returned when the document name equals standard views names, else the original name is returned.</returns>
        public static string GetLocalizedName(this string documentName)
        {
            switch (documentName)
            {
                case "ImageOnly":
                    return InSightDisplay.ImageOnlyViewName;
                case "ImageWithGraphics":
                    return InSightDisplay.ImageWithGraphicsViewName;
                case "CustomView":
                    return InSightDisplay.CustomViewName;
                case "EasyViewWithImage":
                    return InSightDisplay.EasyViewWithImageViewName;
                case "EasyViewWithoutImage":
                    return InSightDisplay.EasyViewWithoutImageViewName;
                case "LastPlusLastFailedViewH":
                    return InSightDisplay.LastPlusLastFailedViewHViewName;
                case "LastPlusLastFailedViewV":
                    return InSightDisplay.LastPlusLastFailedViewVViewName;
                default:
                    return documentName;
            }
        }

        public static string GetLocalizedName(this ITelvarenUIDocument document)
        {
            return GetLocalizedName(document.Name);
        }
    }
}
