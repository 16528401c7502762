/*
 * Composition exports this view model to edit a SequenceEditorSettings model's four display flags.
 * RefreshFromModel copies the flags in, the view edits them, and the apply command copies them
 * back through UpdateModel. The cancel command re-reads the model. Every setter also raises
 * ApplyEnabled. Validation accepts every property, so CanApply depends only on the base class's
 * HasError.
 */
using Cognex.Designer.Core;
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [Export(typeof(SequenceEditorSettingsViewModel))]
    public class SequenceEditorSettingsViewModel : ViewModelBase<SequenceEditorSettings>, IApplyCancelCommands
    {
        private RelayCommand _applyCommand;
        private RelayCommand _cancelCommand;

        private bool _pinMinimap;
        /// <summary>
        /// None of these setters compares against the old value, so RefreshFromModel raises
        /// notifications for all four flags even when nothing changed.
        /// </summary>
        public bool PinMinimap
        {
            get { return _pinMinimap; }
            set 
            { 
                _pinMinimap = value;
                OnPropertyChanged(nameof(PinMinimap));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        private bool _useColoredBlocks;
        public bool UseColoredBlocks
        {
            get { return _useColoredBlocks; }
            set
            {
                _useColoredBlocks = value;
                OnPropertyChanged(nameof(UseColoredBlocks));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        private bool _showPinInfo;
        public bool ShowPinInfo
        {
            get { return _showPinInfo; }
            set
            {
                _showPinInfo = value;
                OnPropertyChanged(nameof(ShowPinInfo));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        private bool _visualizeBlockTime;
        public bool VisualizeBlockTime
        {
            get { return _visualizeBlockTime; }
            set
            {
                _visualizeBlockTime = value;
                OnPropertyChanged(nameof(VisualizeBlockTime));
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        public ICommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(o => Cancel()));

        public ICommand ApplyCommand => _applyCommand ?? (_applyCommand = new RelayCommand(Apply, CanApply));

        /// <summary>
        /// On the model, UseColoredBlocks raises SequenceEditorSettingsChanged only when its value
        /// differs, and the other three flags go through SetBackingField. A null Model throws
        /// NotSupportedException under the default argument that Apply uses, and
        /// NullReferenceException when updateOrCreate is false.
        /// </summary>
        public override SequenceEditorSettings UpdateModel(bool updateOrCreate = true)
        {
            if(Model != null)
            {
                Model.PinMinimap = PinMinimap;
                Model.UseColoredBlocks = UseColoredBlocks;
                Model.ShowPinInfo = ShowPinInfo;
                Model.VisualizeBlockTime = VisualizeBlockTime;
            }
            else if(updateOrCreate)
            {
                throw new NotSupportedException();
            }
            else
            {
                throw new NullReferenceException("Model must be set to a valid value before calling Apply or Revert.");
            }

            return Model;
        }

        /// <summary>
        /// Model must be non-null, and this overwrites pending edits, which is how Cancel reverts.
        /// </summary>
        public override void RefreshFromModel()
        {
            PinMinimap =        Model.PinMinimap;
            UseColoredBlocks =  Model.UseColoredBlocks;
            ShowPinInfo =       Model.ShowPinInfo;
            VisualizeBlockTime =  Model.VisualizeBlockTime;
        }

        /// <summary>
        /// Each property passes with an empty message, so this override adds no validation errors.
        /// </summary>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        public SequenceEditorSettingsViewModel()
        {

        }

        private void Cancel()
        {
            RefreshFromModel();
        }

        private void Apply(object x)
        {
            UpdateModel();
        }

        private bool CanApply(object x)
        {
            // The flag starts true and only the HasError check can narrow it, so the result equals
            // !HasError.
            bool canApply = true;

            canApply = canApply && !HasError;

            return canApply;
        }
    }
}
