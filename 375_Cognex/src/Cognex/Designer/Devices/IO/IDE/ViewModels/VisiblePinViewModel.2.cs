using Cognex.Designer.Core.ObjectModel;
using System.Linq.Expressions;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// Display data for one togglable pin entry in the pin-visibility settings UI.
    /// </summary>
    public class VisiblePinViewModel : NotifyObject
    {
        private string m_Name;
        private bool m_Visible;

        /// <summary>
        /// Human-readable label of the pin.
        /// </summary>
        public string Name
        {
            // Null is a valid label; nothing checks for it.
            get { return m_Name; }
            set
            {
                // Skipping equal values avoids a notification loop with two-way bindings.
                if (m_Name == value)
                    return;

                m_Name = value;
                OnPropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Whether the pin is shown.
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set
            {
                // Only a real toggle notifies, so repeated writes of the same flag cause no
                // refresh.
                if (m_Visible == value)
                    return;

                m_Visible = value;
                OnPropertyChanged(() => Visible);
            }
        }
    }
}
