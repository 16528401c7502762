/*
 * Startup initialization exported through MEF both under its own type and as IInitialization, with
 * one shared instance. Initialize first registers window and dialog styles, then adds ViDi theme
 * resources to the application. It next initializes the ViDi editor extensions and finally
 * replaces two ViDi service locator factories with this project's own. It requires
 * Application.Current to exist, and it returns true whenever it completes.
 */
using System;
using System.Composition;
using System.Windows;
using ViDi2.Common.Utilities;
using ViDi2.Training.UI;
using Cognex.Designer.Core;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Internal.Init
{
    using ServiceLocator = ViDi2.Common.Utilities.ServiceLocator; // the namespace Cognex.ServiceLocator would hide it
    /// <summary>
    /// IInitialization implementation for ViDi Library
    /// </summary>
    [Shared]
    [Export(typeof(ViDiLibraryInitialization))]
    [Export(typeof(IInitialization))]
    public class ViDiLibraryInitialization : IInitialization
    {
        bool IInitialization.Initialize()
        {
            LoadStyles();
            // Application.Current must be non-null here and in LoadStyles, or a
            // NullReferenceException is thrown.
            Application app = Application.Current;
            // Add ViDi Library Themes
            ThemeResources.AddThemeResources(app.Resources);

            //Initialize ViDi Extensions
            Cognex.Designer.Spreadsheet.ViDi.Editor.ViDiExtensions.InitializeViDi();

            ServiceLocator serviceLocator = ViDi2.Common.Utilities.ServiceLocator.Instance;
            // These registrations come after InitializeViDi, so they are the last made for these
            // interfaces during this method.
            serviceLocator.Replace<IDatabaseExplorerViewModelFactory>(() => new AutoFixtureDatabaseExplorerViewModelFactory());
            serviceLocator.Replace<IProgressControlFactory>(() => new ViDiOperationProgressControlFactory());

            return true;
        }

        private void LoadStyles()
        {
            var app = Application.Current;
            var resources = new ResourceDictionary();

            // The Window style carries the ViDi theme dictionary as its own resources, and the
            // Dialog style is based on it and inherits them.
            var splashStyle = new Style(typeof(Window));

            var splashStyleResources = new ResourceDictionary();
            // A relative pack URI that points into the ViDi.NET.UI assembly.
            splashStyleResources.Source = new Uri("/ViDi.NET.UI;component/Dialog/Themes/ViDiTheme.xaml", UriKind.Relative);
            var dialogStyle = new Style(typeof(Dialog), splashStyle);
            splashStyle.Resources.MergedDictionaries.Add(splashStyleResources);

            // Type keys make these implicit styles, applied app-wide to every Dialog,
            // ModelEditorView and AboutDialog.
            resources.Add(typeof(ViDi2.Training.UI.Dialog), dialogStyle);
            resources.Add(typeof(ModelEditorView), splashStyle);
            resources.Add(typeof(AboutDialog), splashStyle);

            app.Resources.MergedDictionaries.Add(resources);
        }

    }
}
