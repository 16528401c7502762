using System.IO;
using Cognex.Mvvm;
using Cognex.SupportUtility.Framework;
using Cognex.SupportUtility.Services;

namespace Cognex.SupportUtility.ViewModels
{
    /// <summary>
    /// The last step: the written report, its manifest and the actions' results, until the user is done with it.
    /// </summary>
    public class HandleExportedReportViewModel : CompletableViewModel
    {
        public HandleExportedReportViewModel(ITempFileProvider tempFileProvider, IEmailSenderProvider emailService,
                                             FileInfo reportFile, ReportManifest manifest, ActionResults[] results)
        {
            CompleteCommand = new DelegateCommand(() => Complete(true));
        }

        public DelegateCommand CompleteCommand { get; }
    }
}
