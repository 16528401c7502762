/*
 * Exposes the editor's wildcard, position, key-selection, verification-type and search-threshold
 * controls through properties backed by private fields. Plain properties only store the control.
 * The others also move event subscriptions: the setter detaches its handlers from the control it
 * held, stores the new control, then attaches the same handlers to it. Because of that order, a
 * control assigned through these setters carries each handler once, and a replaced control keeps
 * none of them. Every setter here is marked synchronized, so on one instance these assignments run
 * one at a time.
 */
#region Using directives

using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Core;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.OCVMax;
using Cognex.VisionPro.Controls;

#endregion

namespace Cognex.VisionPro.OCVMax {
  public partial class CogOCVMaxEdit : CogToolEditControlBase {
    /// <summary>
    /// Plain accessor: the setter only swaps the field and wires no event, so replacing or clearing
    /// the label needs no cleanup.
    /// </summary>
    internal virtual Label timeoutUnitsLabel {
      get { return _timeoutUnitsLabel; }
      // Synchronized on an instance setter locks the control instance itself, so it waits on any
      // other synchronized member or lock on the same object.
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _timeoutUnitsLabel = value; }
    }

    /// <summary>
    /// Plain accessor for the wildcards tab page; no event is routed through it.
    /// </summary>
    internal virtual TabPage wildcardsTabPage {
      get { return _wildcardsTabPage; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsTabPage = value; }
    }

    /// <summary>
    /// Plain accessor for the group holding the position text boxes and navigation buttons.
    /// </summary>
    internal virtual GroupBox positionSelectionGroupBox {
      get { return _positionSelectionGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _positionSelectionGroupBox = value; }
    }

    /// <summary>
    /// The right, left and center position text boxes get no handlers here, so edits to them raise
    /// nothing through these properties.
    /// </summary>
    internal virtual TextBox positionRightTextBox {
      get { return _positionRightTextBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _positionRightTextBox = value; }
    }

    internal virtual TextBox positionLeftTextBox {
      get { return _positionLeftTextBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _positionLeftTextBox = value; }
    }

    internal virtual TextBox positionCenterTextBox {
      get { return _positionCenterTextBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _positionCenterTextBox = value; }
    }

