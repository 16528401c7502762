/*
 * Routes image import and database insertion of an inherited database explorer view model through
 * viewModelHost, passing delegates to the inherited implementations so the host decides when the
 * inherited behavior runs. Workspace details are forwarded to viewModelHost as well.
 */
using Cognex.Designer.Spreadsheet.ViDi.Exports;
using System;
using System.Collections.Generic;
using System.Threading;
using ViDi2;
using ViDi2.UI;

namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
        public partial class AutoFixtureBlueToolDatabaseExplorerViewModel : ViDi2.Training.UI.ViewModels.BlueToolDatabaseExplorerViewModel, IAutoFixtureViewModel
        {
            public void InjectWorkspaceDetails(ViDiWorkspaceDetails details)
            => ApplyWorkspaceDetails(viewModelHost, details);

            /// <summary>
            /// The host receives the progress control, token and image list unchanged, plus a
            /// delegate that runs the inherited import.
            /// </summary>
            protected override void AddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images)
            => viewModelHost.AddImagesAndUpdateProgressControl(progressControl, token, images, new Action<IProgressControl, CancellationToken, List<Tuple<string, IFileInfo>>>(BaseAddImagesAndUpdateProgressControl));

            protected override string AddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image)
            => viewModelHost.AddImageToDatabase(imageInfo, image, new Func<Tuple<string, IFileInfo>, IImage, string>(BaseAddImageToDatabase));

            /// <summary>
            /// Calls base directly; handing the host the override instead would route it back into
            /// the host again, recursing without end.
            /// </summary>
            private void BaseAddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images)
            => base.AddImagesAndUpdateProgressControl(progressControl, token, images);

            private string BaseAddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image)
            => base.AddImageToDatabase(imageInfo, image);

            /// <summary>
            /// An explicit cast, so a target not implementing IWorkspaceDetailsTarget throws
            /// InvalidCastException.
            /// </summary>
            internal static void ApplyWorkspaceDetails(object target, ViDiWorkspaceDetails details)
            => ((ViewModelHost.IWorkspaceDetailsTarget)target).SetWorkspaceDetails(details);
        }

}
