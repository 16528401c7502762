/*
 * Plain database explorer version of the auto-fixture view models. It hands batch adds and
 * single-image adds to an ImageFixturer, passing the base implementations as callbacks so that
 * fixturing and processing follow each base add. Workspace details must be injected before images
 * are added, or the helper throws.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using ViDi2.Training;
    using ViDi2.Training.UI.ViewModels;
    using ViDi2.UI;
    using ViDi2;
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.Designer.Utils.Operations;
    using ImageFixturing;

    public class AutoFixtureDatabaseExplorerViewModel : DatabaseExplorerViewModel, IAutoFixtureViewModel
    {
        private readonly ImageFixturer _autoFixtureViewModelHelper;

        public AutoFixtureDatabaseExplorerViewModel(IOperationProgressManager progressmanager, IDatabase database, RecentFiltersQueue recentlyUsedFilters = null) : base(database, recentlyUsedFilters) => _autoFixtureViewModelHelper = new ImageFixturer(progressmanager);

        public void InjectWorkspaceDetails(ViDiWorkspaceDetails details) => _autoFixtureViewModelHelper.SetWorkspaceDetails(details);

        protected override void AddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images) => _autoFixtureViewModelHelper.AddImagesAndUpdateProgressControl(progressControl, token, images, base.AddImagesAndUpdateProgressControl);

        /// <summary>
        /// The method group base.AddImageToDatabase binds to the base implementation, so the path
        /// returned here is the one the base add produced.
        /// </summary>
        protected override string AddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image) => _autoFixtureViewModelHelper.AddImageToDatabase(imageInfo, image, base.AddImageToDatabase);
    }
}
