/*
 * Supplies the filmstrip settings for multicam projects: mostly fixed flags for dragging, playback
 * buttons, delete confirmation and renaming, plus a title taken from resources. Whether the status
 * message shows is asked of the current view on every read. A weak subscription to view-mode
 * changes raises PropertyChanged for that property, so bound UI reads it again. LoadOrphanFiles
 * turns recognised loose files in the playback directory into new frames, and each frame is
 * written to disk and added to the filmstrip.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Documents;

using System.Annotations;

using Cognex.Designer.Core.Project;
using Cognex.Designer.Filmstrip.IDE;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Multicam.IDE.Properties;
using Cognex.Diagnostics.Logging;
using Cognex.Filmstrip;

namespace Cognex.Designer.InSight.Multicam.IDE.Exports
{
    using Acquisition = Cognex.Filmstrip.Acquisition; // the namespace Cognex.Designer.InSight.Acquisition would hide it

    /// <summary>
    /// Exported as one shared composition instance behind IFilmstripConfiguration.
    /// </summary>
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers), Shared, Export(typeof(IFilmstripConfiguration))]
    public class FilmstripConfiguration : IFilmstripConfiguration, INotifyPropertyChanged
    {
        private readonly IDevEnvViewManager _viewManager;
        private readonly IProjectSource _projectSource;
        private readonly IAcquisitionCustomDataFactory? _customDataFactory;

        [ImportingConstructor]
        public FilmstripConfiguration(IDevEnvViewManager viewManager, IProjectSource projectSource)
        {
            _viewManager = viewManager;
            // The weak handler means the subscription itself does not keep this object alive from
            // the view manager's side.
            WeakEventManager<IDevEnvViewManager, UserViewModeChanged>.AddHandler(_viewManager, nameof(IDevEnvViewManager.ViewModeChanged), OnCurrentViewChanged);

            _projectSource = projectSource;
        }

        public bool AllowDrop => true;

        public bool AllowDragIntoBurst => false;

        public bool ShowPlayLastButton => true;

        public bool ShowPlayFirstButton => true;

        public bool ShowPlayFromFirstButton => false;

        /// <summary>
        /// Evaluated on each read, so its value follows whichever view is current, and
        /// OnCurrentViewChanged signals when to read it again.
        /// </summary>
        public bool ShowStatusMessage => _viewManager.CurrentView.IsUIFeatureSupported(nameof(ShowStatusMessage));

        public bool NeedsConfirmationBeforeDelete => false;

        public bool AllowFrameRename => true;

        public string FilmstripTitle => Properties.Resources.Playback;

        public IAcquisitionCustomDataFactory CustomDataFactory => _customDataFactory!;

        public IEnumerable<IFilmstripToolBarExtensionProvider> ToolBarExtensionProviders { get; } = Enumerable.Empty<IFilmstripToolBarExtensionProvider>();

        /// <summary>
        /// Only files with the four listed extensions become frames, matched without regard to
        /// case, and other names are ignored. For "Run 3.VDB", a frame named "Run 3" is created in
        /// the playback directory with the project's display name, and the file becomes an
        /// acquisition in its first burst.
        /// </summary>
        public void LoadOrphanFiles(Cognex.Filmstrip.Filmstrip filmstrip, IEnumerable<string> orphanFileNames, List<IAcquisitionSource> acquisitionSources)
        {
            //
            // Orphan files are non-frame files in our playback directory.  We want to be able
            // to load these in the filmstrip.
            //
            foreach (var fn in orphanFileNames.Where(fn => fn.EndsWith(".iws1", StringComparison.OrdinalIgnoreCase)
                                                        || fn.EndsWith(".vdb", StringComparison.OrdinalIgnoreCase)
                                                        || fn.EndsWith(".asw1", StringComparison.OrdinalIgnoreCase)
                                                        || fn.EndsWith(".fxp", StringComparison.OrdinalIgnoreCase)).ToArray())
            {
                var frame = Frame.CreateEmptyFrame(filmstrip.PlaybackDirectory, acquisitionSources, _projectSource.ProjectDisplayName, Path.GetFileNameWithoutExtension(fn));
                var orphanFileName = fn;
                // First throws if the new frame has no bursts, and the acquisition is built for
                // that burst's camera product family.
                var b = frame.Bursts.First();
                b.Add(Acquisition.Create(orphanFileName, CustomDataFactory, b.CameraProductFamily));
                // The frame is written before it joins the filmstrip.
                frame.Write();
                filmstrip.Add(frame);
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnCurrentViewChanged(object? sender, UserViewModeChanged e)
            => OnPropertyChanged(nameof(ShowStatusMessage));

        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
