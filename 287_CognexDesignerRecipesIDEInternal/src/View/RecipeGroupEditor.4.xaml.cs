using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Recipes.IDE.Internal.Explorer;
using Cognex.Designer.Recipes.IDE.Internal.Utils;
using Cognex.Designer.Recipes.IDE.Internal.ViewModel;
using Cognex.Diagnostics.Logging;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Markup;

namespace Cognex.Designer.Recipes.IDE.Internal.View;

public partial class RecipeGroupEditor : DocumentEditor, IComponentConnector {
    protected override bool GetHasContentChanged() {
        if (NavigationService.CurrentViewModel is RecipeGroupViewModel recipeGroupViewModel) {
            return recipeGroupViewModel.IsDirty || recipeGroupViewModel.HasErrors;
        }
        return NavigationService.CurrentViewModel is RecipeConfigurationViewModel recipeConfigurationViewModel && (recipeConfigurationViewModel.IsDirty || recipeConfigurationViewModel.TableViewModel.IsDirty || recipeConfigurationViewModel.HasErrors || recipeConfigurationViewModel.IsBusy);
    }

    protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args) {
        if (ContentChanged) {
            SaveChanges();
        }
    }

    protected override bool SaveChanges() {
        RecipeGroupViewModel recipeGroupViewModel = NavigationService.CurrentViewModel as RecipeGroupViewModel;
        CommandResult result = new() {
            Success = true
        };
        if (recipeGroupViewModel != null) {
            recipeGroupViewModel.ApplyCommand.Execute(result);
        } else {
            RecipeConfigurationViewModel recipeConfigurationViewModel = NavigationService.CurrentViewModel as RecipeConfigurationViewModel;
            if (recipeConfigurationViewModel != null) {
                recipeConfigurationViewModel.ApplyCommand.Execute(result);
            }
        }
        return result.Success.HasValue && result.Success.Value;
    }

    protected override void OnClose() {
        if (NavigationService.TryClose()) {
            base.OnClose();
        }
    }

    protected override void OnSubjectChanged() {
        base.OnSubjectChanged();
        if (Subject is Recipes.Internal.RecipeGroup) {
            NavigationService.NavigateTo(Subject, Path);
        } else {
            NavigationService.CurrentViewModel = null;
        }
    }

    /// <summary>
    /// InitializeComponent
    /// </summary>
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    public void InitializeComponent() {
        if (_contentLoaded) {
            return;
        }
        _contentLoaded = true;
        Uri resourceLocater = new("/Cognex.Designer.Recipes.IDE;component/internal/view/recipegroupeditor.xaml", UriKind.Relative);
        Application.LoadComponent(this, resourceLocater);
    }

    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [DebuggerNonUserCode]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void IComponentConnector.Connect(int connectionId, object target) {
        _contentLoaded = true;
    }

    private static readonly ILogger LogService = LogManager.GetLogger(typeof(RecipeGroupEditor));
}
