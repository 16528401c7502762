/*
 * Builds, shows and reads back SolmetorMessageBoxForm dialogs from a flag set of standard buttons.
 * Show turns the flags into buttons in a fixed order, each with localized text and its flag name
 * as its Value. It then shows the form modally, marshalling onto the owner's thread when needed,
 * and parses the clicked button's Value into SolmetorDialogResult. The save-state overloads keep
 * each answer in a process-wide table keyed by an id. When an id has a stored answer, the box is
 * skipped and that answer is returned.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Cognex.InSight.WaferID.WaferIDControl.Resources;

namespace Cognex.InSight.WaferID.WaferIDControl.UI {
    // The wafer control's own strings, not Cognex.InSight.Strings of the enclosing namespace.
    using Strings = Cognex.InSight.WaferID.WaferIDControl.Resources.Strings;

    public abstract class SolmetorMessageBox {
        /// <summary>
        /// Maps a saveStateId to the stored button Value string, shared by every caller for the
        /// life of the process.
        /// </summary>
        private static Hashtable _savedResponses = new Hashtable();

        //Implemented strictly for cross thread calls to show a msg box
        private delegate SolmetorDialogResult ShowInvoker(Control owner, String message, String caption,SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

        /// <summary>
        /// A null owner shows an unowned box on the calling thread.
        /// </summary>
        public static SolmetorDialogResult Show(String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon) {
            return SolmetorMessageBox.Show((Control)null, message, caption, buttons, icon);
        }

        /// <summary>
        /// When called off the owner's UI thread, this re-enters itself through Invoke and blocks
        /// until the user answers.
        /// </summary>
        public static SolmetorDialogResult Show(Control owner, String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon) {
            if(owner != null && owner.InvokeRequired){
                return (SolmetorDialogResult)owner.Invoke(new ShowInvoker(SolmetorMessageBox.Show), owner, message, caption, buttons, icon);
            }
            SolmetorMessageBoxForm mbForm = new SolmetorMessageBoxForm();
            mbForm.Caption = caption;
            // Turns the two-character sequence backslash-n into real line breaks, so resource text
            // can carry escaped newlines.
            mbForm.Message = message.Replace("\\n", "\n"); ;
            
            // Converts by member name, so each SolmetorMessageBoxIcons name must also exist in
            // MessageBoxIcon or Parse throws.
            mbForm.StandardIcon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), icon.ToString());
            SolmetorMessageBox.AddButtons(mbForm, buttons);
            // The clicked button's Value is the enum name of its SolmetorMessageBoxButtons flag, and
            // that name is parsed case-insensitively into SolmetorDialogResult, so each button name
            // needs a matching result member.
            return (SolmetorDialogResult) Enum.Parse(typeof(SolmetorDialogResult), SolmetorMessageBox.Show(mbForm, owner), true);
        }

        public static SolmetorDialogResult Show(String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon, String saveStateMessage, String saveStateId) {
            return SolmetorMessageBox.Show((Control)null, message, caption, buttons, icon, saveStateMessage, saveStateId);
        }

        /// <summary>
        /// Looks up saveStateId first and shows the box only when no answer is stored. Afterwards
        /// it either stores the new answer or removes any old one, depending on whether the user
        /// ticked the save option.
        /// </summary>
        public static SolmetorDialogResult Show(Control owner, String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon, String saveStateMessage, String saveStateId) {
            //check the saved responses
            String savedResponse = GetSavedResponse(saveStateId);
            // A stored answer returns at once, whatever thread the call came from.
            if (savedResponse != null) {
                //response exists, return it
                return ParseResult(savedResponse);
            }
            //response does not exist, show the message box
            if(owner != null && owner.InvokeRequired) {
                // The marshalled call goes to the five-argument overload, so on this path no save
                // option is shown and nothing is stored or removed for saveStateId.
                return (SolmetorDialogResult)owner.Invoke(new ShowInvoker(SolmetorMessageBox.Show), owner, message, caption, buttons, icon);
            }
            SolmetorMessageBoxForm mbForm = new SolmetorMessageBoxForm();
            mbForm.Caption = caption;
            mbForm.Message = message.Replace("\\n", "\n"); ;
            
            mbForm.StandardIcon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), icon.ToString());
            SolmetorMessageBox.AddButtons(mbForm, buttons);
            //always allow save response for this message
            mbForm.AllowSaveResponse = true;
            mbForm.SaveResponseText = saveStateMessage;

            //check if user decided to save response
            String result = SolmetorMessageBox.Show(mbForm, owner);
            // AllowSaveResponse is set just above, so the outcome rests on the user's SaveResponse
            // choice.
            if (mbForm.AllowSaveResponse && mbForm.SaveResponse) {
                //save the response
                SolmetorMessageBox.SetSavedResponse(saveStateId, result);
            }
            else {
                //make sure a response is not being saved for this state id
                SolmetorMessageBox.ResetSavedResponse(saveStateId);
            }
            
            return ParseResult(result);
        }

        /// <summary>
        /// The marshalled call passes a null owner, so the box runs on the control's thread without
        /// an owner.
        /// </summary>
        public static SolmetorDialogResult ShowInvoked(System.Windows.Forms.Control control, String message, String caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon) {
            if(control != null && control.InvokeRequired){
                return (SolmetorDialogResult)control.Invoke(new ShowInvoker(SolmetorMessageBox.Show), null, message, caption, buttons, icon);
            }            
            return SolmetorMessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// With no owner, the WinForms ShowDialog overload picks the currently active window as
        /// owner.
        /// </summary>
        private static String Show(SolmetorMessageBoxForm mbForm, IWin32Window owner) {
            if (owner == null) {
                mbForm.ShowDialog();
            }
            else {
                mbForm.ShowDialog(owner);
            }
            mbForm.Dispose();
            return mbForm.Result;
        }

        /// <summary>
        /// Case-insensitive, so "yes" and "Yes" both parse; a string that names no
        /// SolmetorDialogResult member throws.
        /// </summary>
        private static SolmetorDialogResult ParseResult(String result) {
            return (SolmetorDialogResult)Enum.Parse(typeof(SolmetorDialogResult), result, true);
        }

        /// <summary>
        /// A button flagged IsCancelButton becomes the form's CustomCancelButton; if several are
        /// flagged, the last one added wins.
        /// </summary>
        private static void AddButton(SolmetorMessageBoxForm mbForm, SolmetorMessageBoxButton button) {
            if (button == null) {
                throw new ArgumentNullException("button", "A null button cannot be added");
            }
            mbForm.Buttons.Add(button);
            if (button.IsCancelButton) {
                mbForm.CustomCancelButton = button;
            }
        }

        /// <summary>
        /// Both strings are required. Value is what the form reports as Result once this button is
        /// clicked.
        /// </summary>
        private static void AddButton(SolmetorMessageBoxForm mbForm, String text, String val) {
            if (text == null) {
                throw new ArgumentNullException("text", "Text of a button cannot be null");
            }
            if (val == null) {
                throw new ArgumentNullException("val", "Value of a button cannot be null");
            }

            SolmetorMessageBoxButton button = new SolmetorMessageBoxButton();
            button.Text = text;
            button.Value = val;

            SolmetorMessageBox.AddButton(mbForm, button);
        }

        /// <summary>
        /// Maps one button flag to its localized text and uses the flag's name as its Value, so
        /// ParseResult can map it back. A value that matches no case keeps empty text.
        /// </summary>
        private static void AddButton(SolmetorMessageBoxForm mbForm, SolmetorMessageBoxButtons button) {
            String text = "";
            switch (button) {
                case (SolmetorMessageBoxButtons.Abort):
                    text = Strings.MessageBoxButtonTextAbort();
                    break;
                case (SolmetorMessageBoxButtons.Append):
                    text = Strings.MessageBoxButtonTextAppend();
                    break;
                case (SolmetorMessageBoxButtons.Cancel):
                    text = Strings.MessageBoxButtonTextCancel();
                    break;
                case (SolmetorMessageBoxButtons.Close):
                    text = Strings.MessageBoxButtonTextClose();
                    break;
                case (SolmetorMessageBoxButtons.Discard):
                    text = Strings.MessageBoxButtonTextDiscard();
                    break;
                case (SolmetorMessageBoxButtons.Ignore):
                    text = Strings.MessageBoxButtonTextIgnore();
                    break;
                case (SolmetorMessageBoxButtons.No):
                    text = Strings.MessageBoxButtonTextNo();
                    break;
                case (SolmetorMessageBoxButtons.NoToAll):
                    text = Strings.MessageBoxButtonTextNoToAll();
                    break;
                case (SolmetorMessageBoxButtons.OK):
                    text = Strings.MessageBoxButtonTextOK();
                    break;
                case (SolmetorMessageBoxButtons.Retry):
                    text = Strings.MessageBoxButtonTextRetry();
                    break;
                case (SolmetorMessageBoxButtons.View):
                    text = Strings.MessageBoxButtonTextView();
                    break;
                case (SolmetorMessageBoxButtons.Yes):
                    text = Strings.MessageBoxButtonTextYes();
                    break;
                case (SolmetorMessageBoxButtons.YesToAll):
                    text = Strings.MessageBoxButtonTextYesToAll();
                    break;
            }
            AddButton(mbForm, text, button.ToString());
        }

        /// <summary>
        /// Each flag is tested with a bitwise AND, so the buttons appear in this fixed order
        /// whatever order the caller wrote them. For example, Cancel | No | Yes yields Yes, No,
        /// Cancel.
        /// </summary>
        private static void AddButtons(SolmetorMessageBoxForm mbForm, SolmetorMessageBoxButtons buttons) {
            if ((buttons & SolmetorMessageBoxButtons.Yes) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Yes);
            }
            if ((buttons & SolmetorMessageBoxButtons.YesToAll) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.YesToAll);
            }
            if ((buttons & SolmetorMessageBoxButtons.No) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.No);
            }
            if ((buttons & SolmetorMessageBoxButtons.NoToAll) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.NoToAll);
            }
            if ((buttons & SolmetorMessageBoxButtons.OK) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.OK);
            }
            if ((buttons & SolmetorMessageBoxButtons.Abort) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Abort);
            }
            if ((buttons & SolmetorMessageBoxButtons.Retry) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Retry);
            }
            if ((buttons & SolmetorMessageBoxButtons.Ignore) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Ignore);
            }
            if ((buttons & SolmetorMessageBoxButtons.Append) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Append);
            }
            if ((buttons & SolmetorMessageBoxButtons.Discard) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Discard);
            }
            if ((buttons & SolmetorMessageBoxButtons.View) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.View);
            }
            if ((buttons & SolmetorMessageBoxButtons.Close) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Close);
            }
            if ((buttons & SolmetorMessageBoxButtons.Cancel) != 0) {
                SolmetorMessageBox.AddButton(mbForm, SolmetorMessageBoxButtons.Cancel);
            }
        }

        /// <summary>
        /// Does nothing when the id has no stored answer.
        /// </summary>
        public static void ResetSavedResponse(String saveStateId) {
            if (_savedResponses.ContainsKey(saveStateId)) {
                _savedResponses.Remove(saveStateId);
            }
        }

        /// <summary>
        /// Forgets every stored answer, so every save-state box will be shown again.
        /// </summary>
        public static void ResetAllSavedResponses() {
            _savedResponses.Clear();
        }

        /// <summary>
        /// Replaces any earlier answer for the same id.
        /// </summary>
        private static void SetSavedResponse(String saveStateId, String response) {
            _savedResponses[saveStateId] = response;
        }

        private static String GetSavedResponse(String saveStateId) {
            if (_savedResponses.ContainsKey(saveStateId)) {
                return _savedResponses[saveStateId].ToString();
            }
            return null;
        }
    }

    /// <summary>
    /// One button of the custom message box: Text is shown, and Value is returned as the form's
    /// Result when the button is clicked.
    /// </summary>
    public class SolmetorMessageBoxButton {
        private String _text;
        private String _value;
        private String _helpText;
        private Boolean _isCancelButton;

        public String Text {
            get { return _text; }
            set { _text = value; }
        }

        public String Value {
            get { return _value; }
            set { _value = value; }
        }

        public String HelpText {
            get { return _helpText; }
            set { _helpText = value; }
        }

        /// <summary>
        /// Read by AddButton to make this the form's cancel button.
        /// </summary>
        public Boolean IsCancelButton {
            get { return _isCancelButton; }
            set { _isCancelButton = value; }
        }
    }
}
