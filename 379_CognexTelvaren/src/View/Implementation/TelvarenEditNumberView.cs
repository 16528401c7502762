/*
 * Edits a bound number through the edit service when the view is clicked. A click on an enabled,
 * bound view runs PerformClickAction directly, or only after approval from the logon service when
 * the view is secured. PerformClickAction edits a temporary copy of the source number. The
 * completion callback writes the copy's value back on Ok or Accept and raises ValueEdited. After
 * Accept the view stays selected and highlighted with its edit service open; any other result
 * deselects it and closes the service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Properties;
using Cognex.Telvaren.UserInterface;
using PropertyDescriptorCollection = System.ComponentModel.PropertyDescriptorCollection;

namespace Cognex.Telvaren.View.Implementation
{
    /// ********************************************************************************************
    /// <summary>
    /// Represents a graphical editable text view.
    /// </summary>
    /// ********************************************************************************************
    public class TelvarenEditNumberView : TelvarenEditableTextView
    {
        /// ****************************************************************************************
        /// <summary>
        /// Constructs an object for the specified name.
        /// </summary>
        /// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
        /// name.</param>
        /// ****************************************************************************************
        public TelvarenEditNumberView(ITelvarenNamedItem name)
            : base(name)
        {
            // Number-edit icon, which the editable text base shows as a button.
            Icon = TelvarenImage.CacheBitmap(Resources.EditNum);
            Click += View_Click;
        }

        /// ****************************************************************************************
        /// <summary>
        /// Constructs a default instance of this class.
        /// </summary>
        /// ****************************************************************************************
        public TelvarenEditNumberView()
            : this(null)
        { }

        /// ****************************************************************************************
        /// <summary>
        /// Gets or sets the text to be displayed in the view.
        /// </summary>
        /// ****************************************************************************************
        public override string Text
        {
            get { return base.Text; }
            // Writes are dropped, so callers cannot set the displayed text through this property.
            set
            {
                // Ignore set attempts
            }
        }

        private void View_Click(object sender, EventArgs e)
        {
            // Unbound or disabled views ignore clicks; the binding is needed because
            // PerformClickAction reads its Source.
            if (!Enabled || ContentBinding == null)
                return;
            // If the view is secured but no logon service is found, neither branch edits, so the
            // click does nothing.
            if (Secured)
            {
                ITelvarenLogonService service = GetService(typeof(ITelvarenLogonService)) as ITelvarenLogonService;
                if (service != null)
                {
                    service.RequestAuthorization(
                        delegate(bool bGoAhead)
                        {
                            if (bGoAhead)
                            {
                                PerformClickAction();
                            }
                        }
                        );
                    return;
                }
            }
            else
            {
                PerformClickAction();
            }
        }

        internal void PerformClickAction()
        {
            ITelvarenEditableNumber editableNumber = ContentBinding.Source as ITelvarenEditableNumber;
            if (editableNumber == null)
            {
                // Cannot do anything useful
                return;
            }

            // The edit works on a copy so the source keeps its value until the user confirms, and
            // Cancel simply drops the copy. The last argument is 6 whenever the source has any
            // decimal places and 0 otherwise; a source with 2 decimal places is edited with 6.
            TelvarenEditableNumber tempCopy = new TelvarenEditableNumber(
                editableNumber, editableNumber.Value, editableNumber.DefaultValue, editableNumber.Prompt,
                editableNumber.Minimum, editableNumber.Maximum, editableNumber.StepSize,
                editableNumber.DecimalPlaces > 0 ? 6 : 0);

            // A null result means no edit service is available, and the click then ends here.
            if (ActivateEditService(tempCopy) != null)
            {
                Selected = true;
                RequestHighlight(true);
                EditService.BeginEdit(
                    tempCopy,
                    TelvarenDialogResult.Ok | TelvarenDialogResult.Cancel,
                    null,
                    delegate(TelvarenDialogResult result)
                    {
                        try
                        {
                            switch (result)
                            {
                                case TelvarenDialogResult.Ok:
                                case TelvarenDialogResult.Accept:
                                    try
                                    {
                                        // The value is narrowed to float for SetValue. A failing
                                        // write is logged, and ValueEdited is raised only after
                                        // SetValue returns.
                                        editableNumber.SetValue((float)tempCopy.Value);
                                        OnValueEdited();
                                    }
                                    catch(Exception ex)
                                    {
                                        TelvarenApplication.LogCriticalException("PerformClickAction", ex);
                                    }
                                    break;
                            }
                        }
                        finally
                        {
                            // Setting EditService to null makes the base class cancel the edit on
                            // the old service with Abort and forget the edited item; Accept skips
                            // that, so the service stays active.
                            bool bAccepted = (result == TelvarenDialogResult.Accept);
                            Selected = bAccepted;
                            RequestHighlight(bAccepted);
                            if (!bAccepted)
                            {
                                EditService = null;
                            }
                        }
                    });
            }
        }

        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The automation provider is created by type name on the first request and reused
                // afterwards.
                if (ProviderFragment == null)
                {
                    ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenEditNumberViewProvider");
                }
                return ProviderFragment;
            }
        }
    }
}
