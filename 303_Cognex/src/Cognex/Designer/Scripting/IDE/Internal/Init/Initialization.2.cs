/*
 * Sets up the scripting package in the IDE. It maps each script collection model to the explorer
 * node that shows it and marks script items as script templates. It then loads a XAML resource
 * dictionary and adds a property grid rule, so any scriptable object gets one grid item per script
 * point, drawn with the loaded template.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.IDE.Internal.CodeCompletion;
using Cognex.Designer.Scripting.IDE.Internal.ScriptTextEditorToolBar;
using UserScriptExplorer; // the user scripts category node built (as the copy Initialization.cs names it)

namespace Cognex.Designer.Scripting.IDE.Internal.Init
{
    using TemplateRegister = Cognex.Designer.IDE.Internal.Templating.TemplateRegister; // Cognex.Designer.IDE.Internal holds an older one too (as 352's Initialization.2 names it)
    /// <summary>
    /// The IDE Init for the Scripting Package.
    /// </summary>
    public class Initialization : IInitialization
    {
        #region IInitialization

        /// <inheritdoc />
        public bool Initialize()
        {
            // Each call pairs a model type with the explorer node view model used to show it.
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(UserScripts), typeof(UserScriptCategoryNode));
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(DataChangeScripts), typeof(DataChangeCategoryScriptNode));
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(ApplicationScripts), typeof(ApplicationScriptCategories.ApplicationScriptCategory));
            TemplateRegister.RegisterTemplateType(typeof(ScriptItem), TemplateType.Script);
            // This runs after the template type registration, in the same call.
            RegisterTemplates();

            // Nothing in this method reports failure, so it returns true whenever no exception is
            // thrown.
            return true;
        }
        #endregion

        private static void RegisterTemplates()
        {
            Uri dataTemplatesUri = new Uri(@"IDE/ScriptingDataTemplates.xaml", UriKind.RelativeOrAbsolute);
            ResourceDictionary dataTemplates = new ResourceDictionary();
            // Assigning Source loads the dictionary. A path that cannot be resolved throws here.
            dataTemplates.Source = dataTemplatesUri;
            // The resource under this key must be a DataTemplate, or the cast throws.
            DataTemplate dataTemplate = (DataTemplate)dataTemplates["ScriptPointPropertyItemsTemplate"];

            PropertyGrid.DataTemplateSelector.AddTemplate(typeof(ScriptPointPropertyItemViewModel), dataTemplate);

            // The predicate uses the same interface test as GetScriptPointItems, so only
            // scriptable objects reach that method.
            PropertyGrid.GridItemsFactory.AddRule(new ElementToPropertyGridItemsConversionRule(
                element => element is Cognex.Designer.Scripting.Internal.IScriptableObject,
                GetScriptPointItems));
        }

        /// <summary>
        /// Lazy iterator. A null or empty ScriptPoints array yields nothing. Example: an object
        /// with three script points yields three view models, each pointing back to that same
        /// object.
        /// </summary>
        private static IEnumerable<IPropertyGridItemViewModel> GetScriptPointItems(object element)
        {
            if (element is Cognex.Designer.Scripting.Internal.IScriptableObject scriptableObject &&
                scriptableObject.ScriptPoints != null &&
                scriptableObject.ScriptPoints.Length > 0)
            {
                foreach (var scriptPoint in scriptableObject.ScriptPoints)
                {
                    yield return new ScriptPointPropertyItemViewModel(scriptPoint, scriptableObject);
                }
            }
        }
    }
}
