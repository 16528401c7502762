/*
 * Opens the locally installed VisionPro API reference from the Help menu. It builds a path next to
 * the assembly that holds HelpSystem, hands it to Process.Start, and shows an error box when the
 * target cannot be found or started.
 */
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using Cognex.Designer.IDE.MainMenu;
using System.Composition;
using System.IO.Compression;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows;

namespace Cognex.Designer.VisionPro.IDE.Internal.Actions.Help
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(IMenuAction))]
    class ApiAction : MenuActionBase
    {
        /// <summary>
        /// Relative part appended after the resource-defined folder; because this field is named
        /// Path, the class must write System.IO.Path in full to reach the framework type.
        /// </summary>
        private readonly string Path = "VisionPro/APIReference";
        protected override bool CanExecute(object obj)
        {
            return true;
        }

        protected override void OnExecute(object obj)
        {
            try
            {
                string documentPath = System.IO.Path.GetDirectoryName(typeof(Exports.Internal.HelpSystem).Assembly.Location);
                // GetDirectoryName returns null for a root or empty location; the empty fallback
                // keeps Combine from throwing and yields a path relative to the working directory.
                if (documentPath == null)
                    documentPath = "";
                Process.Start(System.IO.Path.Combine(documentPath, Resources.ApiReferenceFolder, Path));
                
            }
            catch (FileNotFoundException ex)
            {
                // FileNotFoundException and Win32Exception are caught. Any other failure from
                // Process.Start propagates to the caller.
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, ex.FileName), Resources.Error);
            }
            catch (Win32Exception)
            {
                // This message names only the relative part, since the full combined path is not
                // kept.
                MessageBoxHelper.ShowError(string.Format(Resources.ErrorNavigatingTo0, Path), Resources.Error);
            }
        }
    }
}
