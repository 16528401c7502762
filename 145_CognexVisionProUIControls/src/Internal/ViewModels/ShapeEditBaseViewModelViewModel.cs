/*
 * Base view model for editing a shape that carries a selected coordinate space name. It follows an
 * image and that image's coordinate space tree, listening to their change events. On each change
 * it renotifies the space-name list, the selected entry and a status message derived from the
 * tree. Setting Image swaps the image handlers and then sets Tree, whose setter swaps the tree
 * handlers, so the handlers always follow the current objects. The list is rebuilt from fixed
 * default entries plus the tree's names on each read of SpaceNames, and SuspendEvents and
 * ResumeEvents detach and reattach the handlers.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Models;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    public abstract class ShapeEditBaseViewModelViewModel<T> : EditBaseViewModel<T>, IShapeEditBaseViewModel where T : class, IShape, IChangedEvent
    {
        /// <summary>
        /// A single collection that is cleared and refilled on every read of SpaceNames, so
        /// bindings keep the same instance while its contents change.
        /// </summary>
        private readonly ObservableCollection<SpaceName> _spaceNames = new ObservableCollection<SpaceName>();

        // ReSharper disable once InconsistentNaming      
        private readonly ObservableCollection<SpaceName> _defaultSpaceNames = new ObservableCollection<SpaceName>
        {
            new SpaceName {Id = ".",Title = $". = {Properties.Resources.UseInputImageSpace}"},
            new SpaceName {Id = "#",Title = $"# = {Properties.Resources.UsePixelSpace}"},
            new SpaceName {Id = "@",Title = $"@ = {Properties.Resources.UseRootSpace}"},
            new SpaceName {Id = "*",Title = $"* {Properties.Resources.UseScreenSpace}"}
        };

        private static readonly string _selectedSpaceNameMessageNormal = Properties.Resources.SelectedSpaceName;
        private static readonly string _selectedSpaceNameMessageDuplicate = Properties.Resources.Duplicate;
        private static readonly string _selectedSpaceNameMessageNotInTree = Properties.Resources.NotInTree;

        private CoordinateSpaceTree _tree;
        private IImage _image;

        private CoordinateSpaceTree Tree
        {
            get { return _tree; }
            set
            {
                // The old tree's handlers are removed before the field changes, because
                // UnsubscribeFromTreeEvents reads Tree; the new tree is subscribed after the
                // notifications.
                UnsubscribeFromTreeEvents();
                _tree = value;
                UpdateSelectedSpaceNameProperties();
                SubscribeToTreeEvents();
            }
        }

        //The Image property is now used only to subscribe to events.
        public IImage Image
        {
            get { return _image; }
            set
            {
                // Unsubscribing must come before the assignment because it reads Image, which is
                // still the old value here; a null image also leaves Tree null.
                UnsubscribeFromImageEvents();
                _image = value;
                OnPropertyChanged(nameof(Image));
                SubscribeToImageEvents();
                Tree = _image?.CoordinateSpaceTree;
                UpdateSelectedSpaceNameProperties();
            }
        }

        public string CurrentSpaceNameToolTipMessage
        {
            get
            {
                // Falls back to the title of the "." default when there is no Subject or when its
                // space name matches no listed entry.
                var messageConcatTerm = _defaultSpaceNames.FirstOrDefault(item => item.Id == ".")?.Title;
                if (SelectedSpaceName != null)
                {
                    messageConcatTerm = SelectedSpaceName.Title;
                }
                return $"{Properties.Resources.RkSSNTipCurrentSSN} {messageConcatTerm}";
            }
        }

        public string SelectedSpaceNameMessage
        {
            get
            {
                var hasDupNames = false;
                var notInTree = false;
                var name = ((IDiamondGraphicShape)Subject)?.SelectedSpaceName;

                // Resolves the possibly partial name against the tree root and counts the tree
                // entries with that full name. More than one match reports a duplicate, and none
                // reports not-in-tree unless the name is "#"; an exception from either call also
                // reports not-in-tree. The duplicate message wins, and without a Subject name or a
                // Tree the plain message is returned.
                if (name != null && Tree != null)
                {
                    try
                    {
                        var fullName = Tree.ResolvePartialName(Tree.RootName, name);
                        var numObjsWithThisName = Tree.FindNames(fullName).Count;
                        //More than 1 object has this name, setting the selected name would be ambiguous
                        if (numObjsWithThisName > 1)
                        {
                            hasDupNames = true;
                        }
                        else if (numObjsWithThisName == 0 && name != "#")
                        {
                            //Name is not in the tree
                            notInTree = true;
                        }
                    }
                    catch
                    {
                        //we would have an exception here if two graphics in the tree share the same directory name
                        notInTree = true;
                    }
                }
                if (hasDupNames)
                {
                    return $"{_selectedSpaceNameMessageNormal} {_selectedSpaceNameMessageDuplicate}";
                }
                if (notInTree)
                {
                    return $"{_selectedSpaceNameMessageNormal} {_selectedSpaceNameMessageNotInTree}";
                }
                return _selectedSpaceNameMessageNormal;
            }
        }

        /// <summary>
        /// The space-name picker is enabled only while an image is set.
        /// </summary>
        public bool IsSelectedSpaceNameEnabled => Image != null;

        public ObservableCollection<SpaceName> SpaceNames
        {
            get
            {
                // Every read clears and rebuilds the list, so reading SelectedSpaceName, which
                // goes through this getter, also rebuilds it.
                InvokeAction(() => _spaceNames.Clear());

                var selectedSpaceNameId = ((IDiamondGraphicShape)Subject)?.SelectedSpaceName;

                // Without an image there is no tree to list, so only the Subject's own name is
                // offered.
                if (Image == null)
                {
                    if (selectedSpaceNameId != null)
                    {
                        RegisterSpace(selectedSpaceNameId);
                    }
                    return _spaceNames;
                }

                var namesInTree = Tree.AllChildNames(Tree.RootName, SpaceTreePathnameConstants.FullAscPath, false);
                var exists = false;
                // An exception while resolving the Subject's name counts as the name not being in
                // the tree.
                try
                {
                    var selectedSpaceNameInTreeFormat = Tree.ResolvePartialName(Tree.RootName, selectedSpaceNameId);
                    exists = namesInTree.Contains(selectedSpaceNameInTreeFormat);
                }
                catch
                {
                    //This catches the case where IAffineTransformGraphicShape.SelectedSpaceName is set to a name that doesn't exist in tree.
                    exists = false;
                }
                // A Subject name that is neither in the tree nor a default id is added first, so
                // the current choice stays selectable. A missing name "Fixture", for example,
                // gives Fixture, ".", "#" and "@", then the tree's names.
                if (!exists && selectedSpaceNameId != null && _defaultSpaceNames.All(d => d.Id != selectedSpaceNameId))
                {
                    RegisterSpace(selectedSpaceNameId);
                }

                RegisterSpace(".");
                RegisterSpace("#");
                RegisterSpace("@");

                // The "*" entry is listed only while it is the current selection.
                if (selectedSpaceNameId == "*")
                {
                    RegisterSpace("*");
                }

                foreach (var spaceNameIdInTree in namesInTree)
                {
                    // Skips tree names already added, such as the Subject's own name.
                    if (_spaceNames.All(r => r.Id != spaceNameIdInTree))
                    {
                        RegisterSpace(spaceNameIdInTree);
                    }
                }

                return _spaceNames;
            }
        }

        public SpaceName SelectedSpaceName
        {
            get { return SpaceNames?.FirstOrDefault(s => s.Id == ((IDiamondGraphicShape)Subject)?.SelectedSpaceName); }
            set
            {
                // A null value is ignored, and so is the current id, so no notifications are
                // raised when nothing changes. A blank or whitespace id is stored as ".". Without
                // a Subject nothing is stored or raised.
                if (value == null)
                {
                    return;
                }
                if (Subject != null)
                {
                    if (((IDiamondGraphicShape)Subject).SelectedSpaceName == value.Id)
                    {
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(value.Id))
                    {
                        ((IDiamondGraphicShape)Subject).SelectedSpaceName = ".";
                    }
                    else
                    {
                        ((IDiamondGraphicShape)Subject).SelectedSpaceName = value.Id;
                    }
                    OnPropertyChanged(nameof(SelectedSpaceName));
                    OnPropertyChanged(nameof(SelectedSpaceNameMessage));
                    OnPropertyChanged(nameof(CurrentSpaceNameToolTipMessage));
                }
            }
        }

        /// <summary>
        /// Searches the list as last built and does not rebuild it, so it finds only entries added
        /// by the latest read of SpaceNames or by RegisterSpace.
        /// </summary>
        public SpaceName GetSpaceName(string id)
        {
            return _spaceNames.FirstOrDefault(s => s.Id == id);
        }
        /// <summary>
        /// Created once on first read. It can run only while both Image and Subject are set, and
        /// the fitting itself is left to OnFitInImage.
        /// </summary>
        public RelayCommand FitInImage => _fitInImage ?? (_fitInImage = new RelayCommand(o =>
        {
            OnFitInImage();
        }, o =>
        {
            return Image != null && Subject != null;
        }));
        
        private RelayCommand _fitInImage;
        protected abstract void OnFitInImage();

        /// <summary>
        /// Takes the title from the matching default entry, or uses the id as its own title; an id
        /// already in the list is not added again.
        /// </summary>
        public void RegisterSpace(string id)
        {
            var spaceName = _defaultSpaceNames.FirstOrDefault(s => s.Id == id);
            if (spaceName == null)
            {
                spaceName = new SpaceName { Id = id, Title = id };
            }
            if (_spaceNames.All(item => item.Id != spaceName.Id))
            {
                InvokeAction(() => _spaceNames.Add(spaceName));
            }
        }

        #region CoordinateSpaceTree and Image Event Handling

        private void UnsubscribeFromImageEvents()
        {
            if (Image != null)
            {
                Image.Changed -= Image_Changed;
            }
        }

        private void SubscribeToImageEvents()
        {
            if (Image != null)
            {
                Image.Changed += Image_Changed;
            }
        }

        private void Image_Changed(object sender, ChangedEventArgs e)
        {
            // Ignores every change whose StateFlags lack the bit with value 2; otherwise it
            // reloads the tree from the image, which moves the tree handlers and refreshes the
            // space-name properties.
            if ((e.StateFlags & 2L) == 0)
            {
                return;
            }
            Tree = Image.CoordinateSpaceTree;
        }

        private void UnsubscribeFromTreeEvents()
        {
            if (Tree == null)
            {
                return;
            }
            Tree.NameChanged -= Tree_NameChanged;
            Tree.SpaceAdded -= Tree_SpaceAdded;
            Tree.SubtreeDeleted -= Tree_SubtreeDeleted;
            Tree.SubtreeMoved -= Tree_SubtreeMoved;
            Tree.TreeAdded -= Tree_TreeAdded;
        }

        private void SubscribeToTreeEvents()
        {
            if (Tree == null)
            {
                return;
            }
            Tree.NameChanged += Tree_NameChanged;
            Tree.SpaceAdded += Tree_SpaceAdded;
            Tree.SubtreeDeleted += Tree_SubtreeDeleted;
            Tree.SubtreeMoved += Tree_SubtreeMoved;
            Tree.TreeAdded += Tree_TreeAdded;
        }

        /// <summary>
        /// Each tree handler does the same refresh, since any rename, addition, deletion or move
        /// can change the listed names and the status message.
        /// </summary>
        private void Tree_NameChanged(object sender, NameChangeEventArgs e)
        {
            UpdateSelectedSpaceNameProperties();
        }

        private void Tree_SpaceAdded(object sender, SpaceAddEventArgs e)
        {
            UpdateSelectedSpaceNameProperties();
        }

        private void Tree_SubtreeDeleted(object sender, SubtreeDeleteEventArgs e)
        {
            UpdateSelectedSpaceNameProperties();
        }

        private void Tree_SubtreeMoved(object sender, SubtreeMoveEventArgs e)
        {
            UpdateSelectedSpaceNameProperties();
        }

        private void Tree_TreeAdded(object sender, TreeAddEventArgs e)
        {
            UpdateSelectedSpaceNameProperties();
        }

        /// <summary>
        /// Renotifies the four properties that depend on the tree and on the Subject's space name.
        /// </summary>
        private void UpdateSelectedSpaceNameProperties()
        {
            OnPropertyChanged(nameof(SelectedSpaceNameMessage));
            OnPropertyChanged(nameof(IsSelectedSpaceNameEnabled));
            OnPropertyChanged(nameof(SpaceNames));
            OnPropertyChanged(nameof(SelectedSpaceName));
        }

        protected override void OnSubjectChanged()
        {
            // Cause all properties to update since Subject reference changed
            OnPropertyChanged(null);
        }

        /// <summary>
        /// The Subject's changed values can include its space name, so the tree-derived properties
        /// are refreshed after the base handling.
        /// </summary>
        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);

            UpdateSelectedSpaceNameProperties();
        }
        #endregion CoordinateSpaceTree and Image Event Handling
        
        public override void SuspendEvents()
        {
            // Detaches the image and tree handlers before the base suspension.
            UnsubscribeFromImageEvents();
            UnsubscribeFromTreeEvents();
            base.SuspendEvents();
        }

        public override void ResumeEvents()
        {
            // Removing first keeps handlers from being attached twice when ResumeEvents runs
            // without a prior SuspendEvents or twice in a row; removing a handler that is not
            // attached does nothing.
            UnsubscribeFromImageEvents();
            UnsubscribeFromTreeEvents();
            SubscribeToImageEvents();
            SubscribeToTreeEvents();
            base.ResumeEvents();
            // Passing null renotifies every property, covering changes missed while suspended.
            OnPropertyChanged(null);
        }
    }
}
