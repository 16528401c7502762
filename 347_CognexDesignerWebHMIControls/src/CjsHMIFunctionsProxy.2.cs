/*
 * Declares the HMI functions offered to the designer as static methods, each tagged with category
 * HMI and component zone Web. The methods contain no statements; each one's name, parameters and
 * DisplayName labels are what get published. Seven of them also carry the
 * InSightControllerFunctions tag in their Published attribute, and the other six use a bare
 * Published.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.DataProviders;

namespace Cognex.Designer.WebHMI.Controls
{
    public class CjsHMIFunctionsProxy
    {
        /// <summary>
        /// The page name is picked in a filtered combo box editor whose entries come from
        /// WebPageNameProvider, scoped to the WebPage type.
        /// </summary>
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowPage([DisplayName("Page Name"), TypeEditor("webhmi_filteredcomboboxeditor", typeof(WebPageNameProvider), typeof(Cognex.Designer.WebHMI.Controls.WebPage))]  WebPageNameWrapper pageName)
        {
        }
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void CloseDialogPage()
        {
        }

        /// <summary>
        /// ShowInformation, ShowQuestion and ShowError share the same message and title pair, while
        /// ShowMessage takes only a message.
        /// </summary>
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowInformation([DisplayName("Message")] string message, [DisplayName("Title")] string title)
        {
        }


        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowMessage([DisplayName("Message")] string message)
        {
        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowQuestion([DisplayName("Message")]string message, [DisplayName("Title")] string title)
        {
        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowError([DisplayName("Message")]string message, [DisplayName("Title")] string title)
        {
        }

        
        /// <summary>
        /// Controls and properties are named by plain strings, so nothing here checks them against
        /// real controls.
        /// </summary>
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void GetControlProperty([DisplayName("Control Name")]string controlname, [DisplayName("Property Name")]string propertyname)
        {
        }

        /// <summary>
        /// The new value is always passed as a string, whatever type the target property has.
        /// </summary>
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void SetControlProperty([DisplayName("Control Name")]string controlname, [DisplayName("Property Name")]string propertyname, [DisplayName("Value")]string value)
        {

        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void ShowLogin()
        {
        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void Login([DisplayName("User Name")]string username, [DisplayName("Password")]string password)
        {

        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published]
        public static void Logout()
        {

        }

        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void SetFocusOn([DisplayName("Name")]string name)
        {

        }


        /// <summary>
        /// The timeout is a decimal count of milliseconds, as its display label states.
        /// </summary>
        [Category("HMI")]
        [ComponentZone("Web")]
        [Published(new string[] { "InSightControllerFunctions" })]
        public static void ShowNotification([DisplayName("Message")] string message, [DisplayName("Timeout (ms)")] decimal timeout_ms)
        {
        }

    }
}
