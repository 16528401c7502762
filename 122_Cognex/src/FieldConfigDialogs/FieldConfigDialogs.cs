/*
 * Shows a modal dialog for editing a list of user fields, passing field reads and writes straight
 * through to the embedded fieldEditor. The constructor builds the window and subscribes the OK and
 * Cancel handlers to the base dialog's button events. OK is accepted only after two checks on the
 * editor: an invalid name blocks it with an error box, and a changed column definition needs a Yes
 * to a confirmation. Cancel sets a false DialogResult and closes. In both cases the DialogResult
 * is what a caller of ShowDialog receives, so the caller can decide whether to read the fields
 * back.
 */
namespace FieldConfigDialogs
{
    internal partial class FieldConfigDialog : Cognex.Designer.Themes.Controls.DesignerDialogWindow
    {
        /// <summary>
        /// Set by the first AttachButtonHandlers call so the OK and Cancel handlers are subscribed
        /// once per dialog instance.
        /// </summary>
        bool handlersAttached;

        /// <summary>
        /// Caller-owned flag that the OK and Cancel paths never read or change; it moves only
        /// through SetIsModified and is read back with GetIsModified.
        /// </summary>
        bool isModified;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FieldConfigDialog()
        {
            psWS6BBLUDd6c7sHl52(this);
            InitializeComponent();
            // Subscribes after InitializeComponent so the handlers are in place before the window
            // can be shown.
            AttachButtonHandlers();
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void psWS6BBLUDd6c7sHl52(object instance)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public System.Collections.Generic.List<Cognex.Designer.Authentication.Internal.UserField> GetUserFields()
        {
            // Hands back whatever list the editor builds; the dialog keeps no copy of its own, so
            // the result reflects the editor's state at the moment of the call.
            return fieldEditor.GetUserFields();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetUserFields(System.Collections.Generic.List<Cognex.Designer.Authentication.Internal.UserField> fields)
        {
            fieldEditor.SetUserFields(fields);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public Cognex.Designer.Authentication.Internal.UserField[] GetUserFieldArray()
        {
            // Same data as GetUserFields but taken from the editor's array method, for callers
            // that need a UserField[] (such as a configuration's Fields).
            return fieldEditor.ToUserFieldArray();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public bool GetIsModified()
        {
            return isModified;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public void SetIsModified(bool value)
        {
            isModified = value;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnCancelButtonClicked(object sender, System.Windows.RoutedEventArgs args)
        {
            // Cancel skips validation and confirmation, so a caller seeing false should discard
            // any edits made in the editor.
            base.DialogResult = new System.Nullable<bool>(false);
            CloseWindow(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnOkButtonClicked(object sender, System.Windows.RoutedEventArgs args)
        {
            // An invalid name returns early, leaving the dialog open with the user's edits intact
            // so they can be corrected.
            if (HasValidationErrors(fieldEditor))
            {
                ShowMessage(GetSaveErrorMessage(), GetSaveErrorCaption(), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // Because of the short-circuit, the Yes/No prompt appears only when a column
            // definition changed; answering No also returns early and keeps the dialog open, while
            // unchanged columns go straight to acceptance.
            if (HasColumnChanges(fieldEditor) && ShowMessage(GetConfirmChangeMessage(), GetConfirmChangeCaption(), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question) == System.Windows.MessageBoxResult.No)
            {
                return;
            }

            // Reached only when there are no name errors and any column change was confirmed; true
            // is the signal to the caller to read the fields.
            base.DialogResult = new System.Nullable<bool>(true);
            CloseWindow(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AttachButtonHandlers()
        {
            // Without this guard a second call would subscribe again, and each click would then
            // run its handler twice, for example showing the confirmation prompt twice.
            if (handlersAttached)
            {
                return;
            }

            handlersAttached = true;
            AddOkHandler(this, new System.Windows.RoutedEventHandler(OnOkButtonClicked));
            AddCancelHandler(this, new System.Windows.RoutedEventHandler(OnCancelButtonClicked));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CloseWindow(object window)
        {
            ((System.Windows.Window)window).Close();
        }

        /// <summary>
        /// The only check that blocks OK is the editor's IsNameInvalid result; the argument must be
        /// a FieldEditor or the cast throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasValidationErrors(object editor)
        {
            return ((DD9rqn5iBSlxqM7VeB.FieldEditor)editor).IsNameInvalid();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSaveErrorMessage()
        {
            return Cognex.Designer.Authentication.IDE.Properties.Resources.AnErrorExistsPleaseCorrectItBeforeSaving;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSaveErrorCaption()
        {
            return Cognex.Designer.Authentication.IDE.Properties.Resources.ValidationError;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static System.Windows.MessageBoxResult ShowMessage(object message, object caption, System.Windows.MessageBoxButton buttons, System.Windows.MessageBoxImage image)
        {
            // Message and caption arrive as object and are cast to string, so each must be a
            // string or null; the returned button result is what OnOkButtonClicked compares
            // against No.
            return System.Windows.MessageBox.Show((string)message, (string)caption, buttons, image);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasColumnChanges(object editor)
        {
            // Reads the editor's ColumnDefinitionModified flag, which decides whether OK asks for
            // confirmation.
            return ((DD9rqn5iBSlxqM7VeB.FieldEditor)editor).ColumnDefinitionModified;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConfirmChangeMessage()
        {
            return Cognex.Designer.Authentication.IDE.Properties.Resources.TheFieldConfigurationHasBeenChangedAreYouSureYou;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConfirmChangeCaption()
        {
            return Cognex.Designer.Authentication.IDE.Properties.Resources.FieldConfigurationChange;
        }

        /// <summary>
        /// The dialog argument must be a DesignerDialogWindow; these helpers add handlers with +=
        /// and never remove them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddOkHandler(object dialog, object handler)
        {
            ((Cognex.Designer.Themes.Controls.DesignerDialogWindow)dialog).OkButtonClicked += (System.Windows.RoutedEventHandler)handler;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddCancelHandler(object dialog, object handler)
        {
            ((Cognex.Designer.Themes.Controls.DesignerDialogWindow)dialog).CancelButtonClicked += (System.Windows.RoutedEventHandler)handler;
        }
    }
}
