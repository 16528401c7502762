namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using System.ComponentModel;
    using System.Composition;
    using Cognex.Designer.IDE;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// The bend point view model.
    /// </summary>
#pragma warning disable 659
    [ExportShadowModel(typeof(BendPoint))]
    [ExportAsBlockViewModel(typeof(ViewModelBase), typeof(BendPointViewModel), typeof(BendPoint))]
    [Shared]
    public class BendPointViewModel : ViewModelBaseNode, ITaskEditorAware
    {
        /// <summary>
        /// The bend point's model
        /// </summary>
        private BendPoint model;

        /// <summary>
        /// The sequence editor view model
        /// </summary>
        private ITaskViewModel sequenceEditorViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="BendPointViewModel"/> class.
        /// </summary>
        public BendPointViewModel()
            : this(null)
        {
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BendPointViewModel"/> class.
        /// </summary>
        /// <param name="pt">The point.</param>
        public BendPointViewModel(BendPoint pt)
        {
            this.model = pt;
            this.IsVisible = true;
            this.AttachModel();
        }

        /// <Inheritdoc/>
        public BendPoint Model
        {
            get => this.model;

            set
            {
                if (this.model != null)
                {
                    // Unhook the old model before replacing it; otherwise a model that is swapped
                    // out keeps raising change events into this view model and keeps it alive.
                    this.model.PropertyChanged -= this.OnModelChanged;
                }

                this.model = value;
                // AttachModel subscribes to the new model and raises a Model change, so bindings
                // refresh even when the new value is null.
                this.AttachModel();
            }
        }

        /// <summary>
        /// Gets or sets the position x.
        /// </summary>
        /// <value>
        /// The position x.
        /// </value>
        public double PositionX
        {
            // With no model the position reads as 0, and setting it is ignored below, so the view
            // can bind before a model is assigned.
            get => this.Model?.OffsetX ?? 0;

            set
            {
                if (this.Model == null)
                {
                    return;
                }

                this.Model.OffsetX = value;
                this.OnPropertyChanged(nameof(this.PositionX));
            }
        }

        /// <summary>
        /// Gets or sets the position y.
        /// </summary>
        /// <value>
        /// The position y.
        /// </value>
        public double PositionY
        {
            get => this.Model?.OffsetY ?? 0;

            set
            {
                if (this.Model == null)
                {
                    return;
                }

                this.Model.OffsetY = value;
                this.OnPropertyChanged(nameof(this.PositionY));
            }
        }

        /// <summary>
        /// Gets or sets the sequence editor view model.
        /// </summary>
        /// <value>
        /// The sequence editor view model.
        /// </value>
        public ITaskViewModel SequenceEditorViewModel
        {
            get => this.sequenceEditorViewModel;

            set => this.sequenceEditorViewModel = value;
        }

        /// <summary>
        /// Notifies that this model has changed.
        /// </summary>
        internal void NotifyChanged()
        {
            // An empty property name tells WPF bindings that every property on this object may
            // have changed.
            this.OnPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Kills this instance.
        /// </summary>
        internal void RemoveBendPoint()
        {
            if (this.Model == null)
            {
                return;
            }

            // Removal is left to the model; this view model stays subscribed until Model is
            // replaced.
            this.Model.Remove();
        }

        /// <summary>
        /// Attaches to the currently set model.
        /// </summary>
        private void AttachModel()
        {
            // Called from the constructor as well as the Model setter, so the null check covers
            // the parameterless constructor passing null.
            if (this.Model != null)
            {
                this.Model.PropertyChanged += this.OnModelChanged;
            }

            this.OnPropertyChanged(nameof(BendPointViewModel.Model));
        }

        /// <summary>
        /// Called when the input changes.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any model property change is reported as a Model change, so bindings on PositionX
            // and PositionY go through Model and get no notice of their own.
            this.OnPropertyChanged(nameof(BendPointViewModel.Model));
        }
    }
#pragma warning restore 659
}
