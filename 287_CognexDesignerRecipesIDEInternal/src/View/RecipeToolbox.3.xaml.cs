using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.Recipes.Internal;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Browses the registers in the zone of the active component.
    /// </summary>
    public partial class RecipeToolbox : EditorContent, System.Windows.Markup.IComponentConnector
    {
        protected override void OnSubjectChanged()
        {
            if (!(ActiveSubject is IApplicationComponent peReal))
            {
                // clear out the zone whenever the active subject is not an application component
                if (Browser.Zone != null)
                    Browser.Zone = null;
            }
            else if (Browser.Zone != peReal.Handle.Zone)
            {
                Browser.Zone = peReal.Handle.Zone;
            }

            base.OnSubjectChanged();
        }

        bool CanConnectAttribute(IApplicationComponent pe)
        {
            string error = null;
            return RecipeValueModel.CanComponentBeIngredient(pe, ref error);
        }

        //enable textbox for text entry when the browser loads
        private void Browser_Loaded(object sender, RoutedEventArgs e)
        {
            Browser.SetTextboxToFocus();
        }

        #region IComponentConnector support -- see associated xaml file

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(@"/Cognex.Designer.Recipes.IDE;v1.0.0.0;component/resources/recipetoolbox.xaml",
                                                    System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                Browser = (RegisterBrowser)target;
                return;
            }
            _contentLoaded = true;
        }

        #endregion IComponentConnector member support
    } // RecipeToolbox
} // Cognex.Designer.Recipes.IDE.Internal.View
