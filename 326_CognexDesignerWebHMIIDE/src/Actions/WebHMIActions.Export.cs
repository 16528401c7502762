/*
 * Moves web HMI elements through the system clipboard under a format string taken from the
 * WebControl template type. Copy turns each element into project content, stores the array and
 * raises Copied. GetWebElements rebuilds element instances from that stored content.
 */
namespace Cognex.Designer.WebHMI.IDE.Actions
{
    internal abstract class WebHMIClipboard
    {
        private static readonly System.String ClipboardFormat;

        public static event System.Action Copied;

        public static System.Boolean HasWebHMIElements()
        {
            return Cognex.Designer.IDE.Internal.ClipboardHelper.ContainsData(ClipboardFormat);
        }

        public static System.Boolean HasOnlyNonWebHMIElements()
        {
            // Returns true when the clipboard holds some data but nothing in the web HMI format,
            // and false when the clipboard is empty.
            return System.Windows.Clipboard.GetDataObject() != null && !Cognex.Designer.IDE.Internal.ClipboardHelper.ContainsData(ClipboardFormat);
        }

        internal static void Copy(Cognex.Designer.WebHMI.IWebElement[] elements)
        {
            Cognex.Designer.IDE.Internal.ClipboardHelper.SetClipboard(ClipboardFormat, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(elements, element => Cognex.Designer.Core.Project.ProjectContentFactories.ToContent(element, null, true))));
            // Copying the event into a local first prevents a null call if the last subscriber
            // detaches between the check and the call.
            System.Action handler = Copied;
            if (handler != null)
            {
                handler();
            }
        }

        internal static Cognex.Designer.WebHMI.IWebElement[] GetWebElements()
        {
            if (!HasWebHMIElements())
            {
                return new Cognex.Designer.WebHMI.IWebElement[0];
            }
            try
            {
                return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Cognex.Designer.WebHMI.IWebElement>(System.Linq.Enumerable.Select(Cognex.Designer.IDE.Internal.ClipboardHelper.GetClipboard(ClipboardFormat), content => Cognex.Designer.Core.Project.ProjectContentFactories.CreateInstance(content))));
            }
            catch (System.Exception)
            {
                return new Cognex.Designer.WebHMI.IWebElement[0];
            }
        }

        static WebHMIClipboard()
        {
            ClipboardFormat = Cognex.Designer.IDE.Internal.Templating.TemplateType.WebControl.ToString();
        }
    }
}
