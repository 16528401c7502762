/*
 * Red tool database explorer whose image additions go through an ImageFixturer. The base batch
 * logic runs inside a cancellable progress operation, and each image is fixtured and processed at
 * the workspace's cell location after the base add. InjectWorkspaceDetails must come first, or the
 * helper throws on add.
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

    public class AutoFixtureRedToolDatabaseExplorerViewModel : RedToolDatabaseExplorerViewModel, IAutoFixtureViewModel
    {
        private readonly ImageFixturer _autoFixtureViewModelHelper;

        public AutoFixtureRedToolDatabaseExplorerViewModel(IOperationProgressManager progressmanager, IRedDatabase database, RecentFiltersQueue recentlyUsedFilters = null) : base(database, recentlyUsedFilters) => this._autoFixtureViewModelHelper = new ImageFixturer(progressmanager);

        public void InjectWorkspaceDetails(ViDiWorkspaceDetails details) => this._autoFixtureViewModelHelper.SetWorkspaceDetails(details);

        protected override void AddImagesAndUpdateProgressControl(IProgressControl progressControl, CancellationToken token, List<Tuple<string, IFileInfo>> images) => this._autoFixtureViewModelHelper.AddImagesAndUpdateProgressControl(progressControl, token, images, (iProgressControl, cancellationToken, list) => base.AddImagesAndUpdateProgressControl(iProgressControl, cancellationToken, list));

        /// <summary>
        /// Returns the image path from the base add after the helper has fixtured and processed
        /// that image.
        /// </summary>
        protected override string AddImageToDatabase(Tuple<string, IFileInfo> imageInfo, IImage image) => this._autoFixtureViewModelHelper.AddImageToDatabase(imageInfo, image, (tuple, i) => base.AddImageToDatabase(tuple, i));
    }
}
