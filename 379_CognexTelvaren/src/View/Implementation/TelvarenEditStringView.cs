/*
 * Edits a bound string through the edit service when the view is clicked. A click is ignored
 * unless the view is enabled and bound, and a secured view first waits for approval from the logon
 * service. PerformClickAction copies the source string, gives the copy a fixed prompt and shows it
 * in the edit service. Only on Ok does it copy the text back and raise ValueEdited. Unlike the
 * number and option list views it never requests a highlight, and every result deselects the view
 * and closes the edit service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Automation.Provider;
using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Core;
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
    using Strings = Cognex.Telvaren.Core.Strings;
    /// ********************************************************************************************
    /// <summary>
    /// Represents a graphical editable text view.
    /// </summary>
    /// ********************************************************************************************
    public class TelvarenEditStringView : TelvarenEditableTextView
    {
        /// ****************************************************************************************
        /// <summary>
        /// Constructs an object for the specified name.
        /// </summary>
        /// <param name="name">Specifies the new object's name, or <c>null</c> to use a default
        /// name.</param>
        /// ****************************************************************************************
        public TelvarenEditStringView(ITelvarenNamedItem name)
            : base(name)
        {
            // String-edit icon, which the editable text base shows as a button.
            Icon = TelvarenImage.CacheBitmap(Resources.EditString);
            Click += View_Click;
        }

        /// ****************************************************************************************
        /// <summary>
        /// Constructs a default instance of this class.
        /// </summary>
        /// ****************************************************************************************
        public TelvarenEditStringView()
            : this(null)
        { }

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
            ITelvarenEditableString editableString = ContentBinding.Source as ITelvarenEditableString;
            if (editableString == null)
            {
                // Cannot do anything useful
                return;
            }

            // The user edits a copy, so the source keeps its text unless the dialog ends with Ok.
            // The copy's prompt is replaced next, so the source's own prompt is never shown.
            TelvarenEditableString tempCopy = new TelvarenEditableString(editableString);

            // Override prompt.
            tempCopy.Prompt = Strings.EnterString;

            // A null result means no edit service is available, and the click then ends here.
            if (ActivateEditService(tempCopy) != null)
            {
                Selected = true;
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
                                // Only Ok writes back; Accept, Cancel and Abort all leave the
                                // source unchanged.
                                case TelvarenDialogResult.Ok:
                                    try
                                    {
                                        // A failing write is logged, and ValueEdited is raised
                                        // only after the assignment succeeds.
                                        editableString.Value = tempCopy.Value;
                                        OnValueEdited();
                                    }
                                    catch (Exception ex)
                                    {
                                        TelvarenApplication.LogCriticalException("PerformClickAction", ex);
                                    }
                                    break;
                            }
                        }
                        finally
                        {
                            Selected = false;
                            // Setting EditService to null makes the base class cancel the edit on
                            // the service with Abort and forget the edited item.
                            EditService = null;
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
                    ProviderFragment = CreateProvider("Cognex.Telvaren.Controls.UIA.View.TelvarenEditStringViewProvider");
                }
                return ProviderFragment;
            }
        }
    }
}
