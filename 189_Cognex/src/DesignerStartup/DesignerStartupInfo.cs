using System;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using Cognex.Diagnostics;
using Cognex.Designer.VisionPro.IDE.Internal;
using Cognex.Designer.VisionPro.Implementation;
using Cognex.Designer.VisionPro.IDE;
using System.Windows;
// using Cognex.Designer.Editor.DataModel; (no part declares it; the file uses nothing from it)
// using Cognex.Logging.NLog; (no part declares it; the file uses nothing from it)
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.Common;
// using Cognex.Designer.VisionPro.IDE.Panes; (no part declares it; the file uses nothing from it)
// using Cognex.Designer.Core.EditorDataModel; (no part declares it; the file uses nothing from it)
using System.Windows.Controls;
using LogLevel = Cognex.Diagnostics.Logging.LogLevel; // the enum stands there (part 060)

namespace DesignerStartup
{
    /// <summary>
    /// Entry point for excuting your own code prior designer launch.
    /// </summary>
    /// <remarks>
    /// <para>
    /// For more details: refer to MEF documentation on http://msdn.microsoft.com/en-us/library/dd460648.aspx
    /// </para>
    /// </remarks>
    [System.Composition.Shared]
    [System.Composition.Export(typeof(IStartupInfo))]
    internal class DesignerStartupInfo : Cognex.Designer.VisionPro.Implementation.StartupInfo // in full: part 408's namespace StartupInfo would hide the class
    {
        #region Ctors
        /// <summary>
        /// Default constructor
        /// </summary>
        /// <remarks>
        /// Default Export constructor for Startup info
        /// </remarks>
        public DesignerStartupInfo()
            : base(Environment.GetCommandLineArgs(), true, false)
        {
        }
        #endregion Ctors
    }
}
