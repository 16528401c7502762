/*
 * Holds the display state of one recorded message. Each settable property goes through SetField
 * with its own name, for change notification through INotifyPropertyChanged.
 */
using System;
using System.ComponentModel;
using Cognex.InSight.Controls.ViewModels;
using Cognex.Mvvm;
using Cognex.InSight.Mocking;

namespace Cognex.InSight.Controls.Display.Debugging.Internal
{
    public class CogSocketMessageViewModel : BaseViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Only the record is stored here. Every displayed field stays at its default until the
        /// owning recorder or session view model copies values in from the record.
        /// </summary>
        internal CogSocketMessageViewModel(IRecord record)
        {
            Record = record;
        }

        /// <summary>
        /// Computed by the owning view models from the record's EndTime being non-zero; nothing
        /// here tracks it.
        /// </summary>
        public bool IsComplete
        {
            get { return _isComplete; }
            set { SetField(ref _isComplete, value, nameof(IsComplete)); }
        }

        public String Path
        {
            get { return _path; }
            set { SetField(ref _path, value, nameof(Path)); }
        }

        public String IncomingJson
        {
            get { return _incoming; }
            set { SetField(ref _incoming, value, nameof(IncomingJson)); }
        }

        public String OutgoingJson
        {
            get { return _outgoing; }
            set { SetField(ref _outgoing, value, nameof(OutgoingJson)); }
        }

        /// <summary>
        /// Links the row back to its source record; it is a plain property and raises no change
        /// notification.
        /// </summary>
        internal IRecord Record { get; set; }

        public String Type
        {
            get { return _type; }
            set { SetField(ref _type, value, nameof(Type) ); }
        }

        /// <summary>
        /// Raw payload, filled only for HTTP records by the view models that build these rows and
        /// left null for all others.
        /// </summary>
        public Byte[] Data
        {
            get { return _data; }
            set { SetField(ref _data, value, nameof(Data));}
        }

        public TimeSpan Start
        {
            get { return _start; }
            set { SetField(ref _start, value, nameof(Start));}
        }

        public TimeSpan End
        {
            get { return _end; }
            set { SetField(ref _end, value, nameof(End));}
        }

        private bool _isComplete;
        private string _path;
        private string _incoming;
        private string _outgoing;
        private string _type;
        private Byte[] _data;
        private TimeSpan _start;
        private TimeSpan _end;
    }
}
