/*
 * Holds the id and display name of one priority event for binding, raising a change notification
 * only when a value actually changes. The parameterless form stands for "no event", with an empty
 * id and the name "None", and ToString returns the name so that lists show it.
 */
using Cognex.Designer.Core.ObjectModel;
using System.Linq.Expressions;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels {
    public class PrioEventIDViewModel : NotifyObject {
        private string id;
        private string name;

        public PrioEventIDViewModel() {
            this.id = string.Empty;
            this.name = "None";
        }

        /// <summary>
        /// The defaults assigned first are replaced straight away by the event's name and id.
        /// </summary>
        public PrioEventIDViewModel(PrioEventID prioEventID) {
            this.id = string.Empty;
            this.name = "None";
            this.name = prioEventID.EventName;
            this.id = prioEventID.EventID;
        }

        public string Name {
            get {
                return this.name;
            }
            set {
                // An equal value returns early, so bindings are not notified and do not refresh.
                if (this.name == value)
                    return;
                this.name = value;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => Name));
            }
        }

        public string Id {
            get {
                return this.id;
            }
            set {
                if (this.id == value)
                    return;
                this.id = value;
                this.OnPropertyChanged((Expression<System.Func<object>>) (() => Id));
            }
        }

        public override string ToString() {
            return this.Name;
        }
    }
}
