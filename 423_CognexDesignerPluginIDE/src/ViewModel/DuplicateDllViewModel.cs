/*
 * Holds the two file locations of a DLL whose file name appears twice, for display. Setting Path1
 * or Path2 also fills the matching TrimPath property, which is a shortened form starting after
 * PluginManager.CommonFolder. OpenExplorerCommand starts Explorer with whatever path the view
 * passes as the command parameter.
 */
using System; 
using System.Collections.Generic; 
using System.Diagnostics;
using System.Windows.Input;
using Cognex.Designer.Plugin.IDE; 
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Plugin.IDE.ViewModel
{
    public class DuplicateDllViewModel : ViewModelBase
    {
        private ICommand _OpenExplorerClickCommand;
        private string _Path1;
        private string _Path2;
        private string _Filename;
        private string _TrimPath1;
        private string _TrimPath2;

        /// <summary>
        /// 不同的DLL檔名
        /// </summary>
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        /// <summary>
        /// DLL檔案路徑
        /// </summary>
        public string Path1
        {
            get { return _Path1; }
            set
            {
                _Path1 = value;
                // TrimPath1 has a private setter and changes only here, so it always follows the
                // latest Path1.
                TrimPath1 = TrimCommonFolder(value);
            } 
        }

        /// <summary>
        /// 另一個DLL檔案路徑
        /// </summary>
        public string Path2
        {
            get { return _Path2; }
            set 
            {
                _Path2 = value;
                TrimPath2 = TrimCommonFolder(value);
            }
        }

        /// <summary>
        /// 只顯示CommonFolder之後的path
        /// </summary>
        public string TrimPath1
        {
            get { return _TrimPath1; }
            private set { _TrimPath1 = value; }
        }

        /// <summary>
        /// 只顯示CommonFolder之後的path
        /// </summary>
        public string TrimPath2
        {
            get { return _TrimPath2; }
            private set { _TrimPath2 = value; }
        }

        /// <summary>
        /// File Explorer Command
        /// </summary>
        public ICommand OpenExplorerCommand
        {
            get
            {
                if (_OpenExplorerClickCommand == null)
                {
                    // The command is built on first access and the same instance is returned after
                    // that.
                    _OpenExplorerClickCommand = new RelayCommand(o =>
                    {
                        // Quotes keep a path that contains spaces as a single Explorer argument.
                        string arguments = "\"" + o.ToString() + "\"";
                        Process.Start(new ProcessStartInfo("explorer.exe", arguments));
                    });
                }
                return _OpenExplorerClickCommand;
            }

        }

        public override void SetModel(object model)
        {
        }

        private string TrimCommonFolder(string path)
        {
            // The search ignores case, and only the first match is removed. Any text before the
            // match is kept. For example, with CommonFolder "C:\X\Common", the path
            // "c:\x\common\a.dll" becomes "...\a.dll".
            int index = path.IndexOf(PluginManager.CommonFolder, StringComparison.OrdinalIgnoreCase);
            if (index >= 0)
            {
                path = path.Remove(index, PluginManager.CommonFolder.Length);
                return "..." + path;
            }

            // When the folder is not found, the path is returned unchanged and gets no "..."
            // prefix.
            return path;
        }
    }
}
