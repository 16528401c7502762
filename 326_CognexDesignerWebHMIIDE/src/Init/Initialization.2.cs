using Cognex.Designer.Core;
using Cognex.Designer.Core.Expressions.Internal.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.ExplorerIntegration;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    /// <summary>
    /// Defines a class that is executed at design time to initialize
    /// the Web UI component service
    /// </summary>
    public class Initialization : IInitialization
    {

        /// <summary>
        /// Runs once at design-time start-up; it always returns true, so nothing here can report a
        /// failed initialization.
        /// </summary>
        bool IInitialization.Initialize()
        {
            // Register the WebElement type in order to create Web controls
            // from the toolbox
            TemplateRegister.RegisterTemplateType(typeof(WebElement), Cognex.Designer.IDE.Internal.Templating.TemplateType.WebControl);

            // Register the WebPage type so that it can be instantiated by its template type
            TemplateRegister.RegisterTemplateType(typeof(WebPage), Cognex.Designer.IDE.Internal.Templating.TemplateType.WebPage);

            // Expose functions that can be called from within Expression statements.
            FunctionCallNode.AddFunc("Date.FromDouble(x)", "Converts UNIX time into a DateTime that is consumable by the HMI.", new System.Func<double, CjsDateTime>((double x) => new CjsDateTime()));
            // Both Date functions only register a name, help text and signature for expressions;
            // the design-time delegates ignore x and return a default CjsDateTime.
            FunctionCallNode.AddFunc("Date.FromString(x)", "Converts ISO time string into a DateTime that is consumable by the HMI.", new System.Func<string, CjsDateTime>((string x) => new CjsDateTime()));

            // Ties the data change scripts model to its explorer node so the scripting category
            // can show it.
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(Controls.Scripts.WebHMIDataChangeScripts), typeof(WebHMIDataChangeCategoryScriptNode));

            // Binds the service settings model to its view model and editor view so the settings
            // open in the Web HMI editor view.
            Cognex.Designer.IDE.Views.ViewManager.RegisterView(typeof(WebUiServiceSettings), typeof(WebUiServiceSettingsViewModel), typeof(Editors.WebHMIEditorSettingsView));

            return true;
        }
    }
}
