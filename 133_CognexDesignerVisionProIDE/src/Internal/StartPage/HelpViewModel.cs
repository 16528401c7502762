/*
 * Holds the start page's help actions as five commands that a view can bind to, each exposed
 * through a get-only property that returns its readonly field. A logger is taken from the shared
 * Logger.Instance when the object is built.
 */
using System.Windows.Input;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Documentation;

namespace Cognex.Designer.VisionPro.IDE.Internal.StartPage
{
    public class HelpViewModel
    {
        private readonly ILogger _logger = Logger.Instance;

        /// <summary>
        /// Readonly, so each command can only be set during construction, and a bound property
        /// keeps returning the same object.
        /// </summary>
        private readonly ICommand _openGettingStartedVideoCommand;
        private readonly ICommand _openUserGuideCommand;
        private readonly ICommand _openVisionProUserGuideCommand;
        private readonly ICommand _openWhatsNewVideoCommand;
        private readonly ICommand _reportProblemCommand;

        private static HelpViewModel _instance;
        
        public ICommand OpenGettingStartedVideoCommand => _openGettingStartedVideoCommand;

        public ICommand OpenUserGuideCommand => _openUserGuideCommand;

        public ICommand OpenVisionProUserGuideCommand => _openVisionProUserGuideCommand;

        public ICommand OpenWhatsNewVideoCommand => _openWhatsNewVideoCommand;

        public ICommand ReportProblemCommand => _reportProblemCommand;
    }
}
