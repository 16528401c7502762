/*
 * Registers the scripting UI with the designer at startup: it maps each script category model to
 * its explorer node type, marks ScriptItem as a script template, and hooks script points into the
 * property grid. The grid gets a data template loaded from the assembly's resource dictionary and
 * a rule that, for any scriptable element, yields one property item per script point.
 */
using App.ScriptNodeFactories;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Controls.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Templating;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using System;
using System.Collections.Generic;
using System.Windows;
using UserScriptExplorer;

namespace Cognex.Designer.Scripting.IDE.Internal.Init
{
    /// <summary>
    /// Initialize the designer UI scripting.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        /// The one-time initialization of the UI scripting.
        /// </summary>
        public bool Initialize()
        {
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(UserScripts), typeof(UserScriptCategoryNode));
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(DataChangeScripts), typeof(DataChangeCategoryScriptNode));
            ScriptingServiceCategoryNode.RegisterModelAndViewModel(typeof(ApplicationScripts), typeof(ApplicationScriptCategoryNode));

            TemplateRegister.RegisterTemplateType(typeof(ScriptItem), TemplateType.Script);
            
            var settings = new ResourceDictionary
            {
                Source = new Uri(@"pack://application:,,,/Cognex.Designer.Scripting.IDE;component/Resources/DataTemplates/Controls/PropertyGridDataTemplates.xaml", UriKind.RelativeOrAbsolute)
            };
            // The cast throws if the key is missing or the resource is not a DataTemplate, so this
            // key and the XAML file must stay in sync.
            var dataTemplate = (DataTemplate)settings[@"ScriptPointPropertyItemView"];
            PropertyGrid.DataTemplateSelector.AddTemplate(typeof(ScriptPointPropertyItemViewModel), dataTemplate);
            PropertyGrid.GridItemsFactory.AddRule(new ElementToPropertyGridItemsConversionRule(a => a is IScriptableObject, this.CreateScriptPointItems));

            return true;
        }

        private IEnumerable<IPropertyGridItemViewModel> CreateScriptPointItems(object element)
        {
            // The cast holds because the rule above only passes elements that are
            // IScriptableObject; as an iterator, the items are made only when the grid enumerates
            // them.
            var model = (IScriptableObject)element;
            foreach (var sp in model.ScriptPoints)
            {
                yield return new ScriptPointPropertyItemViewModel(sp, model);
            }
        }
    }
}
