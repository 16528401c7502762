using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Blocks = Cognex.Designer.Sequences.Internal.Blocks;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Represents the view-model of the SubTask block
    /// </summary>
    [System.Composition.Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(SubTaskBlockViewModel), typeof(Blocks.SubTask))]
    public class SubTaskBlockViewModel : BlockViewModel<Blocks.SubTask>, ITaskViewModel
    {
        /// <summary>
        /// Holds view-models whose models are content of the task block (task-pins and sequence elements)
        /// </summary>
        private readonly ObservableCollection<object> contentViewModels = new ObservableCollection<object>();

        /// <summary>
        /// A collection-view holding sequence elements only
        /// </summary>
        private readonly ICollectionView sequenceElements;

        /// <summary>
        /// A collection-view holding blocks only
        /// </summary>
        private readonly ICollectionView blocks;

        /// <summary>
        /// Holds the models of the block view-models in the content, kept in step with it
        /// </summary>
        private readonly ObservableCollection<object> blockModels = new ObservableCollection<object>();

        /// <summary>
        /// To guard against the delegate added for reacting to model changes is registered multiple times.
        /// </summary>
        private Blocks.SubTask modelWithRegisteredDelegate;

        /// <summary>
        /// Indicates whether the task expaned or not.
        /// </summary>
        private bool isBlockExpanded;

        /// <summary>
        /// Initializes a new instance of the <see cref="SubTaskBlockViewModel"/> class
        /// </summary>
        public SubTaskBlockViewModel()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubTaskBlockViewModel"/> class
        /// </summary>
        /// <param name="model">the Blocks.SubTask block to which this view model is bound to</param>
        public SubTaskBlockViewModel(Blocks.SubTask model)
            : base(model)
        {
            // GetDefaultView returns the one shared view WPF keeps for this collection, so any
            // sort or filter set on it affects every binding to the content collection.
            this.sequenceElements = CollectionViewSource.GetDefaultView(this.contentViewModels);

            // Only block view-models are kept, and their models are refreshed whenever the content
            // changes; the filter further limits the view to IBlock instances.
            this.blocks = new ListCollectionView(this.blockModels)
            {
                Filter = o => o is IBlock
            };
            this.contentViewModels.CollectionChanged += (s, e) => this.SyncBlockModels();
            this.SyncBlockModels();
        }

        /// <summary>
        /// Copies the models of the current block view-models into the blocks source collection
        /// </summary>
        private void SyncBlockModels()
        {
            this.blockModels.Clear();
            foreach (var vm in this.contentViewModels.OfType<IBlockViewModel>())
            {
                this.blockModels.Add(vm.Model);
            }
        }

        /// <summary>
        /// Gets a collection of all sequence elements
        /// </summary>
        public ICollectionView SequenceElements
        {
            get { return this.sequenceElements; }
        }

        /// <summary>
        /// Gets a collection of only blocks
        /// </summary>
        public ICollectionView Blocks
        {
            get { return this.blocks; }
        }

        /// <summary>
        /// Gets the total number of blocks
        /// </summary>
        public int BlocksCount
        {
            get { return this.contentViewModels.OfType<IBlockViewModel>().Count(); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the task expanded or not.
        /// </summary>
        public bool IsBlockExpanded
        {
            get { return isBlockExpanded; }

            set
            {
                isBlockExpanded = value;
                OnPropertyChanged("IsBlockExpanded");
            }
        }

        /// <inheritdoc/>
        public override Color BackgroundColor
        {
            get { return Color.FromRgb(158, 164, 206); }
        }

        /// <summary>
        /// Updates the view model whenever the model changes 
        /// </summary>
        protected override void Update()
        {
            base.Update();

            // Detach from the previous model first, so a model swap never leaves the old model
            // triggering rebuilds or the handler registered twice.
            if (this.modelWithRegisteredDelegate != null)
            {
                this.modelWithRegisteredDelegate.CollectionChanged -= this.SubscribeMonitoringToModelChanges;
            }

            this.modelWithRegisteredDelegate = this.Model;

            // The model is null when built through the parameterless constructor; no handler is
            // attached then.
            if (this.modelWithRegisteredDelegate != null)
            {
                this.modelWithRegisteredDelegate.CollectionChanged += this.SubscribeMonitoringToModelChanges;
            }

            // Runs after the field is reassigned, because Rebuild reads the content from the newly
            // registered model.
            this.Rebuild();
        }

        /// <summary>
        /// Handles changes to the model and updates the view-model accordingly
        /// </summary>
        /// <param name="sender">the sender of the event</param>
        /// <param name="e">parameters of the event</param>
        private void SubscribeMonitoringToModelChanges(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of collection change, whatever its action, leads to a full rebuild.
            this.Rebuild();
        }

        /// <summary>
        /// Notifies the view-model that the model has changed and that the view-model has to be rebuilt
        /// </summary>
        private void Rebuild()
        {
            // Existing view-models are disposed before the collection is cleared, so none are
            // dropped without releasing their resources.
            foreach (var d in this.contentViewModels.OfType<IDisposable>())
            {
                d.Dispose();
            }

            this.contentViewModels.Clear();

            if (this.modelWithRegisteredDelegate != null)
            {
                foreach (var block in this.modelWithRegisteredDelegate.Blocks)
                {
                    this.contentViewModels.Add(SequenceEditorViewModel.CreateViewModel(block, this));
                }

                // Links are added after all blocks, so every block view-model precedes every link
                // view-model in the collection.
                foreach (var link in this.modelWithRegisteredDelegate.Links)
                {
                    this.contentViewModels.Add(SequenceEditorViewModel.CreateViewModel(link, this));
                }
            }

            ////Let the collection views and the block count know that they need to be refreshed
            this.OnPropertyChanged("Blocks");
            this.OnPropertyChanged("BlocksCount");
            this.OnPropertyChanged("SequenceElements");
        }

        /// <summary>
        /// Creates a new input of the passed <see cref="Type"/>
        /// </summary>
        /// <param name="t">the type of the new input</param>
        /// <param name="name">the base name of the new input</param>
        /// <returns>a new input pin</returns>
        public Pin AutoCreateInputPin(Type t, string name)
        {
            string autoName;
            int i = 1;
            string pinName = name + "Input";
            // Opening braces are stripped, and the uniqueness check compares against the stripped
            // name.
            pinName = pinName.Replace("{", "");

            // The suffix counter starts at 1 and grows only on a clash: base name "Image" gives
            // "ImageInput", then "ImageInput (1)", "ImageInput (2)" and so on.
            while (Model.Inputs.Any(p => p.Key == pinName))
            {
                pinName = string.Format("{0}Input ({1})", name, i++).Replace("{", "");
            }

            autoName = pinName;

            SubTaskInOutBlockPin pin = new SubTaskInOutBlockPin(autoName, t, Model)
            {
                Index = Model.Inputs.Any() ? Model.Inputs.Max(p => p.Value.Index) + 1 : 0,
                IsInput = true
            };

            this.Model.Inputs.Add(autoName, pin);

            return pin;
        }

        /// <summary>
        /// Determines whether the pin type is supported by the ViewModel/Block/Task
        /// </summary>
        /// <param name="type">Pin type</param>
        /// <returns>Supported or not</returns>
        public bool SupportsType(Type type) { return true; }

        /// <summary>
        /// Process changes in display elements
        /// </summary>
        /// <param name="newElements">new display elements, maybe null</param>
        /// <param name="removedElements">removed display elements, maybe null</param>
        public void NotifyDisplayElementsChanged(System.Collections.IList newElements, System.Collections.IList removedElements)
        {
            if (removedElements != null && removedElements.Count > 0)
            {
                // Only bend-point view-models whose models are in the removed list are taken out
                // here. ToArray takes a copy, so removing items does not disturb the enumeration.
                BendPointViewModel[] bendPoints = this.contentViewModels.OfType<BendPointViewModel>().Where(vm => removedElements.OfType<BendPoint>().Contains(vm.Model)).ToArray();

                for (int i = 0; i < bendPoints.Length; i++)
                {
                    // The item leaves the collection before it is disposed, so the view no longer
                    // shows it while it is being released.
                    this.contentViewModels.Remove(bendPoints[i]);

                    ////Clean up resource
                    bendPoints[i].Dispose();
                }
            }

            // A null or empty list adds nothing; otherwise each element gets a view-model appended
            // at the end.
            if (newElements != null)
            {
                if (newElements.Count > 0)
                {
                    foreach (object obj in newElements)
                    {
                        this.contentViewModels.Add(SequenceEditorViewModel.CreateViewModel(obj, this));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the icon to use for this view model when it is displayed
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                // A new image is created on every read of this property.
                return new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/Cognex.Designer.Sequences.IDE;component/Icons/" + "SubTaskIcon.png"));
            }
        }

        #region Explicit Interface Implementation

        /// <summary>
        /// Gets the model behind the view model
        /// </summary>
        Sequence ITaskViewModel.Model
        {
            get { return this.Model; }
        }

        #endregion Explicit Interface Implementation
    }
}
