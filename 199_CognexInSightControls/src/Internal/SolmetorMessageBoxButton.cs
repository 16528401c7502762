/*
 * Holds data for one message box button: its caption text, a value string, help text and a
 * cancel-button flag. The class has no behavior; other code reads these properties.
 */
namespace Cognex.InSight.Controls.Internal
{
    public class SolmetorMessageBoxButton
    {
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
        public string HelpText 
        {
            get { return _helpText; }
            set { _helpText = value; }
        }
        public bool IsCancelButton 
        {
            get { return _isCancelButton; }
            set { _isCancelButton = value; }
        }

        private string _text;
        private string _value;
        private string _helpText;
        private bool _isCancelButton;
    }
}
