using System;
using System.ComponentModel;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO.IDE.Helpers;

namespace Cognex.Designer.Devices.IO.IDE.ViewModels
{
    using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources;

    /// <summary>
    /// View model of one precision I/O event of a device: its name (checked for duplicates by the
    /// collection) and the script that notifies the host when the event fires.
    /// </summary>
    public class PrioEventViewModel : ThreadAwareNotificationObject, IDataErrorInfo, IDisposable
    {
        private readonly IPrecisionIOEventProvider provider;
        private string displayName;
        private ScriptablePointWrapper hostNotificationEvent = ScriptablePointWrapper.EmptyScriptPoint;
        private bool duplicateName;

        /// <summary>A new event, created by the device's item strategy.</summary>
        public PrioEventViewModel(IPrecisionIOEventProvider provider) : this(provider, provider.CreatePrecisionIOEvent()) { }

        public PrioEventViewModel(IPrecisionIOEventProvider provider, IPrioEvent subject) : this(provider, subject, null) { }

        /// <summary>An existing event; the host notification names the script bound to it, or null.</summary>
        public PrioEventViewModel(IPrecisionIOEventProvider provider, IPrioEvent subject, string hostNotification)
        {
            this.provider = provider;
            Subject = subject;
            displayName = subject.Name;
            if (!string.IsNullOrEmpty(hostNotification) && Core.Internal.Host.Register != null
                && Core.Internal.Host.Register.GetComponent(hostNotification) is Scripting.Internal.Model.UserScriptItem script)
            {
                hostNotificationEvent = new ScriptablePointWrapper(script);
            }
        }

        public event EventHandler HostNotificationChanged;

        public event EventHandler<NameChangedEventArgs> NameChanging;

        /// <summary>The device's event.</summary>
        public IPrioEvent Subject { get; }

        /// <summary>The event's name; a change is reported through NameChanging and written to the event.</summary>
        public string DisplayName
        {
            get => displayName;
            set
            {
                if (displayName == value) return;
                var previous = displayName;
                NameChanging?.Invoke(this, new NameChangedEventArgs(previous, value));
                displayName = value;
                if (!string.IsNullOrWhiteSpace(value)) Subject.Name = value;
                OnPropertyChanged(() => DisplayName);
            }
        }

        /// <summary>The script run on the host when the event fires (the empty entry for none).</summary>
        public ScriptablePointWrapper HostNotificationEvent
        {
            get => hostNotificationEvent;
            set
            {
                var next = value ?? ScriptablePointWrapper.EmptyScriptPoint;
                if (Equals(hostNotificationEvent, next)) return;
                hostNotificationEvent = next;
                OnPropertyChanged(() => HostNotificationEvent);
                HostNotificationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectScript(ScriptablePointWrapper script) => HostNotificationEvent = script;

        public void SetDuplicateNameError() => SetDuplicate(true);

        public void ClearDuplicateNameError() => SetDuplicate(false);

        private void SetDuplicate(bool value)
        {
            if (duplicateName == value) return;
            duplicateName = value;
            OnPropertyChanged(() => DisplayName);
        }

        public string Error => this[nameof(DisplayName)];

        public string this[string columnName]
        {
            get
            {
                if (columnName != nameof(DisplayName)) return string.Empty;
                if (string.IsNullOrWhiteSpace(displayName)) return Resources.TheNameCannotBeEmpty;
                return duplicateName ? Resources.TheGivenEventNameAlreadyExists : string.Empty;
            }
        }

        public void Dispose()
        {
            HostNotificationChanged = null;
            NameChanging = null;
        }
    }
}
