/*
 * Wraps one prio event's id and display name for binding in a view, with a default "None" entry
 * whose id is empty; each setter raises a change notification only when the value actually
 * differs.
 */
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    /// <summary>
    /// Provides the information about prio event needed to show it in a view.
    /// </summary>
    public class PrioEventIDViewModel : NotifyObject
    {
        private string _id;
        private string _name;

        /// <summary>
        /// Parameterless public constructor creating the "None" entry.
        /// </summary>
        public PrioEventIDViewModel()
        {
            _id = string.Empty;
            _name = "None";
        }

        /// <summary>
        /// Takes EventID and EventName once, so later changes on prioEventID do not reach this
        /// instance.
        /// </summary>
        public PrioEventIDViewModel(PrioEventID prioEventID)
        {
            _id = prioEventID.EventID;
            _name = prioEventID.EventName;
        }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(() => Name);
            }
        }

        public string Id
        {
            get => _id;
            set
            {
                if (_id == value)
                {
                    return;
                }

                _id = value;
                OnPropertyChanged(() => Id);
            }
        }

        /// <summary>
        /// Lets list controls without a display template show the event name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
