/*
 * Presents a BendPoint model to the editor view as a node whose PositionX and PositionY read and
 * write the model's offsets. The model comes from the constructor or the Model setter. Each swap
 * unsubscribes from the old model's PropertyChanged and subscribes to the new one. Any model
 * change is forwarded as a refresh of every bound property.
 */
using System.ComponentModel;
using System.Composition;
using Cognex.Designer.IDE;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(ViewModelBase), typeof(BendPointViewModel), typeof(BendPoint))]
    [ExportShadowModel(typeof(BendPoint))]
    public class BendPointViewModel : ViewModelBaseNode, ITaskEditorAware
    {
        BendPoint pt;
        ITaskViewModel sequenceEditorViewModel;

        public BendPointViewModel() : this(null)
        {
        }

        public BendPointViewModel(BendPoint pt)
        {
            this.pt = pt;
            AttachModel();
            // Visibility is decided once, here: the node shows only when there is a model and its
            // parent reports IsConnected as true, so a null parent hides it.
            this.IsVisible = this.Model != null && this.Model.Parent?.IsConnected == true;
        }

        public BendPoint Model
        {
            get
            {
                return pt;
            }
            set
            {
                // Detaching before replacing stops the old model from raising change events into
                // this view model after the swap.
                detachModel();
                pt = value;
                AttachModel();
            }
        }

        public double PositionX
        {
            get 
            {
                BendPoint m = Model;
                // With no model both coordinates read as 0, and the setters below do nothing.
                return m != null ? m.OffsetX : 0;
            }
            set 
            {
                if (Model != null)
                {
                    Model.OffsetX = value;
                    OnPropertyChanged("PositionX");
                }
            }
        }

        public double PositionY
        {
            get 
            {
                BendPoint m = Model;
                return m != null ? m.OffsetY : 0;
            }
            set 
            {
                if (Model != null)
                {
                    Model.OffsetY = value;
                    OnPropertyChanged("PositionY");
                }
            }
        }

        public ITaskViewModel SequenceEditorViewModel
        {
            get
            {
                return sequenceEditorViewModel;
            }
            set
            {
                this.sequenceEditorViewModel = value;
            }
        }

        internal void NotifyChanged()
        {
            // An empty property name tells listeners that every property may have changed.
            OnPropertyChanged(string.Empty);
        }

        internal void RemoveBendPoint()
        {
            BendPoint m = Model;
            if (m == null)
            {
                return;
            }

            m.Remove();
        }

        private void AttachModel()
        {
            if (Model != null)
            {
                this.Model.PropertyChanged += new PropertyChangedEventHandler(OnModelChanged);
            }

            OnPropertyChanged(string.Empty);
        }

        private void detachModel()
        {
            if (Model == null)
            {
                return;
            }

            // Unsubscribing with a new delegate still works, because delegates compare equal when
            // their target and method match.
            this.Model.PropertyChanged -= new PropertyChangedEventHandler(OnModelChanged);
        }

        private void OnModelChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(string.Empty);
        }
    }
}
