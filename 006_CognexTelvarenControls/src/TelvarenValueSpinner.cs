using System;
using System.Collections.Generic;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Base class.
    /// </summary>
    public class TelvarenValueSpinner : TelvarenControlPresenter
    {
        protected override object Value
        {
            get
            {
                return this._ctrl.Text;
            }
        }

        protected TelvarenButton _btnDown;
        protected TelvarenButton _btnUp;
        protected List<String> _choices;

        /// <summary>
        /// Initializes a new instance of the <see cref="TelvarenValueSpinner"/> class.
        /// </summary>
        /// <param name="lbl">Control to control.</param>
        /// <param name="downBtn">Button for decreasing.</param>
        /// <param name="upBtn">Button for increasing.</param>
        /// <param name="startValue">Default value.</param>
        /// <param name="choices">List of choices.</param>
        /// <param name="cmd">Command to execute.</param>
        public TelvarenValueSpinner(TelvarenControl lbl, TelvarenButton downBtn, TelvarenButton upBtn, String startValue, List<String> choices,
                               ITelvarenCommand cmd)
            : base(lbl, cmd)
        {
            // An empty list is refused because the index arithmetic below would read choices[0] or
            // choices[-1] and fail. A null list fails here with a NullReferenceException before
            // this check can report it.
            if (choices.Count == 0)
            {
                throw new ArgumentOutOfRangeException("choice array is required to have at least one value");
            }
            if ((downBtn == null) || (upBtn == null) || (startValue == null))
            {
                throw new NullReferenceException();
            }

            this._btnDown = downBtn;
            this._btnUp = upBtn;
            // The start value is written to the control as given and need not be in the list;
            // CurrentIndex then treats it as index 0 until a button is pressed.
            this._ctrl.Text = startValue;
            this._choices = choices;

            this._btnDown.Click += OnDownClick;
            this._btnUp.Click += OnUpClick;

            this.DoLimits();
        }

        /// <summary>
        /// Moves to the previous value in the list.
        /// </summary>
        protected virtual void PreviousValue()
        {
            // The index is clamped so that pressing down at the first choice stays at index 0
            // instead of going negative.
            this._ctrl.Text = _choices[Math.Max(0, this.CurrentIndex - 1)];
            this.Execute();
            this.DoLimits();
        }

        /// <summary>
        /// Moves to the next value in the list.
        /// </summary>
        protected virtual void NextValue()
        {
            // The index is clamped at Count - 1, so pressing up at the last choice keeps the last
            // value.
            this._ctrl.Text = _choices[Math.Min(this._choices.Count - 1, this.CurrentIndex + 1)];
            // The command runs after the text changes, so it sees the new choice through Value.
            this.Execute();
            this.DoLimits();
        }

        protected int CurrentIndex
        {
            get
            {
                // IndexOf returns -1 for text that is not in the list; Max maps that to 0, so
                // unknown text behaves like the first choice.
                return Math.Max(0, this._choices.IndexOf(this._ctrl.Text));
            }
        }

        #region ITelvarenCommand support

        /// <summary>
        /// <see cref="TelvarenControlPresenter.CanExecuteChanged"/>
        /// </summary>
        protected override void CanExecuteChanged()
        {
            base.CanExecuteChanged();
            // Both arrows follow the control's enabled state; DoLimits below then switches off
            // whichever arrow is at an end.
            this._btnDown.Enabled = this._btnUp.Enabled = this._ctrl.Enabled;
            if (this.HiddenWhenDisabled)
            {
                this._btnDown.Visible = this._btnUp.Visible = this._ctrl.Enabled;
            }
            // This runs last so the limits win over the blanket enable above. When the control is
            // disabled, both arrows stay disabled.
            this.DoLimits();
        }

        /// <summary>
        /// Updates the state of the control based on the current value.
        /// </summary>
        private void DoLimits()
        {
            int index = this.CurrentIndex;

            if (!this._ctrl.Enabled)
            {
                this._btnDown.Enabled = this._btnUp.Enabled = false;
                return;
            }

            // With a single choice the index is 0 and also Count - 1; this branch is tested first,
            // so up stays enabled and pressing it just returns the same value.
            if (index == 0)
            {
                // at the first, so disable the down button
                this._btnDown.Enabled = false;
                this._btnUp.Enabled = true;
            }
            else if (index == this._choices.Count - 1)
            {
                // at the last choice, so disable the up button
                this._btnDown.Enabled = true;
                this._btnUp.Enabled = false;
            }
            else
            {
                // somewhere in the middle of the list, so enable both buttons
                this._btnDown.Enabled = true;
                this._btnUp.Enabled = true;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Called when the increase button is clicked.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnUpClick(object sender, EventArgs e)
        {
            this.NextValue();
        }

        /// <summary>
        /// Called when the decrease button is clicked.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void OnDownClick(object sender, EventArgs e)
        {
            this.PreviousValue();
        }
        #endregion

    }
}
