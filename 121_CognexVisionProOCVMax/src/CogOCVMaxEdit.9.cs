/*
 * Exposes the editor's range, character-search and confusion controls as properties over private
 * backing fields, so that whatever control is stored also carries this editor's event handlers.
 * Each setter for an input control first unsubscribes its named handlers from the control it
 * currently holds, then stores the new reference, then subscribes the same handlers to the new
 * control, so the replaced control stops reporting to this editor. Labels, group boxes and the
 * data grid are only stored, with no handlers attached. Every setter is synchronized on the editor
 * instance, while every getter reads its field with no lock.
 */
namespace Cognex.VisionPro.OCVMax
{

	public partial class CogOCVMaxEdit : Cognex.VisionPro.CogToolEditControlBase
	{
		/// <summary>
		/// The getter returns the backing field directly, with no lock and no null check, so a
		/// caller must handle null if no control has been assigned to this property.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown scaleXMaxNumericUpDown {
			get {
				return _scaleXMaxNumericUpDown;
			}
			// MethodImplOptions.Synchronized on an instance accessor locks the editor object for
			// the whole setter, so two concurrent assignments cannot interleave their detach and
			// attach steps; the getter above takes no such lock.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				// New delegates are built on every call. Removal still works because delegates
				// compare equal when they share the same target object and method, so the removals
				// below find the instances an earlier assignment added.
				System.EventHandler valueChangedHandler = new System.EventHandler(scaleXMaxNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(scaleXMaxNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(scaleXMaxNumericUpDown_KeyPress);
				// The old reference has to be read before the field is overwritten; without this
				// detach step the replaced control would keep sending ValueChanged, LostFocus and
				// KeyPress to this editor.
				System.Windows.Forms.NumericUpDown control = _scaleXMaxNumericUpDown;
				// On the first assignment, or after null was stored, there is nothing to detach,
				// and the removals are skipped.
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				// The field is written first and then read back into the local, so the attach step
				// works on exactly what the property now holds.
				_scaleXMaxNumericUpDown = value;
				control = _scaleXMaxNumericUpDown;
				// Storing null leaves no control attached. Assigning the same control again does
				// no harm: if control A is already wired, the removals drop each of its
				// subscriptions from one to zero and the additions restore them to one, so no
				// handler runs twice per event.
				if (control != null) {
					// WinForms raises ValueChanged whenever Value changes, including assignments
					// made from code, so code that sets this control's Value also runs the
					// ValueChanged handler.
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The uniform-scale maximum box follows the same detach, store and attach sequence, with
		/// the three handlers named for this control.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown uniformScaleMaxNumericUpDown {
			get {
				return _uniformScaleMaxNumericUpDown;
			}
			// The lock is taken on this editor object, which every synchronized setter here
			// shares, so assignments to different properties from separate threads also wait for
			// each other.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(uniformScaleMaxNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(uniformScaleMaxNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(uniformScaleMaxNumericUpDown_KeyPress);
				// The previous control is captured before the overwrite, and a null previous value
				// skips the removals.
				System.Windows.Forms.NumericUpDown control = _uniformScaleMaxNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_uniformScaleMaxNumericUpDown = value;
				control = _uniformScaleMaxNumericUpDown;
				// KeyPress is raised for character keys while the control has focus, and LostFocus
				// when focus leaves it; from here on only the newly stored control delivers them
				// to this editor.
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The angle maximum box is wired to the same three kinds of event as the other numeric
		/// boxes.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown angleMaxNumericUpDown {
			get {
				return _angleMaxNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				// Each delegate names a method of this class, and that method has to keep the
				// EventHandler or KeyPressEventHandler signature for this construction to compile.
				System.EventHandler valueChangedHandler = new System.EventHandler(angleMaxNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(angleMaxNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(angleMaxNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _angleMaxNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_angleMaxNumericUpDown = value;
				control = _angleMaxNumericUpDown;
				// A new control gets no handlers from this editor before this point, so changes
				// made to it before it is assigned here do not reach them.
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// Buttons carry only one subscription, to Click, and are swapped in the same remove, store
		/// and add order as the numeric boxes.
		/// </summary>
		internal virtual System.Windows.Forms.Button angleNominalRangeButton {
			get {
				return _angleNominalRangeButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				// In WinForms, Click is raised by a mouse click, by Enter or Space while the
				// button has focus, and by PerformClick, so this handler runs in all of these
				// cases.
				System.EventHandler clickHandler = new System.EventHandler(angleNominalRangeButton_Click);
				// The current button is read before replacement, so its Click subscription can be
				// removed first.
				System.Windows.Forms.Button button = _angleNominalRangeButton;
				if (button != null) {
					button.Click -= clickHandler;
				}
				_angleNominalRangeButton = value;
				button = _angleNominalRangeButton;
				// A null new value stops here with nothing attached, so clearing the property
				// simply disconnects the old button.
				if (button != null) {
					button.Click += clickHandler;
				}
			}
		}
		/// <summary>
		/// The uniform-scale nominal-range button uses the same single-handler swap.
		/// </summary>
		internal virtual System.Windows.Forms.Button uniformScaleNominalRangeButton {
			get {
				return _uniformScaleNominalRangeButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				// The delegate is recreated here instead of being kept in a field, so removal
				// relies on delegate equality rather than on a stored reference.
				System.EventHandler clickHandler = new System.EventHandler(uniformScaleNominalRangeButton_Click);
				System.Windows.Forms.Button button = _uniformScaleNominalRangeButton;
				if (button != null) {
					button.Click -= clickHandler;
				}
				_uniformScaleNominalRangeButton = value;
				button = _uniformScaleNominalRangeButton;
				if (button != null) {
					button.Click += clickHandler;
				}
			}
		}
		/// <summary>
		/// The scale X nominal-range button is wired only to its Click handler.
		/// </summary>
		internal virtual System.Windows.Forms.Button scaleXNominalRangeButton {
			get {
				return _scaleXNominalRangeButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler clickHandler = new System.EventHandler(scaleXNominalRangeButton_Click);
				System.Windows.Forms.Button button = _scaleXNominalRangeButton;
				if (button != null) {
					button.Click -= clickHandler;
				}
				_scaleXNominalRangeButton = value;
				button = _scaleXNominalRangeButton;
				if (button != null) {
					button.Click += clickHandler;
				}
			}
		}
		/// <summary>
		/// The scale Y nominal-range button follows the same pattern.
		/// </summary>
		internal virtual System.Windows.Forms.Button scaleYNominalRangeButton {
			get {
				return _scaleYNominalRangeButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler clickHandler = new System.EventHandler(scaleYNominalRangeButton_Click);
				System.Windows.Forms.Button button = _scaleYNominalRangeButton;
				if (button != null) {
					button.Click -= clickHandler;
				}
				_scaleYNominalRangeButton = value;
				button = _scaleYNominalRangeButton;
				if (button != null) {
					button.Click += clickHandler;
				}
			}
		}
		/// <summary>
		/// The shear nominal-range button follows the same pattern, and it is the last button
		/// property in this group.
		/// </summary>
		internal virtual System.Windows.Forms.Button shearNominalRangeButton {
			get {
				return _shearNominalRangeButton;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler clickHandler = new System.EventHandler(shearNominalRangeButton_Click);
				System.Windows.Forms.Button button = _shearNominalRangeButton;
				if (button != null) {
					button.Click -= clickHandler;
				}
				_shearNominalRangeButton = value;
				button = _shearNominalRangeButton;
				if (button != null) {
					button.Click += clickHandler;
				}
			}
		}
		/// <summary>
		/// The setters of label properties only store the reference. No events are subscribed, so
		/// replacing a label needs no cleanup here.
		/// </summary>
		internal virtual System.Windows.Forms.Label angleRangeToLabel {
			get {
				return _angleRangeToLabel;
			}
			// Synchronized still applies, so assigning a label also waits for any other setter
			// running on this editor.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_angleRangeToLabel = value;
			}
		}
		/// <summary>
		/// This label for the uniform-scale range is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label uniformScaleRangeToLabel {
			get {
				return _uniformScaleRangeToLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_uniformScaleRangeToLabel = value;
			}
		}
		/// <summary>
		/// This label for the scale X range is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label scaleXRangeToLabel {
			get {
				return _scaleXRangeToLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_scaleXRangeToLabel = value;
			}
		}
		/// <summary>
		/// This label for the scale Y range is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label scaleYRangeToLabel {
			get {
				return _scaleYRangeToLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_scaleYRangeToLabel = value;
			}
		}
		/// <summary>
		/// This label for the shear range is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label shearRangeToLabel {
			get {
				return _shearRangeToLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_shearRangeToLabel = value;
			}
		}
		/// <summary>
		/// This label is only stored. Assigning it changes which object the property returns and
		/// does not move anything on the form.
		/// </summary>
		internal virtual System.Windows.Forms.Label nominalLabel {
			get {
				return _nominalLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_nominalLabel = value;
			}
		}
		/// <summary>
		/// This label is stored in the same way as the nominal label above.
		/// </summary>
		internal virtual System.Windows.Forms.Label rangeLabel {
			get {
				return _rangeLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_rangeLabel = value;
			}
		}
		/// <summary>
		/// Assigning the group box changes only what this property returns. It does not add, remove
		/// or reparent anything in the form's control tree, and the child controls stay where they
		/// were.
		/// </summary>
		internal virtual System.Windows.Forms.GroupBox characterSearchParamsGroupBox {
			get {
				return _characterSearchParamsGroupBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_characterSearchParamsGroupBox = value;
			}
		}
		/// <summary>
		/// The character angle box gets the same three handlers as the range boxes: ValueChanged,
		/// LostFocus and KeyPress.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterAngleNumericUpDown {
			get {
				return _characterAngleNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterAngleNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterAngleNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterAngleNumericUpDown_KeyPress);
				// The character angle box currently held is read before the overwrite, so its
				// three subscriptions are removed before the new reference is stored.
				System.Windows.Forms.NumericUpDown control = _characterAngleNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterAngleNumericUpDown = value;
				control = _characterAngleNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character uniform-scale box uses the same detach, store and attach sequence.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterScaleUniformNumericUpDown {
			get {
				return _characterScaleUniformNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				// The handlers are bound to this editor instance, so each editor that holds a
				// control adds its own subscriptions to it.
				System.EventHandler valueChangedHandler = new System.EventHandler(characterScaleUniformNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterScaleUniformNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterScaleUniformNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterScaleUniformNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterScaleUniformNumericUpDown = value;
				control = _characterScaleUniformNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character scale X box uses the same detach, store and attach sequence.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterScaleXNumericUpDown {
			get {
				return _characterScaleXNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterScaleXNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterScaleXNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterScaleXNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterScaleXNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterScaleXNumericUpDown = value;
				control = _characterScaleXNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character scale Y box uses the same detach, store and attach sequence.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterScaleYNumericUpDown {
			get {
				return _characterScaleYNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterScaleYNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterScaleYNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterScaleYNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterScaleYNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterScaleYNumericUpDown = value;
				control = _characterScaleYNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character shear box uses the same detach, store and attach sequence.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterShearNumericUpDown {
			get {
				return _characterShearNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterShearNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterShearNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterShearNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterShearNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterShearNumericUpDown = value;
				control = _characterShearNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character shift X box uses the same three-handler wiring.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterShiftXNumericUpDown {
			get {
				return _characterShiftXNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterShiftXNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterShiftXNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterShiftXNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterShiftXNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterShiftXNumericUpDown = value;
				control = _characterShiftXNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The character shift Y box uses the same three-handler wiring and is the last numeric box
		/// of the character-search group here.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown characterShiftYNumericUpDown {
			get {
				return _characterShiftYNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(characterShiftYNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(characterShiftYNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(characterShiftYNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _characterShiftYNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_characterShiftYNumericUpDown = value;
				control = _characterShiftYNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// This shift label is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label characterShiftXLabel {
			get {
				return _characterShiftXLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_characterShiftXLabel = value;
			}
		}
		internal virtual System.Windows.Forms.Label characterShiftYLabel {
			get {
				return _characterShiftYLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_characterShiftYLabel = value;
			}
		}
		/// <summary>
		/// This threshold label is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label characterAcceptThresholdLabel {
			get {
				return _characterAcceptThresholdLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_characterAcceptThresholdLabel = value;
			}
		}
		/// <summary>
		/// Check boxes carry only a CheckedChanged subscription. WinForms raises CheckedChanged
		/// whenever Checked changes, including when code sets it, so setting Checked from code also
		/// runs this handler.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox characterAngleCheckBox {
			get {
				return _characterAngleCheckBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler checkedChangedHandler = new System.EventHandler(characterAngleCheckBox_CheckedChanged);
				System.Windows.Forms.CheckBox checkBox = _characterAngleCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged -= checkedChangedHandler;
				}
				// The old check box has already been detached, so after this store the handler
				// hears only from the new one.
				_characterAngleCheckBox = value;
				checkBox = _characterAngleCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged += checkedChangedHandler;
				}
			}
		}
		/// <summary>
		/// The uniform-scale check box uses the same single-handler swap.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox characterScaleUniformCheckBox {
			get {
				return _characterScaleUniformCheckBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler checkedChangedHandler = new System.EventHandler(characterScaleUniformCheckBox_CheckedChanged);
				System.Windows.Forms.CheckBox checkBox = _characterScaleUniformCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged -= checkedChangedHandler;
				}
				_characterScaleUniformCheckBox = value;
				checkBox = _characterScaleUniformCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged += checkedChangedHandler;
				}
			}
		}
		/// <summary>
		/// The scale X check box uses the same single-handler swap.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox characterScaleXCheckBox {
			get {
				return _characterScaleXCheckBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler checkedChangedHandler = new System.EventHandler(characterScaleXCheckBox_CheckedChanged);
				System.Windows.Forms.CheckBox checkBox = _characterScaleXCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged -= checkedChangedHandler;
				}
				_characterScaleXCheckBox = value;
				checkBox = _characterScaleXCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged += checkedChangedHandler;
				}
			}
		}
		/// <summary>
		/// The scale Y check box uses the same single-handler swap.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox characterScaleYCheckBox {
			get {
				return _characterScaleYCheckBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler checkedChangedHandler = new System.EventHandler(characterScaleYCheckBox_CheckedChanged);
				System.Windows.Forms.CheckBox checkBox = _characterScaleYCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged -= checkedChangedHandler;
				}
				_characterScaleYCheckBox = value;
				checkBox = _characterScaleYCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged += checkedChangedHandler;
				}
			}
		}
		/// <summary>
		/// The shear check box is the last check box wired in this group.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox characterShearCheckBox {
			get {
				return _characterShearCheckBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler checkedChangedHandler = new System.EventHandler(characterShearCheckBox_CheckedChanged);
				System.Windows.Forms.CheckBox checkBox = _characterShearCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged -= checkedChangedHandler;
				}
				_characterShearCheckBox = value;
				checkBox = _characterShearCheckBox;
				if (checkBox != null) {
					checkBox.CheckedChanged += checkedChangedHandler;
				}
			}
		}
		/// <summary>
		/// The confusion group box is only stored and, like the other group box, gets no event
		/// wiring.
		/// </summary>
		internal virtual System.Windows.Forms.GroupBox confusionGroupBox {
			get {
				return _confusionGroupBox;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_confusionGroupBox = value;
			}
		}
		/// <summary>
		/// This threshold label is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label confusionThresholdLabel {
			get {
				return _confusionThresholdLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_confusionThresholdLabel = value;
			}
		}
		/// <summary>
		/// The confusion threshold box gets the three handlers in the same order as the other
		/// numeric boxes, so editing it raises the same kinds of event.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown confusionThresholdNumericUpDown {
			get {
				return _confusionThresholdNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(confusionThresholdNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(confusionThresholdNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(confusionThresholdNumericUpDown_KeyPress);
				System.Windows.Forms.NumericUpDown control = _confusionThresholdNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_confusionThresholdNumericUpDown = value;
				control = _confusionThresholdNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// The confidence threshold box uses the same three-handler swap.
		/// </summary>
		internal virtual System.Windows.Forms.NumericUpDown confidenceThresholdNumericUpDown {
			get {
				return _confidenceThresholdNumericUpDown;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				System.EventHandler valueChangedHandler = new System.EventHandler(confidenceThresholdNumericUpDown_ValueChanged);
				System.EventHandler lostFocusHandler = new System.EventHandler(confidenceThresholdNumericUpDown_LostFocus);
				System.Windows.Forms.KeyPressEventHandler keyPressHandler = new System.Windows.Forms.KeyPressEventHandler(confidenceThresholdNumericUpDown_KeyPress);
				// The previous confidence box is read first; skipping this detach would let the
				// replaced box keep sending events to this editor.
				System.Windows.Forms.NumericUpDown control = _confidenceThresholdNumericUpDown;
				if (control != null) {
					control.ValueChanged -= valueChangedHandler;
					control.LostFocus -= lostFocusHandler;
					control.KeyPress -= keyPressHandler;
				}
				_confidenceThresholdNumericUpDown = value;
				control = _confidenceThresholdNumericUpDown;
				if (control != null) {
					control.ValueChanged += valueChangedHandler;
					control.LostFocus += lostFocusHandler;
					control.KeyPress += keyPressHandler;
				}
			}
		}
		/// <summary>
		/// This confidence threshold label is stored with no handlers.
		/// </summary>
		internal virtual System.Windows.Forms.Label confidenceThresholdLabel {
			get {
				return _confidenceThresholdLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_confidenceThresholdLabel = value;
			}
		}
		/// <summary>
		/// This property attaches nothing to the data grid. Assigning it only replaces the stored
		/// reference and does not change the grid's data source or events.
		/// </summary>
		internal virtual System.Windows.Forms.DataGrid confusionDataGrid {
			get {
				return _confusionDataGrid;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_confusionDataGrid = value;
			}
		}
		/// <summary>
		/// The image labels from here to the end of this group are stored with no handlers, each
		/// under the same instance lock as every other setter.
		/// </summary>
		internal virtual System.Windows.Forms.Label imageScaleXLabel {
			get {
				return _imageScaleXLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_imageScaleXLabel = value;
			}
		}
		internal virtual System.Windows.Forms.Label imageScaleUniformLabel {
			get {
				return _imageScaleUniformLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_imageScaleUniformLabel = value;
			}
		}
		internal virtual System.Windows.Forms.Label imageAngleLabel {
			get {
				return _imageAngleLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_imageAngleLabel = value;
			}
		}
		internal virtual System.Windows.Forms.Label imageShearLabel {
			get {
				return _imageShearLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_imageShearLabel = value;
			}
		}
		/// <summary>
		/// This is the last of the image labels and, like the others, it is only stored.
		/// </summary>
		internal virtual System.Windows.Forms.Label imageScaleYLabel {
			get {
				return _imageScaleYLabel;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set {
				_imageScaleYLabel = value;
			}
		}
	}
}
