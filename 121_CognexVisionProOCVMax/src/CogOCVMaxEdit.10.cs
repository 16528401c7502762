/*
 * Exposes a set of this editor's Windows Forms controls through properties whose setters keep
 * event subscriptions in step with whichever control instance is currently stored. For the input
 * controls (the numeric spinners, the string text box, the font combo box and the check boxes), a
 * setter does three things in order: it detaches this editor's handlers from the control it held,
 * stores the new control, and attaches the same handlers to it. As a result, only the stored
 * control drives those handlers. Labels, group boxes, the results grid, the results text boxes and
 * the tool tip are stored with no wiring. Every setter here is marked Synchronized, so setters on
 * one editor instance run one at a time, while getters only return their backing field.
 */
namespace Cognex.VisionPro.OCVMax
{
    using Cognex.VisionPro;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class CogOCVMaxEdit : CogToolEditControlBase
    {
        /// <summary>
        /// Spinner for the nominal shear value. Reading it returns the backing field as is, which
        /// is null until a control has been assigned. Assigning it moves the ValueChanged,
        /// LostFocus and KeyPress handlers from the previously held spinner to the new one.
        /// </summary>
        internal virtual NumericUpDown imageShearNominalNumericUpDown
        {
            get
            {
                // The getter takes no lock, so a read racing a setter on another thread may return
                // either the old or the new control.
                return this._imageShearNominalNumericUpDown;
            }
            // Synchronized on an instance member locks the editor object itself for the whole
            // setter. Two setters on the same editor, this one or any other in the file, therefore
            // cannot interleave their detach, store and attach steps. Other code that locks this
            // editor also blocks them.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // New delegate objects are built on every call, yet the removals below still work.
                // Delegates compare equal when they wrap the same method on the same target, so -=
                // finds the subscription added by an earlier set even though it came from a
                // different delegate instance.
                EventHandler eventHandler = new EventHandler(this.imageShearNominalNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageShearNominalNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageShearNominalNumericUpDown_KeyPress);
                // This local shadows the property name, so inside the setter the bare name means
                // the local, not the property. At this point it holds the control that is about to
                // be replaced.
                NumericUpDown imageShearNominalNumericUpDown = this._imageShearNominalNumericUpDown;
                // The local is null on the first assignment, when nothing has been stored yet, and
                // also after an earlier assignment of null. In both cases there is nothing to
                // detach.
                if (imageShearNominalNumericUpDown != null)
                {
                    // Detaching before the swap stops the discarded spinner from raising events
                    // into this editor. Left subscribed, it would keep calling these handlers, and
                    // its event lists would keep a reference to the editor alive. Removing a
                    // handler that was never attached does nothing, so this step cannot fail on a
                    // fresh control.
                    imageShearNominalNumericUpDown.ValueChanged -= eventHandler;
                    imageShearNominalNumericUpDown.LostFocus -= eventHandler2;
                    imageShearNominalNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // Assigning null is accepted. The old control is detached, nothing new is
                // attached, and the getter then returns null.
                this._imageShearNominalNumericUpDown = value;
                // Reads the field back instead of using value. Under the lock both are the same
                // object, so the handlers land on exactly what the getter will return.
                imageShearNominalNumericUpDown = this._imageShearNominalNumericUpDown;
                // Example: assigning the spinner that is already stored first removes its three
                // handlers and then adds them back. That leaves one subscription per event rather
                // than two, so repeated assignment never doubles handler calls.
                if (imageShearNominalNumericUpDown != null)
                {
                    // From here on, a value change on the new spinner reaches
                    // imageShearNominalNumericUpDown_ValueChanged, and leaving the control or
                    // typing into it reaches the LostFocus and KeyPress handlers.
                    imageShearNominalNumericUpDown.ValueChanged += eventHandler;
                    imageShearNominalNumericUpDown.LostFocus += eventHandler2;
                    imageShearNominalNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the nominal Y scale, wired the same way as the shear spinner but to its own
        /// trio of handlers. Swapping this control never touches another spinner's subscriptions.
        /// </summary>
        internal virtual NumericUpDown imageScaleYNominalNumericUpDown
        {
            get
            {
                return this._imageScaleYNominalNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageScaleYNominalNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageScaleYNominalNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageScaleYNominalNumericUpDown_KeyPress);
                // Holds the outgoing Y-scale spinner, or null if none was stored.
                NumericUpDown imageScaleYNominalNumericUpDown = this._imageScaleYNominalNumericUpDown;
                if (imageScaleYNominalNumericUpDown != null)
                {
                    imageScaleYNominalNumericUpDown.ValueChanged -= eventHandler;
                    imageScaleYNominalNumericUpDown.LostFocus -= eventHandler2;
                    imageScaleYNominalNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // The field changes only after the old control has lost all three handlers, so at
                // no point are both the old and the new spinner subscribed.
                this._imageScaleYNominalNumericUpDown = value;
                imageScaleYNominalNumericUpDown = this._imageScaleYNominalNumericUpDown;
                if (imageScaleYNominalNumericUpDown != null)
                {
                    imageScaleYNominalNumericUpDown.ValueChanged += eventHandler;
                    imageScaleYNominalNumericUpDown.LostFocus += eventHandler2;
                    imageScaleYNominalNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the nominal X scale. It follows the same detach, store and reattach
        /// sequence, bound to the X-scale handlers.
        /// </summary>
        internal virtual NumericUpDown imageScaleXNominalNumericUpDown
        {
            get
            {
                return this._imageScaleXNominalNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageScaleXNominalNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageScaleXNominalNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageScaleXNominalNumericUpDown_KeyPress);
                NumericUpDown imageScaleXNominalNumericUpDown = this._imageScaleXNominalNumericUpDown;
                if (imageScaleXNominalNumericUpDown != null)
                {
                    // The three removals mirror the three additions below one for one. A handler
                    // added below without a matching removal here would pile up on a control that
                    // gets assigned twice.
                    imageScaleXNominalNumericUpDown.ValueChanged -= eventHandler;
                    imageScaleXNominalNumericUpDown.LostFocus -= eventHandler2;
                    imageScaleXNominalNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._imageScaleXNominalNumericUpDown = value;
                imageScaleXNominalNumericUpDown = this._imageScaleXNominalNumericUpDown;
                if (imageScaleXNominalNumericUpDown != null)
                {
                    imageScaleXNominalNumericUpDown.ValueChanged += eventHandler;
                    imageScaleXNominalNumericUpDown.LostFocus += eventHandler2;
                    imageScaleXNominalNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the nominal uniform scale, with its own ValueChanged, LostFocus and KeyPress
        /// handlers moved across on each assignment.
        /// </summary>
        internal virtual NumericUpDown imageScaleUniformNominalNumericUpDown
        {
            get
            {
                return this._imageScaleUniformNominalNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageScaleUniformNominalNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageScaleUniformNominalNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageScaleUniformNominalNumericUpDown_KeyPress);
                NumericUpDown imageScaleUniformNominalNumericUpDown = this._imageScaleUniformNominalNumericUpDown;
                // Skipped when nothing was stored before, so the first assignment only attaches.
                if (imageScaleUniformNominalNumericUpDown != null)
                {
                    imageScaleUniformNominalNumericUpDown.ValueChanged -= eventHandler;
                    imageScaleUniformNominalNumericUpDown.LostFocus -= eventHandler2;
                    imageScaleUniformNominalNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._imageScaleUniformNominalNumericUpDown = value;
                imageScaleUniformNominalNumericUpDown = this._imageScaleUniformNominalNumericUpDown;
                if (imageScaleUniformNominalNumericUpDown != null)
                {
                    imageScaleUniformNominalNumericUpDown.ValueChanged += eventHandler;
                    imageScaleUniformNominalNumericUpDown.LostFocus += eventHandler2;
                    imageScaleUniformNominalNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the nominal angle. Assignment transfers its three handlers from the old
        /// control to the new one.
        /// </summary>
        internal virtual NumericUpDown imageAngleNominalNumericUpDown
        {
            get
            {
                return this._imageAngleNominalNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageAngleNominalNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageAngleNominalNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageAngleNominalNumericUpDown_KeyPress);
                NumericUpDown imageAngleNominalNumericUpDown = this._imageAngleNominalNumericUpDown;
                if (imageAngleNominalNumericUpDown != null)
                {
                    imageAngleNominalNumericUpDown.ValueChanged -= eventHandler;
                    imageAngleNominalNumericUpDown.LostFocus -= eventHandler2;
                    imageAngleNominalNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // Once stored, the getter returns this control, and the handlers attached next
                // belong to it alone.
                this._imageAngleNominalNumericUpDown = value;
                imageAngleNominalNumericUpDown = this._imageAngleNominalNumericUpDown;
                if (imageAngleNominalNumericUpDown != null)
                {
                    imageAngleNominalNumericUpDown.ValueChanged += eventHandler;
                    imageAngleNominalNumericUpDown.LostFocus += eventHandler2;
                    imageAngleNominalNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label beside the Y shift spinner. Labels are stored without any event wiring, so the
        /// setter only replaces the field and the old label is dropped from this reference.
        /// </summary>
        internal virtual Label imageShiftYLabel
        {
            get
            {
                return this._imageShiftYLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // No detach step is needed because no handler was ever attached to a label through
                // this property.
                this._imageShiftYLabel = value;
            }
        }

        /// <summary>
        /// Spinner for the Y shift. It uses the same three-event pattern as the nominal spinners,
        /// bound to the imageShiftY handlers.
        /// </summary>
        internal virtual NumericUpDown imageShiftYNumericUpDown
        {
            get
            {
                return this._imageShiftYNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageShiftYNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageShiftYNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageShiftYNumericUpDown_KeyPress);
                NumericUpDown imageShiftYNumericUpDown = this._imageShiftYNumericUpDown;
                if (imageShiftYNumericUpDown != null)
                {
                    // Unhooking the previous Y shift spinner keeps a replaced control from still
                    // feeding values into this editor.
                    imageShiftYNumericUpDown.ValueChanged -= eventHandler;
                    imageShiftYNumericUpDown.LostFocus -= eventHandler2;
                    imageShiftYNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._imageShiftYNumericUpDown = value;
                imageShiftYNumericUpDown = this._imageShiftYNumericUpDown;
                if (imageShiftYNumericUpDown != null)
                {
                    imageShiftYNumericUpDown.ValueChanged += eventHandler;
                    imageShiftYNumericUpDown.LostFocus += eventHandler2;
                    imageShiftYNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label for the X shift spinner, stored with no wiring.
        /// </summary>
        internal virtual Label imageShiftXLabel
        {
            get
            {
                return this._imageShiftXLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._imageShiftXLabel = value;
            }
        }

        /// <summary>
        /// Spinner for the X shift, with ValueChanged, LostFocus and KeyPress moved to the new
        /// control on assignment.
        /// </summary>
        internal virtual NumericUpDown imageShiftXNumericUpDown
        {
            get
            {
                return this._imageShiftXNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageShiftXNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageShiftXNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageShiftXNumericUpDown_KeyPress);
                NumericUpDown imageShiftXNumericUpDown = this._imageShiftXNumericUpDown;
                if (imageShiftXNumericUpDown != null)
                {
                    imageShiftXNumericUpDown.ValueChanged -= eventHandler;
                    imageShiftXNumericUpDown.LostFocus -= eventHandler2;
                    imageShiftXNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // A null value leaves the property empty and the handlers attached nowhere.
                this._imageShiftXNumericUpDown = value;
                imageShiftXNumericUpDown = this._imageShiftXNumericUpDown;
                if (imageShiftXNumericUpDown != null)
                {
                    imageShiftXNumericUpDown.ValueChanged += eventHandler;
                    imageShiftXNumericUpDown.LostFocus += eventHandler2;
                    imageShiftXNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the accept threshold. Its three handlers are transferred on each assignment
        /// in the same order as the other spinners: detach, store, attach.
        /// </summary>
        internal virtual NumericUpDown imageAcceptThresholdNumericUpDown
        {
            get
            {
                return this._imageAcceptThresholdNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.imageAcceptThresholdNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.imageAcceptThresholdNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.imageAcceptThresholdNumericUpDown_KeyPress);
                // The outgoing accept-threshold spinner, or null on first use.
                NumericUpDown imageAcceptThresholdNumericUpDown = this._imageAcceptThresholdNumericUpDown;
                if (imageAcceptThresholdNumericUpDown != null)
                {
                    imageAcceptThresholdNumericUpDown.ValueChanged -= eventHandler;
                    imageAcceptThresholdNumericUpDown.LostFocus -= eventHandler2;
                    imageAcceptThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._imageAcceptThresholdNumericUpDown = value;
                imageAcceptThresholdNumericUpDown = this._imageAcceptThresholdNumericUpDown;
                if (imageAcceptThresholdNumericUpDown != null)
                {
                    imageAcceptThresholdNumericUpDown.ValueChanged += eventHandler;
                    imageAcceptThresholdNumericUpDown.LostFocus += eventHandler2;
                    imageAcceptThresholdNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label for the accept threshold, plain storage.
        /// </summary>
        internal virtual Label imageAcceptThresholdLabel
        {
            get
            {
                return this._imageAcceptThresholdLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._imageAcceptThresholdLabel = value;
            }
        }

        /// <summary>
        /// Group box containing the string and position inputs. It is stored only, and the setter
        /// does not move or reparent any child controls.
        /// </summary>
        internal virtual GroupBox stringAndPositionGroupBox
        {
            get
            {
                return this._stringAndPositionGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._stringAndPositionGroupBox = value;
            }
        }

        /// <summary>
        /// Text box for the string. Only LostFocus and KeyPress are wired, not a text-change event,
        /// so typing alone does not reach the handlers for each character change. They run when a
        /// key is pressed or focus leaves the box.
        /// </summary>
        internal virtual TextBox stringTextBox
        {
            get
            {
                return this._stringTextBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // Two delegates here instead of the three used by the spinners, matching the two
                // events subscribed below.
                EventHandler eventHandler = new EventHandler(this.stringTextBox_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.stringTextBox_KeyPress);
                TextBox stringTextBox = this._stringTextBox;
                // Null on first assignment, in which case there is nothing to detach.
                if (stringTextBox != null)
                {
                    stringTextBox.LostFocus -= eventHandler;
                    stringTextBox.KeyPress -= keyPressEventHandler;
                }
                // Replacing the text box moves both handlers, so a discarded box no longer reports
                // focus loss or key presses to this editor.
                this._stringTextBox = value;
                stringTextBox = this._stringTextBox;
                if (stringTextBox != null)
                {
                    stringTextBox.LostFocus += eventHandler;
                    stringTextBox.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the timeout value, wired like the other spinners. Its companion check box
        /// further down has its own CheckedChanged handler.
        /// </summary>
        internal virtual NumericUpDown timeoutNumericUpDown
        {
            get
            {
                return this._timeoutNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.timeoutNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.timeoutNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.timeoutNumericUpDown_KeyPress);
                NumericUpDown timeoutNumericUpDown = this._timeoutNumericUpDown;
                if (timeoutNumericUpDown != null)
                {
                    // The removals use the same delegate objects as the additions below, so the
                    // two halves cannot refer to different methods.
                    timeoutNumericUpDown.ValueChanged -= eventHandler;
                    timeoutNumericUpDown.LostFocus -= eventHandler2;
                    timeoutNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._timeoutNumericUpDown = value;
                timeoutNumericUpDown = this._timeoutNumericUpDown;
                if (timeoutNumericUpDown != null)
                {
                    timeoutNumericUpDown.ValueChanged += eventHandler;
                    timeoutNumericUpDown.LostFocus += eventHandler2;
                    timeoutNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label for the contrast threshold, stored with no wiring.
        /// </summary>
        internal virtual Label contrastThresholdLabel
        {
            get
            {
                return this._contrastThresholdLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._contrastThresholdLabel = value;
            }
        }

        /// <summary>
        /// Spinner for the start-pose search contrast threshold. Its handler methods drop the
        /// NumericUpDown suffix that the property name carries. The delegates are built from those
        /// methods once and reused for both removal and addition, so the pair stays matched.
        /// </summary>
        internal virtual NumericUpDown startPoseSearchContrastThresholdNumericUpDown
        {
            get
            {
                return this._startPoseSearchContrastThresholdNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.startPoseSearchContrastThreshold_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.startPoseSearchContrastThreshold_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.startPoseSearchContrastThreshold_KeyPress);
                NumericUpDown startPoseSearchContrastThresholdNumericUpDown = this._startPoseSearchContrastThresholdNumericUpDown;
                if (startPoseSearchContrastThresholdNumericUpDown != null)
                {
                    startPoseSearchContrastThresholdNumericUpDown.ValueChanged -= eventHandler;
                    startPoseSearchContrastThresholdNumericUpDown.LostFocus -= eventHandler2;
                    startPoseSearchContrastThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // The field is swapped only after the old control has lost all three
                // subscriptions.
                this._startPoseSearchContrastThresholdNumericUpDown = value;
                startPoseSearchContrastThresholdNumericUpDown = this._startPoseSearchContrastThresholdNumericUpDown;
                if (startPoseSearchContrastThresholdNumericUpDown != null)
                {
                    startPoseSearchContrastThresholdNumericUpDown.ValueChanged += eventHandler;
                    startPoseSearchContrastThresholdNumericUpDown.LostFocus += eventHandler2;
                    startPoseSearchContrastThresholdNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label for the early accept threshold, plain storage.
        /// </summary>
        internal virtual Label earlyAcceptThresholdLabel
        {
            get
            {
                return this._earlyAcceptThresholdLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._earlyAcceptThresholdLabel = value;
            }
        }

        /// <summary>
        /// Label for the early fail threshold, plain storage.
        /// </summary>
        internal virtual Label earlyFailThresholdLabel
        {
            get
            {
                return this._earlyFailThresholdLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._earlyFailThresholdLabel = value;
            }
        }

        /// <summary>
        /// Left-hand group box of the advanced settings. It is stored only and raises nothing
        /// handled here.
        /// </summary>
        internal virtual GroupBox advancedLeftGroupBox
        {
            get
            {
                return this._advancedLeftGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._advancedLeftGroupBox = value;
            }
        }

        /// <summary>
        /// Right-hand group box of the advanced settings, stored only.
        /// </summary>
        internal virtual GroupBox advancedRightGroupBox
        {
            get
            {
                return this._advancedRightGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._advancedRightGroupBox = value;
            }
        }

        /// <summary>
        /// Group box holding the overall result fields, stored only.
        /// </summary>
        internal virtual GroupBox overallResultsGroupBox
        {
            get
            {
                return this._overallResultsGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._overallResultsGroupBox = value;
            }
        }

        /// <summary>
        /// Group box around the character results grid, stored only.
        /// </summary>
        internal virtual GroupBox characterResultsGroupBox
        {
            get
            {
                return this._characterResultsGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._characterResultsGroupBox = value;
            }
        }

        /// <summary>
        /// Grid for per-character results. No events are wired through this property, so assigning
        /// a new grid attaches no handler.
        /// </summary>
        internal virtual DataGrid characterResultsDataGrid
        {
            get
            {
                return this._characterResultsDataGrid;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._characterResultsDataGrid = value;
            }
        }

        /// <summary>
        /// Label for the results status field, plain storage.
        /// </summary>
        internal virtual Label resultsStatusLabel
        {
            get
            {
                return this._resultsStatusLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsStatusLabel = value;
            }
        }

        /// <summary>
        /// Text box for the results status. Unlike the string text box, it gets no handlers, so
        /// edits or focus changes in it reach nothing through this property.
        /// </summary>
        internal virtual TextBox resultsStatusTextBox
        {
            get
            {
                return this._resultsStatusTextBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsStatusTextBox = value;
            }
        }

        /// <summary>
        /// Text box for the results score, stored without event wiring.
        /// </summary>
        internal virtual TextBox resultsScoreTextBox
        {
            get
            {
                return this._resultsScoreTextBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsScoreTextBox = value;
            }
        }

        /// <summary>
        /// Label for the results score, plain storage.
        /// </summary>
        internal virtual Label resultsScoreLabel
        {
            get
            {
                return this._resultsScoreLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsScoreLabel = value;
            }
        }

        /// <summary>
        /// Text box for the results diagnostics, stored without event wiring.
        /// </summary>
        internal virtual TextBox resultsDiagnosticsTextBox
        {
            get
            {
                return this._resultsDiagnosticsTextBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsDiagnosticsTextBox = value;
            }
        }

        /// <summary>
        /// Label for the diagnostics field, plain storage.
        /// </summary>
        internal virtual Label resultsDiagnosticsLabel
        {
            get
            {
                return this._resultsDiagnosticsLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._resultsDiagnosticsLabel = value;
            }
        }

        /// <summary>
        /// Tool tip component for the overall diagnostics. It is stored only; the setter does not
        /// register any tips on controls.
        /// </summary>
        internal virtual ToolTip overallDiagnosticsToolTip
        {
            get
            {
                return this._overallDiagnosticsToolTip;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._overallDiagnosticsToolTip = value;
            }
        }

        /// <summary>
        /// Combo box for choosing a font. Only SelectedIndexChanged is handled, so picking the
        /// entry that is already selected does not run the handler, because the index does not
        /// change.
        /// </summary>
        internal virtual ComboBox selectedFontComboBox
        {
            get
            {
                return this._selectedFontComboBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A single delegate, used for both unsubscribing the old combo box and subscribing
                // the new one.
                EventHandler eventHandler = new EventHandler(this.selectedFontComboBox_SelectedIndexChanged);
                ComboBox selectedFontComboBox = this._selectedFontComboBox;
                if (selectedFontComboBox != null)
                {
                    selectedFontComboBox.SelectedIndexChanged -= eventHandler;
                }
                // After this point the getter returns the new combo box, which receives the
                // handler on the next line.
                this._selectedFontComboBox = value;
                selectedFontComboBox = this._selectedFontComboBox;
                if (selectedFontComboBox != null)
                {
                    selectedFontComboBox.SelectedIndexChanged += eventHandler;
                }
            }
        }

        /// <summary>
        /// Check box for tuning the font after training. CheckedChanged fires whenever Checked
        /// changes, whether from a click or from code setting the property, so code that sets
        /// Checked also runs the handler.
        /// </summary>
        internal virtual CheckBox fontTuneAfterTrainCheckbox
        {
            get
            {
                return this._fontTuneAfterTrainCheckbox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The handler moves with the control: it is removed from the previous check box
                // and added to the new one.
                EventHandler eventHandler = new EventHandler(this.fontTuneAfterTrainCheckbox_CheckedChanged);
                CheckBox fontTuneAfterTrainCheckbox = this._fontTuneAfterTrainCheckbox;
                if (fontTuneAfterTrainCheckbox != null)
                {
                    fontTuneAfterTrainCheckbox.CheckedChanged -= eventHandler;
                }
                this._fontTuneAfterTrainCheckbox = value;
                fontTuneAfterTrainCheckbox = this._fontTuneAfterTrainCheckbox;
                if (fontTuneAfterTrainCheckbox != null)
                {
                    fontTuneAfterTrainCheckbox.CheckedChanged += eventHandler;
                }
            }
        }

        /// <summary>
        /// Check box for tuning the text after training, wired the same way as the font tuning
        /// check box to its own CheckedChanged handler.
        /// </summary>
        internal virtual CheckBox textTuneAfterTrainCheckbox
        {
            get
            {
                return this._textTuneAfterTrainCheckbox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.textTuneAfterTrainCheckbox_CheckedChanged);
                CheckBox textTuneAfterTrainCheckbox = this._textTuneAfterTrainCheckbox;
                if (textTuneAfterTrainCheckbox != null)
                {
                    // Removal is a no-op if this handler was never added to the old box.
                    textTuneAfterTrainCheckbox.CheckedChanged -= eventHandler;
                }
                this._textTuneAfterTrainCheckbox = value;
                textTuneAfterTrainCheckbox = this._textTuneAfterTrainCheckbox;
                if (textTuneAfterTrainCheckbox != null)
                {
                    textTuneAfterTrainCheckbox.CheckedChanged += eventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the per-character accept threshold. Its three handlers are moved to the new
        /// control on each assignment.
        /// </summary>
        internal virtual NumericUpDown characterAcceptThresholdNumericUpDown
        {
            get
            {
                return this._characterAcceptThresholdNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.characterAcceptThresholdNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.characterAcceptThresholdNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.characterAcceptThresholdNumericUpDown_KeyPress);
                // Null the first time, so only the attach block runs.
                NumericUpDown characterAcceptThresholdNumericUpDown = this._characterAcceptThresholdNumericUpDown;
                if (characterAcceptThresholdNumericUpDown != null)
                {
                    characterAcceptThresholdNumericUpDown.ValueChanged -= eventHandler;
                    characterAcceptThresholdNumericUpDown.LostFocus -= eventHandler2;
                    characterAcceptThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._characterAcceptThresholdNumericUpDown = value;
                characterAcceptThresholdNumericUpDown = this._characterAcceptThresholdNumericUpDown;
                if (characterAcceptThresholdNumericUpDown != null)
                {
                    characterAcceptThresholdNumericUpDown.ValueChanged += eventHandler;
                    characterAcceptThresholdNumericUpDown.LostFocus += eventHandler2;
                    characterAcceptThresholdNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Group box for the rendering parameters, stored only.
        /// </summary>
        internal virtual GroupBox renderingParametersGroupBox
        {
            get
            {
                return this._renderingParametersGroupBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._renderingParametersGroupBox = value;
            }
        }

        /// <summary>
        /// Spinner for the early accept threshold, wired with ValueChanged, LostFocus and KeyPress
        /// like the other spinners.
        /// </summary>
        internal virtual NumericUpDown earlyAcceptThresholdNumericUpDown
        {
            get
            {
                return this._earlyAcceptThresholdNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.earlyAcceptThresholdNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.earlyAcceptThresholdNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.earlyAcceptThresholdNumericUpDown_KeyPress);
                NumericUpDown earlyAcceptThresholdNumericUpDown = this._earlyAcceptThresholdNumericUpDown;
                if (earlyAcceptThresholdNumericUpDown != null)
                {
                    earlyAcceptThresholdNumericUpDown.ValueChanged -= eventHandler;
                    earlyAcceptThresholdNumericUpDown.LostFocus -= eventHandler2;
                    earlyAcceptThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // The old control has been fully detached before this store, so only one
                // early-accept spinner is ever subscribed at a time.
                this._earlyAcceptThresholdNumericUpDown = value;
                earlyAcceptThresholdNumericUpDown = this._earlyAcceptThresholdNumericUpDown;
                if (earlyAcceptThresholdNumericUpDown != null)
                {
                    earlyAcceptThresholdNumericUpDown.ValueChanged += eventHandler;
                    earlyAcceptThresholdNumericUpDown.LostFocus += eventHandler2;
                    earlyAcceptThresholdNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the early fail threshold. Its handlers are the earlyFailNumericUpDown
        /// methods, without the word Threshold that the property name has. These are the methods
        /// that receive its events.
        /// </summary>
        internal virtual NumericUpDown earlyFailThresholdNumericUpDown
        {
            get
            {
                return this._earlyFailThresholdNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.earlyFailNumericUpDown_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.earlyFailNumericUpDown_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.earlyFailNumericUpDown_KeyPress);
                // The outgoing early-fail spinner, or null if none was stored.
                NumericUpDown earlyFailThresholdNumericUpDown = this._earlyFailThresholdNumericUpDown;
                if (earlyFailThresholdNumericUpDown != null)
                {
                    earlyFailThresholdNumericUpDown.ValueChanged -= eventHandler;
                    earlyFailThresholdNumericUpDown.LostFocus -= eventHandler2;
                    earlyFailThresholdNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                this._earlyFailThresholdNumericUpDown = value;
                earlyFailThresholdNumericUpDown = this._earlyFailThresholdNumericUpDown;
                if (earlyFailThresholdNumericUpDown != null)
                {
                    earlyFailThresholdNumericUpDown.ValueChanged += eventHandler;
                    earlyFailThresholdNumericUpDown.LostFocus += eventHandler2;
                    earlyFailThresholdNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Spinner for the start-pose search XY overlap. It is bound to handler methods without the
        /// NumericUpDown suffix and moved across on assignment like the others.
        /// </summary>
        internal virtual NumericUpDown startPoseSearchXYOverlapNumericUpDown
        {
            get
            {
                return this._startPoseSearchXYOverlapNumericUpDown;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = new EventHandler(this.startPoseSearchXYOverlap_ValueChanged);
                EventHandler eventHandler2 = new EventHandler(this.startPoseSearchXYOverlap_LostFocus);
                KeyPressEventHandler keyPressEventHandler = new KeyPressEventHandler(this.startPoseSearchXYOverlap_KeyPress);
                NumericUpDown startPoseSearchXYOverlapNumericUpDown = this._startPoseSearchXYOverlapNumericUpDown;
                if (startPoseSearchXYOverlapNumericUpDown != null)
                {
                    startPoseSearchXYOverlapNumericUpDown.ValueChanged -= eventHandler;
                    startPoseSearchXYOverlapNumericUpDown.LostFocus -= eventHandler2;
                    startPoseSearchXYOverlapNumericUpDown.KeyPress -= keyPressEventHandler;
                }
                // Assigning the spinner that is already stored leaves it with exactly one
                // subscription per event, because the removals above ran first.
                this._startPoseSearchXYOverlapNumericUpDown = value;
                startPoseSearchXYOverlapNumericUpDown = this._startPoseSearchXYOverlapNumericUpDown;
                if (startPoseSearchXYOverlapNumericUpDown != null)
                {
                    startPoseSearchXYOverlapNumericUpDown.ValueChanged += eventHandler;
                    startPoseSearchXYOverlapNumericUpDown.LostFocus += eventHandler2;
                    startPoseSearchXYOverlapNumericUpDown.KeyPress += keyPressEventHandler;
                }
            }
        }

        /// <summary>
        /// Label for the XY overlap spinner, plain storage.
        /// </summary>
        internal virtual Label xyOverlapLabel
        {
            get
            {
                return this._xyOverlapLabel;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._xyOverlapLabel = value;
            }
        }

        /// <summary>
        /// Check box that enables the timeout. Only CheckedChanged is wired, so this handler runs
        /// on each change of the checked state, including changes made from code.
        /// </summary>
        internal virtual CheckBox timeoutEnabledCheckBox
        {
            get
            {
                return this._timeoutEnabledCheckBox;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // The delegate is created fresh for this call but still matches an earlier
                // subscription to the same handler, which is what lets the removal below find it.
                EventHandler eventHandler = new EventHandler(this.timeoutEnabledCheckBox_CheckedChanged);
                CheckBox timeoutEnabledCheckBox = this._timeoutEnabledCheckBox;
                if (timeoutEnabledCheckBox != null)
                {
                    timeoutEnabledCheckBox.CheckedChanged -= eventHandler;
                }
                // Once stored, this check box is the only one whose CheckedChanged reaches
                // timeoutEnabledCheckBox_CheckedChanged through this property.
                this._timeoutEnabledCheckBox = value;
                timeoutEnabledCheckBox = this._timeoutEnabledCheckBox;
                if (timeoutEnabledCheckBox != null)
                {
                    timeoutEnabledCheckBox.CheckedChanged += eventHandler;
                }
            }
        }
    }
}
