/*
 * Moves web HMI elements to and from the system clipboard under one format key, the name of the
 * web-control template type. Copy serializes each element to project content, stores the array and
 * then raises Copied. GetWebElements reverses this by recreating instances from the stored content
 * and casting them back to elements.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Templating;
    using System;
    using System.Linq;
    using System.Windows;

    internal static class WebHMIClipboard
    {
        private static readonly string WebElementsData = TemplateType.WebControl.ToString();

        public static event Action Copied;

        public static bool HasWebHMIElements()
        {
            return ClipboardHelper.ContainsData(WebElementsData);
        }

        public static bool HasOnlyNonWebHMIElements()
        {
            // True when the clipboard holds some data object but not the web element format, such
            // as text copied from another program.
            return Clipboard.GetDataObject() != null && !ClipboardHelper.ContainsData(WebElementsData);
        }

        internal static void Copy(IWebElement[] elements)
        {
            ClipboardHelper.SetClipboard(WebElementsData, elements.Select(element => ProjectContentFactories.ToContent(element, null, true)).ToArray());
            Copied?.Invoke();
        }

        internal static IWebElement[] GetWebElements()
        {
            if (!HasWebHMIElements())
            {
                return new IWebElement[0];
            }

            // Any failure while recreating or casting the stored content yields an empty array
            // instead of an exception.
            try
            {
                return ClipboardHelper.GetClipboard(WebElementsData)
                    .Select(content => ProjectContentFactories.CreateInstance(content))
                    .Cast<IWebElement>()
                    .ToArray();
            }
            catch (Exception)
            {
            }

            return new IWebElement[0];
        }
    }
}
