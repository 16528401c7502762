/*
 * Displays a ControlRegion as a resizable block with a status light. When the subject changes, it
 * copies the region's width and height onto the element, and size changes made through BlockWidth
 * and BlockHeight are written back to the region. It follows the region's Handle to show its short
 * name and to set the automation id. Selection changes the border thickness and, when an adorner
 * is present, selects or clears it; when that adorner finishes a resize, the parent Sequence
 * updates its block order. The Handle and Adorner setters move event subscriptions from the old
 * object to the new one.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE.Internal.Editors.Adorners;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Regions;
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Controls
{
    /// <summary>
    /// Interaction logic for ControlBlockElement.
    /// </summary>
    internal partial class ControlBlockElement
	{
        #region Data

        private Handle _handle;
        private ControlRegion _controlRegion;
        private EightPointAdorner eightPointAdorner;

        #endregion

        #region Properties

        /* Public instance properties */

        /// <summary>
        /// Gets or sets width.
        /// </summary>
        public double BlockWidth
        {
            get => Width;
            set
            {
                // Zero or negative values are ignored, so the element and the region keep their
                // previous size. A positive value is written to both, keeping them in step.
                if (value > 0.0d)
                {
                    Width = value;
                    _controlRegion.Width = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets height.
        /// </summary>
        public double BlockHeight
        {
            get { return Height; }
            set
            {
                if (value > 0.0d)
                {
                    Height = value;
                    _controlRegion.Height = value;
                }
            }
        }

        #endregion

        #region Methods - Block

        /// <summary>
        /// A null status hides the light and leaves its colour, elapsed time and tooltip as they
        /// were.
        /// </summary>
        public override void ShowStatus(BlockStatus status)
        {
            // The light is shown only when a status exists; the text and colour below change only
            // in that case.
            ellipseStatus.Visibility = status != null ? Visibility.Visible : Visibility.Hidden;

            if (status != null)
            {
                txtElapsedTime.Text = String.Format(Sequences.Resources.Strings.TotalProcessingTime, status.ProcessingTime);

                // Any result other than Success turns the light red, not just an explicit failure.
                if (status.Result != BlockResultStatus.Success)
                {
                    ellipseStatus.Fill = new SolidColorBrush(Colors.Red);
                    // The tooltip is set on failure and cleared on a later success.
                    ToolTip = status.ErrorMessage;
                }
                else
                {
                    ellipseStatus.Fill = new SolidColorBrush(Colors.Green);
                    ToolTip = null;
                }
            }
        }

        /// <summary>
        /// The status argument is not read. The light always turns gray, the elapsed text is
        /// emptied, and the tooltip keeps its last value.
        /// </summary>
        public override void ShowStatusDisabled(BlockStatus status)
        {
            ellipseStatus.Visibility = Visibility.Visible;

            txtElapsedTime.Text = "";

            ellipseStatus.Fill = new SolidColorBrush(Colors.Gray);
        }

        protected override bool GetShowChildrenLocally()
        {
            return true;
        }

        #endregion

        #region Methods - EditableElement

        protected override void OnSelectedChanged()
        {
            // Without an adorner, selection changes affect neither the border thickness nor the
            // adorner.
            if (Adorner != null)
            {
                if (IsSelected)
				{
					overallBorder.BorderThickness = new Thickness(2d);
					Adorner.SelectElement(this);
				}
				else
				{
					overallBorder.BorderThickness = new Thickness(1d);
					Adorner.Clear();
				}
			}
		}

		#endregion

		#region Methods - Partial Implementation

		protected override void OnSubjectChanged()
		{
			base.OnSubjectChanged();

			if (Subject != null)
			{
				// The cast throws InvalidCastException if the subject is not a ControlRegion.
				_controlRegion = (ControlRegion)Subject;

				Width = _controlRegion.Width;
				this.Height = _controlRegion.Height;
				Handle = _controlRegion.Handle;
			}
			else
			{
				_controlRegion = null;
				Handle = null;
			}

			// This also runs when the subject is cleared; Handle is then null, so the type text
			// and automation id keep their old values.
			SetAutomationId();
		}

		#endregion

		#region Methods - Support

		private Handle Handle
        {
			get => _handle;
            set
			{
				// Assigning the same handle does nothing, so HandleNameChanged is never attached
				// twice to one handle.
				if (_handle != value)
				{
					if (_handle != null)
					{
						_handle.NameChanged -= HandleNameChanged;
					}

					_handle = value;

					if (_handle != null)
					{
						_handle.NameChanged += HandleNameChanged;
					}
				}
			}
        }

        private EightPointAdorner Adorner
        {
            get { return eightPointAdorner; }
            set
            {
                // Same pattern as Handle: unhook ResizeComplete from the old adorner before
                // hooking the new one, so a replaced adorner no longer triggers reordering.
                if (eightPointAdorner != value)
                {
                    if (eightPointAdorner != null)
                    {
                        eightPointAdorner.ResizeComplete -= new EventHandler(ResizeComplete);
                    }

                    eightPointAdorner = value;

                    if (eightPointAdorner != null)
                    {
                        eightPointAdorner.ResizeComplete += new EventHandler(ResizeComplete);
                    }
                }
            }
        }

        /// <summary>
        /// After a resize the block's position may have changed, so the parent sequence recomputes
        /// order. This assumes the subject is an IBlock whose Parent is a Sequence; otherwise the
        /// cast throws.
        /// </summary>
        private void ResizeComplete(object sender, EventArgs e)
        {
            ((Sequence)((IBlock)this.Subject).Parent).UpdateOrder();
        }

        /// <summary>
        /// Set the automation id for the block to allow block creation to be tracked by automation tests. 
        /// </summary>
        private void SetAutomationId()
        {
            if (Handle != null)
            {
                txtType.Text = Handle.ShortName;

                AutomationProperties.SetAutomationId(this, _handle.ShortName);
            }
		}

		/// <summary>
		/// Fires on a handle rename and repeats what SetAutomationId does, so the label and
		/// automation id follow the new short name.
		/// </summary>
		private void HandleNameChanged(object sender, NameChangedEventArgs e)
		{
			txtType.Text = Handle.ShortName;

			AutomationProperties.SetAutomationId(this, this._handle.ShortName);
		}

		#endregion
	}
}
