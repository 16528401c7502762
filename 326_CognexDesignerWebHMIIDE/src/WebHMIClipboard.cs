/*
 * Moves web elements to and from the system clipboard under one data format named after the
 * web-control template type. Copy turns each element into project content and then raises Copied,
 * while GetWebElements rebuilds elements from that content.
 */
using System;
using WinClipboard = System.Windows.Clipboard;
using Cognex.Designer.Core;
using System.Linq;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.WebHMI.IDE
{
    internal static class WebHMIClipboard
    {
        private static readonly string _format = TemplateType.WebControl.ToString();
        public static event Action Copied;

        public static bool HasWebHMIElements()
        {
            return ClipboardHelper.ContainsData(_format);
        }

        public static bool HasOnlyNonWebHMIElements()
        {
            // Gives false when the clipboard is empty, so it and HasWebHMIElements can both be
            // false.
            return WinClipboard.GetDataObject() != null && !ClipboardHelper.ContainsData(_format);
        }

        internal static void Copy(IWebElement[] elements)
        {
            ClipboardHelper.SetClipboard(_format, elements.Select(element => ProjectContentFactories.ToContent(element, null, true)).ToArray());
            Copied?.Invoke();
        }

        internal static IWebElement[] GetWebElements()
        {
            if (!HasWebHMIElements()) return new IWebElement[0];

            // Any failure while reading, rebuilding or casting falls through to an empty array
            // instead of throwing.
            try
            {
                return ClipboardHelper
                    .GetClipboard(_format)
                    .Select(content => ProjectContentFactories.CreateInstance(content))
                    .Cast<IWebElement>()
                    .ToArray();
            }
            catch (Exception) { }

            return new IWebElement[0];
        }
    }
}
