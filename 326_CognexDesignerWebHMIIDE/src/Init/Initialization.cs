/*
 * Runs the WebHMI IDE startup registrations through the explicitly implemented
 * IInitialization.Initialize, which can only be reached through the interface. It registers
 * template types for WebElement and WebPage, two expression functions, the data-change scripts
 * model with its explorer node, and the settings view. It always returns true.
 */
using Cognex.Designer.Core.Expressions.Internal.Nodes;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.Controls.Scripts;
using Cognex.Designer.WebHMI.IDE.Editors;
using Cognex.Designer.WebHMI.IDE.ExplorerIntegration;
using Cognex.Designer.WebHMI.IDE.Properties;
using System;
using DevEnv.Common.Utils;

namespace Cognex.Designer.WebHMI.IDE.Init
{
    public class Initialization : Cognex.Designer.Core.IInitialization
    {
        #region IInitialization Members
        bool Cognex.Designer.Core.IInitialization.Initialize()
        {
            // Maps each control base type to its template kind: WebElement to web controls and
            // WebPage to web pages.
            TemplateRegister.RegisterTemplateType(typeof(WebElement), Cognex.Designer.IDE.Internal.Templating.TemplateType.WebControl);
            TemplateRegister.RegisterTemplateType(typeof(WebPage), Cognex.Designer.IDE.Internal.Templating.TemplateType.WebPage);

            // Both functions go under the "WebHMIFunctions" group. The delegate types set their
            // signatures, double to CjsDateTime here and string to CjsDateTime on the next line.
            FunctionCallNode.AddFunc("WebHMIFunctions", $"DateTimeFromDouble", new Func<double, CjsDateTime>(x => new CjsDateTime()));
            FunctionCallNode.AddFunc("WebHMIFunctions", $"DateTimeFromString", new Func<string, CjsDateTime>(x => new CjsDateTime()));

            // Pairs the WebHMIDataChangeScripts model type with the explorer node type that
            // represents it.
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(
                typeof(WebHMIDataChangeScripts), typeof(WebHMIDataChangeCategoryScriptNode));

            // Ties the settings model to its view model and its view, in that order.
            Cognex.Designer.IDE.Views.ViewManager.RegisterView(typeof(WebUiServiceSettings),
                typeof(WebUiServiceSettingsViewModel),
                typeof(WebHMIEditorSettingsView));

            return true;
        }
        #endregion
    }
}
