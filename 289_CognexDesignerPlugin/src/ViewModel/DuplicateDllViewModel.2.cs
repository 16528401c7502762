/*
 * Holds display data for one file name found at two locations, and shortens each path by replacing
 * the common folder part with an @\ marker. Setting Path1 or Path2 recomputes the matching trimmed
 * value at once, which is the only way the trimmed values change. A command opens Windows Explorer
 * with a given file selected.
 */
#region --- usings ---

using System;
using System.Diagnostics;
using System.Windows.Input;

using Cognex.Designer.UI.Utils;

#endregion
namespace Cognex.Designer.Plugin.ViewModel
{
    public class DuplicateDllViewModel : ViewModelBase
    {
        #region --- data members ---
        private ICommand mOpenExplorerCommand;

        #endregion

        #region --- data properties ---
        public string Filename { get; set; }

        /// <summary>
        /// The command is built on first read and cached, so later reads return the same instance;
        /// it passes its parameter on to DoOpenExplorer.
        /// </summary>
        public ICommand OpenExplorerCommand => mOpenExplorerCommand ?? ( mOpenExplorerCommand = new RelayCommand ( DoOpenExplorer ) );

        private string _path1;
        public string Path1 
        {
            get => _path1;
            set
            {
                _path1 = value;
                TrimPath1 = TrimPath ( value );
            }
        }

        private string _path2;
        public string Path2 
        { 
            get => _path2;
            set
            {
                _path2 = value;
                TrimPath2 = TrimPath ( value );
            }
        }

        public string TrimPath1
        {
            get ;
            private set ;
        }

        public string TrimPath2
        {
            get ;
            private set ;
        }        
        #endregion


        #region --- public methods ---

        public override void SetModel ( object model )
        {
        }

        #endregion
        
        
        #region --- private methods ---
        
        private void DoOpenExplorer ( object param )
        {
            OpenExplorer ( param.ToString () );
        }

        private void OpenExplorer ( string path )
        {
            // The /select switch opens the containing folder with the file highlighted; the quotes
            // keep a path with spaces as one argument.
            Process.Start ( new ProcessStartInfo ( "explorer", "/select,\"" + path + "\"" ) );
        }

        /// <summary>
        /// replaces the path to the common directory by @\
        /// </summary>
        private string TrimPath ( string path )
        {
            // The match ignores case and may sit anywhere in the path; only the first occurrence
            // is cut, and text before it is kept. Example: with CommonFolder C:\Common\ and path
            // c:\common\Lib\a.dll, the result is @\Lib\a.dll.
            int commonIndex = path.IndexOf ( PluginManager.CommonFolder, StringComparison.OrdinalIgnoreCase );
            if ( commonIndex >= 0 )
            {
                path = path.Remove ( commonIndex, PluginManager.CommonFolder.Length );
                return @"@\" + path;
            }
            return path;
        }
        #endregion
    }
}