    /// <summary>
    /// Swapping the start button moves its Click subscription from the old button to the new one.
    /// </summary>
    internal virtual Button positionStartButton {
      get { return _positionStartButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // A new delegate is built on each set, yet removal still works: delegate equality compares
        // target and method, so it matches the one added earlier.
        EventHandler eventHandler = positionStartButton_Click;
        // On the first assignment the field is null, so there is nothing to detach. Assigning null
        // later only detaches the old button.
        if (_positionStartButton != null) {
          _positionStartButton.Click -= eventHandler;
        }

        // The field changes between detach and attach. Reversing the order would skip the old
        // button's removal and leave it subscribed.
        _positionStartButton = value;
        // When null is assigned, this check leaves the property empty, with the handler attached
        // to no button.
        if (_positionStartButton != null) {
          _positionStartButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// The previous, end and next buttons follow the same detach, store and attach order, each
    /// bound to its own Click handler.
    /// </summary>
    internal virtual Button positionPreviousButton {
      get { return _positionPreviousButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = positionPreviousButton_Click;
        if (_positionPreviousButton != null) {
          _positionPreviousButton.Click -= eventHandler;
        }

        _positionPreviousButton = value;
        if (_positionPreviousButton != null) {
          _positionPreviousButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Reassigning the same button instance detaches and reattaches, so it still ends with one
    /// subscription, not two.
    /// </summary>
    internal virtual Button positionEndButton {
      get { return _positionEndButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = positionEndButton_Click;
        if (_positionEndButton != null) {
          _positionEndButton.Click -= eventHandler;
        }

        _positionEndButton = value;
        if (_positionEndButton != null) {
          _positionEndButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// The next button keeps the same rule: one Click handler, moved with the control.
    /// </summary>
    internal virtual Button positionNextButton {
      get { return _positionNextButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = positionNextButton_Click;
        if (_positionNextButton != null) {
          _positionNextButton.Click -= eventHandler;
        }

        _positionNextButton = value;
        if (_positionNextButton != null) {
          _positionNextButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// The wildcard train button's Click handler is carried over to any replacement button.
    /// </summary>
    internal virtual Button wildcardsTrainButton {
      get { return _wildcardsTrainButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // Binding the handler to a local first lets the same delegate serve both the removal and
        // the addition below.
        EventHandler eventHandler = wildcardsTrainButton_Click;
        if (_wildcardsTrainButton != null) {
          _wildcardsTrainButton.Click -= eventHandler;
        }

        _wildcardsTrainButton = value;
        if (_wildcardsTrainButton != null) {
          _wildcardsTrainButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor; the available-characters group wires no events.
    /// </summary>
    internal virtual GroupBox availableCharactersGroupBox {
      get { return _availableCharactersGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _availableCharactersGroupBox = value; }
    }

    /// <summary>
    /// Plain accessor for the selected-position group.
    /// </summary>
    internal virtual GroupBox selectedPositionGroupBox {
      get { return _selectedPositionGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _selectedPositionGroupBox = value; }
    }

    /// <summary>
    /// Plain accessor for the wildcard action group.
    /// </summary>
    internal virtual GroupBox wildcardsActionGroupBox {
      get { return _wildcardsActionGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsActionGroupBox = value; }
    }

    /// <summary>
    /// The all-positions and selected-position radio buttons get no handler here, so toggling them
    /// raises nothing through these properties.
    /// </summary>
    internal virtual RadioButton wildcardsAllPositionsRadioButton {
      get { return _wildcardsAllPositionsRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsAllPositionsRadioButton = value; }
    }

    internal virtual RadioButton wildcardsSelectedPositionRadioButton {
      get { return _wildcardsSelectedPositionRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsSelectedPositionRadioButton = value; }
    }

    /// <summary>
    /// CheckedChanged, unlike Click, fires whenever Checked changes, including when code sets it,
    /// so the handler also runs on programmatic updates.
    /// </summary>
    internal virtual CheckBox wildcardsTuneAfterTrainCheckBox {
      get { return _wildcardsTuneAfterTrainCheckBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // The same delegate is removed from the old check box and added to the new one.
        EventHandler eventHandler = wildcardsTuneAfterTrainCheckBox_CheckedChanged;
        if (_wildcardsTuneAfterTrainCheckBox != null) {
          _wildcardsTuneAfterTrainCheckBox.CheckedChanged -= eventHandler;
        }

        _wildcardsTuneAfterTrainCheckBox = value;
        if (_wildcardsTuneAfterTrainCheckBox != null) {
          _wildcardsTuneAfterTrainCheckBox.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor for the keyset list; selection changes are not routed through this property.
    /// </summary>
    internal virtual ListBox keysetListBox {
      get { return _keysetListBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _keysetListBox = value; }
    }

    /// <summary>
    /// Plain accessor for the verify label.
    /// </summary>
    internal virtual Label verifyLabel {
      get { return _verifyLabel; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _verifyLabel = value; }
    }

    /// <summary>
    /// Plain accessor; the position verify text box has no handler attached here.
    /// </summary>
    internal virtual TextBox wildcardsPositionVerifyTextBox {
      get { return _wildcardsPositionVerifyTextBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsPositionVerifyTextBox = value; }
    }

    /// <summary>
    /// Plain accessor; no ItemCheck or selection handler is attached to the checked list here.
    /// </summary>
    internal virtual CheckedListBox wildcardsCheckedListBox {
      get { return _wildcardsCheckedListBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _wildcardsCheckedListBox = value; }
    }

    /// <summary>
    /// The wildcard all, numbers, lower, upper and clear buttons each move one Click handler with
    /// the control.
    /// </summary>
    internal virtual Button wildcardsAllButton {
      get { return _wildcardsAllButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // Each wildcard button is bound to a distinct method, so swapping one button never touches
        // the handlers of the others.
        EventHandler eventHandler = wildcardsAllButton_Click;
        if (_wildcardsAllButton != null) {
          _wildcardsAllButton.Click -= eventHandler;
        }

        _wildcardsAllButton = value;
        if (_wildcardsAllButton != null) {
          _wildcardsAllButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Same pattern for the numbers button.
    /// </summary>
    internal virtual Button wildcardsNumbersButton {
      get { return _wildcardsNumbersButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = wildcardsNumbersButton_Click;
        if (_wildcardsNumbersButton != null) {
          _wildcardsNumbersButton.Click -= eventHandler;
        }

        _wildcardsNumbersButton = value;
        if (_wildcardsNumbersButton != null) {
          _wildcardsNumbersButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Same pattern for the lower button.
    /// </summary>
    internal virtual Button wildcardsLowerButton {
      get { return _wildcardsLowerButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = wildcardsLowerButton_Click;
        if (_wildcardsLowerButton != null) {
          _wildcardsLowerButton.Click -= eventHandler;
        }

        _wildcardsLowerButton = value;
        if (_wildcardsLowerButton != null) {
          _wildcardsLowerButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Same pattern for the upper button.
    /// </summary>
    internal virtual Button wildcardsUpperButton {
      get { return _wildcardsUpperButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = wildcardsUpperButton_Click;
        if (_wildcardsUpperButton != null) {
          _wildcardsUpperButton.Click -= eventHandler;
        }

        _wildcardsUpperButton = value;
        if (_wildcardsUpperButton != null) {
          _wildcardsUpperButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Same pattern for the clear button; assigning null leaves it with no handler.
    /// </summary>
    internal virtual Button wildcardsClearButton {
      get { return _wildcardsClearButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = wildcardsClearButton_Click;
        if (_wildcardsClearButton != null) {
          _wildcardsClearButton.Click -= eventHandler;
        }

        _wildcardsClearButton = value;
        if (_wildcardsClearButton != null) {
          _wildcardsClearButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor for the selected-keys group.
    /// </summary>
    internal virtual GroupBox selectedKeysGroupBox {
      get { return _selectedKeysGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _selectedKeysGroupBox = value; }
    }

    /// <summary>
    /// Plain accessor for the verification-type group.
    /// </summary>
    internal virtual GroupBox verificationTypeGroupBox {
      get { return _verificationTypeGroupBox; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _verificationTypeGroupBox = value; }
    }

    /// <summary>
    /// The add button's Click subscription follows whichever button is assigned.
    /// </summary>
    internal virtual Button selectedKeysAddButton {
      get { return _selectedKeysAddButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = selectedKeysAddButton_Click;
        if (_selectedKeysAddButton != null) {
          _selectedKeysAddButton.Click -= eventHandler;
        }

        _selectedKeysAddButton = value;
        if (_selectedKeysAddButton != null) {
          _selectedKeysAddButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// The always and normal verification-type buttons each carry their own Click handler across
    /// reassignment.
    /// </summary>
    internal virtual Button verificationTypeAlwaysButton {
      get { return _verificationTypeAlwaysButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = verificationTypeAlwaysButton_Click;
        if (_verificationTypeAlwaysButton != null) {
          _verificationTypeAlwaysButton.Click -= eventHandler;
        }

        _verificationTypeAlwaysButton = value;
        if (_verificationTypeAlwaysButton != null) {
          _verificationTypeAlwaysButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Same pattern for the normal verification-type button.
    /// </summary>
    internal virtual Button verificationTypeNormalButton {
      get { return _verificationTypeNormalButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = verificationTypeNormalButton_Click;
        if (_verificationTypeNormalButton != null) {
          _verificationTypeNormalButton.Click -= eventHandler;
        }

        _verificationTypeNormalButton = value;
        if (_verificationTypeNormalButton != null) {
          _verificationTypeNormalButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// The delete button's Click subscription moves with the control like the add button's.
    /// </summary>
    internal virtual Button selectedKeysDeleteButton {
      get { return _selectedKeysDeleteButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = selectedKeysDeleteButton_Click;
        if (_selectedKeysDeleteButton != null) {
          _selectedKeysDeleteButton.Click -= eventHandler;
        }

        _selectedKeysDeleteButton = value;
        if (_selectedKeysDeleteButton != null) {
          _selectedKeysDeleteButton.Click += eventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor for the start pose search label.
    /// </summary>
    internal virtual Label startPoseSearchLabel {
      get { return _startPoseSearchLabel; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _startPoseSearchLabel = value; }
    }

    /// <summary>
    /// For radio buttons in one group, checking one raises CheckedChanged on both the newly checked
    /// and the newly unchecked button, so the handler runs on either transition.
    /// </summary>
    internal virtual RadioButton startPoseSearchContrastThresholdRadioButton {
      get { return _startPoseSearchContrastThresholdRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // The handler method name drops the RadioButton suffix; it is still the only handler moved
        // by this setter.
        EventHandler eventHandler = startPoseSearchContrastThreshold_CheckedChanged;
        if (_startPoseSearchContrastThresholdRadioButton != null) {
          _startPoseSearchContrastThresholdRadioButton.CheckedChanged -= eventHandler;
        }

        _startPoseSearchContrastThresholdRadioButton = value;
        if (_startPoseSearchContrastThresholdRadioButton != null) {
          _startPoseSearchContrastThresholdRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// This numeric field carries three subscriptions, and each must be removed and re-added as a
    /// matched pair, or the old control keeps a handler.
    /// </summary>
    internal virtual NumericUpDown keySearchXYOverlapNumericUpDown {
      get { return _keySearchXYOverlapNumericUpDown; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // ValueChanged runs on any change to Value, whether from the arrows, committed typing or
        // code. LostFocus runs when focus leaves the control.
        EventHandler eventHandler = keySearchXYOverlap_ValueChanged;
        EventHandler eventHandler2 = keySearchXYOverlap_LostFocus;
        // KeyPress takes KeyPressEventHandler rather than EventHandler, so it needs its own local
        // delegate.
        KeyPressEventHandler keyPressEventHandler = keySearchXYOverlap_KeyPress;
        // All three removals share one null check, because an earlier assignment only ever added
        // all three together.
        if (_keySearchXYOverlapNumericUpDown != null) {
          _keySearchXYOverlapNumericUpDown.ValueChanged -= eventHandler;
          _keySearchXYOverlapNumericUpDown.LostFocus -= eventHandler2;
          _keySearchXYOverlapNumericUpDown.KeyPress -= keyPressEventHandler;
        }

        // Storing the new control before attaching keeps the field and the subscriptions in step.
        _keySearchXYOverlapNumericUpDown = value;
        // All three handlers are attached together, so after any non-null assignment each fires
        // once.
        if (_keySearchXYOverlapNumericUpDown != null) {
          _keySearchXYOverlapNumericUpDown.ValueChanged += eventHandler;
          _keySearchXYOverlapNumericUpDown.LostFocus += eventHandler2;
          _keySearchXYOverlapNumericUpDown.KeyPress += keyPressEventHandler;
        }
      }
    }

    /// <summary>
    /// The key-search contrast threshold field moves the same three handlers, value, focus loss and
    /// key press, with the control.
    /// </summary>
    internal virtual NumericUpDown keySearchContrastThresholdNumericUpDown {
      get { return _keySearchContrastThresholdNumericUpDown; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        // Each event gets its own method, so removing one never affects the other two.
        EventHandler eventHandler = keySearchContrastThreshold_ValueChanged;
        EventHandler eventHandler2 = keySearchContrastThreshold_LostFocus;
        KeyPressEventHandler keyPressEventHandler = keySearchContrastThreshold_KeyPress;
        // On first assignment the field is null and these removals are skipped.
        if (_keySearchContrastThresholdNumericUpDown != null) {
          _keySearchContrastThresholdNumericUpDown.ValueChanged -= eventHandler;
          _keySearchContrastThresholdNumericUpDown.LostFocus -= eventHandler2;
          _keySearchContrastThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
        }

        // Field update sits between the removal and the attachment, in the same order as the other
        // setters.
        _keySearchContrastThresholdNumericUpDown = value;
        if (_keySearchContrastThresholdNumericUpDown != null) {
          _keySearchContrastThresholdNumericUpDown.ValueChanged += eventHandler;
          _keySearchContrastThresholdNumericUpDown.LostFocus += eventHandler2;
          _keySearchContrastThresholdNumericUpDown.KeyPress += keyPressEventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor for the key search label.
    /// </summary>
    internal virtual Label keySearchLabel {
      get { return _keySearchLabel; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _keySearchLabel = value; }
    }

    /// <summary>
    /// The image-search overlap field moves its value, focus and key press handlers as one set.
    /// </summary>
    internal virtual NumericUpDown imageSearchXYOverlapNumericUpDown {
      get { return _imageSearchXYOverlapNumericUpDown; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = imageSearchXYOverlap_ValueChanged;
        EventHandler eventHandler2 = imageSearchXYOverlap_LostFocus;
        // The key press delegate type differs from the other two, so it is declared on its own.
        KeyPressEventHandler keyPressEventHandler = imageSearchXYOverlap_KeyPress;
        if (_imageSearchXYOverlapNumericUpDown != null) {
          _imageSearchXYOverlapNumericUpDown.ValueChanged -= eventHandler;
          _imageSearchXYOverlapNumericUpDown.LostFocus -= eventHandler2;
          _imageSearchXYOverlapNumericUpDown.KeyPress -= keyPressEventHandler;
        }

        // The new control replaces the old only after all three of the old control's handlers are
        // removed.
        _imageSearchXYOverlapNumericUpDown = value;
        if (_imageSearchXYOverlapNumericUpDown != null) {
          _imageSearchXYOverlapNumericUpDown.ValueChanged += eventHandler;
          _imageSearchXYOverlapNumericUpDown.LostFocus += eventHandler2;
          _imageSearchXYOverlapNumericUpDown.KeyPress += keyPressEventHandler;
        }
      }
    }

    /// <summary>
    /// Plain accessor for the image search label.
    /// </summary>
    internal virtual Label imageSearchLabel {
      get { return _imageSearchLabel; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set { _imageSearchLabel = value; }
    }

    /// <summary>
    /// The image-search contrast threshold field moves the same three-handler set as the other
    /// numeric fields.
    /// </summary>
    internal virtual NumericUpDown imageSearchContrastThresholdNumericUpDown {
      get { return _imageSearchContrastThresholdNumericUpDown; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = imageSearchContrastThreshold_ValueChanged;
        EventHandler eventHandler2 = imageSearchContrastThreshold_LostFocus;
        KeyPressEventHandler keyPressEventHandler = imageSearchContrastThreshold_KeyPress;
        // All three removals run only when a control was previously assigned.
        if (_imageSearchContrastThresholdNumericUpDown != null) {
          _imageSearchContrastThresholdNumericUpDown.ValueChanged -= eventHandler;
          _imageSearchContrastThresholdNumericUpDown.LostFocus -= eventHandler2;
          _imageSearchContrastThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
        }

        // Storing the field before attaching leaves no moment where the old control is both stored
        // and subscribed.
        _imageSearchContrastThresholdNumericUpDown = value;
        if (_imageSearchContrastThresholdNumericUpDown != null) {
          _imageSearchContrastThresholdNumericUpDown.ValueChanged += eventHandler;
          _imageSearchContrastThresholdNumericUpDown.LostFocus += eventHandler2;
          _imageSearchContrastThresholdNumericUpDown.KeyPress += keyPressEventHandler;
        }
      }
    }

    /// <summary>
    /// The image-search contrast radio button moves one CheckedChanged handler; it fires on both
    /// check and uncheck.
    /// </summary>
    internal virtual RadioButton imageSearchContrastThresholdRadioButton {
      get { return _imageSearchContrastThresholdRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = imageSearchContrastThreshold_CheckedChanged;
        if (_imageSearchContrastThresholdRadioButton != null) {
          _imageSearchContrastThresholdRadioButton.CheckedChanged -= eventHandler;
        }

        _imageSearchContrastThresholdRadioButton = value;
        if (_imageSearchContrastThresholdRadioButton != null) {
          _imageSearchContrastThresholdRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// The key-search overlap radio button follows the same single-handler CheckedChanged pattern.
    /// </summary>
    internal virtual RadioButton keySearchXYOverlapRadioButton {
      get { return _keySearchXYOverlapRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = keySearchXYOverlap_CheckedChanged;
        if (_keySearchXYOverlapRadioButton != null) {
          _keySearchXYOverlapRadioButton.CheckedChanged -= eventHandler;
        }

        _keySearchXYOverlapRadioButton = value;
        if (_keySearchXYOverlapRadioButton != null) {
          _keySearchXYOverlapRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// The image-search overlap radio button follows the same pattern.
    /// </summary>
    internal virtual RadioButton imageSearchXYOverlapRadioButton {
      get { return _imageSearchXYOverlapRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = imageSearchXYOverlap_CheckedChanged;
        if (_imageSearchXYOverlapRadioButton != null) {
          _imageSearchXYOverlapRadioButton.CheckedChanged -= eventHandler;
        }

        _imageSearchXYOverlapRadioButton = value;
        if (_imageSearchXYOverlapRadioButton != null) {
          _imageSearchXYOverlapRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// The start pose overlap radio button follows the same pattern.
    /// </summary>
    internal virtual RadioButton startPoseSearchXYOverlapRadioButton {
      get { return _startPoseSearchXYOverlapRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = startPoseSearchXYOverlap_CheckedChanged;
        if (_startPoseSearchXYOverlapRadioButton != null) {
          _startPoseSearchXYOverlapRadioButton.CheckedChanged -= eventHandler;
        }

        _startPoseSearchXYOverlapRadioButton = value;
        if (_startPoseSearchXYOverlapRadioButton != null) {
          _startPoseSearchXYOverlapRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// The key-search contrast radio button follows the same pattern.
    /// </summary>
    internal virtual RadioButton keySearchContrastThresholdRadioButton {
      get { return _keySearchContrastThresholdRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = keySearchContrastThreshold_CheckedChanged;
        if (_keySearchContrastThresholdRadioButton != null) {
          _keySearchContrastThresholdRadioButton.CheckedChanged -= eventHandler;
        }

        _keySearchContrastThresholdRadioButton = value;
        if (_keySearchContrastThresholdRadioButton != null) {
          _keySearchContrastThresholdRadioButton.CheckedChanged += eventHandler;
        }
      }
    }

    /// <summary>
    /// The set-individually radio button is the last CheckedChanged property. Its handler moves
    /// with the control like the others, and assigning null leaves it unsubscribed.
    /// </summary>
    internal virtual RadioButton contrastThresholdSetIndividuallyRadioButton {
      get { return _contrastThresholdSetIndividuallyRadioButton; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      set {
        EventHandler eventHandler = contrastThresholdSetIndividually_CheckedChanged;
        if (_contrastThresholdSetIndividuallyRadioButton != null) {
          _contrastThresholdSetIndividuallyRadioButton.CheckedChanged -= eventHandler;
        }

        _contrastThresholdSetIndividuallyRadioButton = value;
        if (_contrastThresholdSetIndividuallyRadioButton != null) {
          _contrastThresholdSetIndividuallyRadioButton.CheckedChanged += eventHandler;
        }
      }
    }
  }
}
