/*
 * Holds one editable pattern line and reports every assignment of Pattern, even of an unchanged
 * value; PatternViewModel listens for this to write the line back to its model.
 */
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class LinePattern : NotifyObject
    {
        #region "Fields"

        private string _pattern;

        #endregion

        #region "Public Properties"

        public string Pattern
        {
            get => _pattern;
            set
            {
                _pattern = value;
                OnPropertyChanged("Pattern");
            }
        }

        #endregion
    }
}
