/*
 * Declares twelve static methods, each placed in the HMI category and the Web component zone,
 * covering page navigation, message dialogs, control property access, login and focus. Each body
 * is empty, so the signatures and attributes are what this class supplies.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.WebHMI.Controls
{
    public class CjsHMIFunctionsProxy
    {
        /// <summary>
        /// Six methods carry the InSightControllerFunctions tag in Published: ShowPage, the four
        /// message methods and SetFocusOn. The other six use Published with no tag.
        /// </summary>
        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowPage([TypeEditor("webhmi_filteredcomboboxeditor", new object[] { 
            typeof(DataProviders.WebPageNameProvider), typeof(WebPage)})] DataProviders.WebPageNameWrapper pageName)
        {
        }

        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void CloseDialogPage()
        {
        }

        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowInformation(string message, string title)
        {
        }

        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowMessage(string message)
        {
        }

        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowQuestion(string message, string title)
        {
        }

        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowError(string message, string title)
        {
        }

        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void GetControlProperty(string controlname, string propertyname)
        {
        }

        /// <summary>
        /// All three arguments are strings, so the value is passed as text whatever the type of the
        /// target property.
        /// </summary>
        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void SetControlProperty(string controlname, string propertyname, string value)
        {
        }

        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void ShowLogin()
        {
        }

        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void Login(string username, string password)
        {
        }

        [Published]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void Logout()
        {
        }

        [Published(new string[] { "InSightControllerFunctions" })]
        [ComponentZone("Web")]
        [Category("HMI")]
        public static void SetFocusOn(string name)
        {
        }

        /// <summary>
        /// An instance constructor exists although every other member is static; its only statement
        /// is the call below.
        /// </summary>
        public CjsHMIFunctionsProxy()
        {
            rE4lpnT863QnijKQK5.hHEYokUTtehNq5ji0d.yjoOxXDzemsKk();
        }
    }
}
