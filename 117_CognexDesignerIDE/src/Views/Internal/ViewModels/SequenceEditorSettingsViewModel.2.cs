/*
 * Holds editable copies of the four Sequence Editor preferences for a settings page and copies
 * them to and from a SequenceEditorSettings model. Apply calls UpdateModel to write the copies
 * into the model, and Cancel calls RefreshFromModel to overwrite the copies with the model's
 * values, so edits stay local until applied. Each setter raises PropertyChanged for its own name
 * and then for "Changed".
 */
using Cognex.Designer.UI.Utils;
using System;
using System.Composition;
using System.Windows.Input;

namespace Cognex.Designer.IDE.Views.Internal.ViewModels
{
    [Export(typeof(SequenceEditorSettingsViewModel))]
    public class SequenceEditorSettingsViewModel : ViewModelBase<SequenceEditorSettings>, IApplyCancelCommands
    {
        /// <summary>
        /// Extra property name raised by every setter on each assignment, even when the value is
        /// unchanged, so a listener can learn that some setting was touched.
        /// </summary>
        const string ChangedPropertyName = "Changed";

        RelayCommand applyCommand;
        RelayCommand cancelCommand;

        bool pinMinimap;
        bool useColoredBlocks;
        bool showPinInfo;
        bool visualizeBlockTime;

        public bool PinMinimap
        {
            get { return pinMinimap; }
            set
            {
                pinMinimap = value;

                OnPropertyChanged(nameof(PinMinimap));
                OnPropertyChanged(ChangedPropertyName);
            }
        }

        public bool UseColoredBlocks
        {
            get { return useColoredBlocks; }
            set
            {
                useColoredBlocks = value;

                OnPropertyChanged(nameof(UseColoredBlocks));
                OnPropertyChanged(ChangedPropertyName);
            }
        }

        public bool ShowPinInfo
        {
            get { return showPinInfo; }
            set
            {
                showPinInfo = value;

                OnPropertyChanged(nameof(ShowPinInfo));
                OnPropertyChanged(ChangedPropertyName);
            }
        }

        public bool VisualizeBlockTime
        {
            get { return visualizeBlockTime; }
            set
            {
                visualizeBlockTime = value;

                OnPropertyChanged(nameof(VisualizeBlockTime));
                OnPropertyChanged(ChangedPropertyName);
            }
        }

        public ICommand CancelCommand
        {
            // Created on first access and cached, so later reads return the same command instance.
            get { return cancelCommand ?? (cancelCommand = new RelayCommand(HandleCancel)); }
        }

        public ICommand ApplyCommand
        {
            get { return applyCommand ?? (applyCommand = new RelayCommand(HandleApply, CanApply)); }
        }

        /// <summary>
        /// Copies each field into the existing model; on the model, assigning UseColoredBlocks
        /// raises SequenceEditorSettingsChanged only when the new value differs from the stored
        /// one.
        /// </summary>
        public override SequenceEditorSettings UpdateModel(bool updateOrCreate = true)
        {
            if (Model == null)
            {
                if (updateOrCreate)
                    throw new NotImplementedException();

                throw new NullReferenceException("model");
            }

            Model.PinMinimap = PinMinimap;
            Model.UseColoredBlocks = UseColoredBlocks;
            Model.ShowPinInfo = ShowPinInfo;
            Model.VisualizeBlockTime = VisualizeBlockTime;

            return Model;
        }

        public override void RefreshFromModel()
        {
            // Assigns through the setters, so each line raises PropertyChanged for its property
            // and for "Changed" even when the value already matches.
            PinMinimap = Model.PinMinimap;
            UseColoredBlocks = Model.UseColoredBlocks;
            ShowPinInfo = Model.ShowPinInfo;
            VisualizeBlockTime = Model.VisualizeBlockTime;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;
            return true;
        }

        #region Command handlers

        private void HandleCancel(object obj)
        {
            RefreshFromModel();
        }

        private void HandleApply(object obj)
        {
            UpdateModel();
        }

        private bool CanApply(object obj)
        {
            // The Apply command is enabled only while HasError is false.
            return !HasError;
        }

        #endregion
    }
}
