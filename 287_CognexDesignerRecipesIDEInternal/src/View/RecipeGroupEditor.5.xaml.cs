using System;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Designer.Recipes.Internal;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Recipes.IDE.Internal.View
{
    /// <summary>
    /// Interaction logic for RecipeGroupEditor.xaml
    /// </summary>
    public partial class RecipeGroupEditor : DocumentEditor, System.Windows.Markup.IComponentConnector
    {
        static RecipeGroupEditor()
        {
            Log = LogManager.GetLogger(typeof(RecipeGroupEditor));
        }

        #region DocumentEditor Implementation

        protected override bool GetHasContentChanged()
        {
            if (NavigationService.CurrentViewModel is RecipeGroupViewModel mainViewModel)
            {
                if (mainViewModel.IsDirty)
                    return true;

                return mainViewModel.HasErrors;
            }

            if (NavigationService.CurrentViewModel is RecipeConfigurationViewModel secondaryViewModel)
            {
                if (secondaryViewModel.HasErrors)
                    return true;

                if (secondaryViewModel.IsDirty)
                    return true;

                if (secondaryViewModel.TableViewModel.IsDirty)
                    return true;

                return secondaryViewModel.IsBusy;
            }

            return false;
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // if this document has unsaved changes, save them before transitioning to a new mode.
            if (ContentChanged)
                SaveChanges();
        }

        protected override bool SaveChanges()
        {
            var result = new Utils.CommandResult { Success = true };

            if (NavigationService.CurrentViewModel is RecipeGroupViewModel recipeAssetsView)
                recipeAssetsView.ApplyCommand.Execute(result);
            else if (NavigationService.CurrentViewModel is RecipeConfigurationViewModel svmodel)
                svmodel.ApplyCommand.Execute(result);

            if (!result.Success.HasValue)
                return false;

            return result.Success.Value;
        }

        protected override void OnClose()
        {
            if (NavigationService.TryClose())
                base.OnClose();
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            var peOnline = Subject as RecipeGroup;

            if (peOnline == null)
            {
                NavigationService.CurrentViewModel = null;
                return;
            }

            NavigationService.NavigateTo(Subject, Path);
        }

        #endregion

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
            System.Uri resourceLocater = new System.Uri(@"/Cognex.Designer.Recipes.IDE;v1.0.0.0;component/resources/recipegroupeditor.xaml",
                                                    System.UriKind.Relative);            
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }

        #endregion IComponentConnector member support
    } // RecipeGroupEditor
} // Cognex.Designer.Recipes.IDE.Internal.View
