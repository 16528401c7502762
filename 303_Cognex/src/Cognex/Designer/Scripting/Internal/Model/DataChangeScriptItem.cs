// Written for part 303 (no part holds it; the data-change category node and the script searchers of 303, 326's and 347's
// data-change scripts name it): a script item named after a tag (its Name is the tag's path) whose script runs when the
// tag's value changes while the runtime runs.
namespace Cognex.Designer.Scripting.Internal.Model
{
    using System;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Tags;
    using Cognex.ServiceLocator;

    [TypeName("DataChangeScriptItem")]
    public class DataChangeScriptItem : ScriptItem, IDisplayFolder
    {
        private readonly IRuntime runtime;
        private ITagProxy tagProxy;
        private string displayFolder;

        public DataChangeScriptItem()
        {
        }

        // the register is the caller's; the tag is found through the tag manager by the item's name
        public DataChangeScriptItem(IRuntime runtime, IRegister register)
        {
            this.runtime = runtime;
        }

        public string DisplayFolder
        {
            get { return this.displayFolder; }
            set
            {
                this.displayFolder = value;
                this.OnPropertyChanged("DisplayFolder");
            }
        }

        /// <summary>
        /// The proxy of the tag the item is named after, subscribed on first use; null while the item has no name.
        /// </summary>
        public ITagProxy TagProxy
        {
            get
            {
                if (this.tagProxy == null && !string.IsNullOrEmpty(this.Name))
                {
                    this.tagProxy = Host.Tags.SubscribeToTag(this.Name);
                    if (this.tagProxy != null)
                        this.tagProxy.LowPriorityValueChanged += this.OnTagProxyLowPriorityValueChanged;
                }
                return this.tagProxy;
            }
            set
            {
                if (this.tagProxy != null)
                    this.tagProxy.LowPriorityValueChanged -= this.OnTagProxyLowPriorityValueChanged;
                this.tagProxy = value;
                if (value != null)
                    value.LowPriorityValueChanged += this.OnTagProxyLowPriorityValueChanged;
            }
        }

        /// <summary>
        /// Runs the script when the runtime runs (always, when no runtime was given).
        /// </summary>
        protected virtual void OnTagProxyLowPriorityValueChanged(object sender, ValueChangedEventArgs e)
        {
            IRuntime current = this.runtime ?? Locator.Current.GetInstanceOrDefault<IRuntime>();
            if (current == null || current.IsRunning)
                this.RunScript(ScriptPointName);
        }

        protected override void OnNameChanged(object sender, NameChangedEventArgs e)
        {
            // a new name is another tag: the old subscription is dropped, the next use subscribes again
            if (this.tagProxy != null)
            {
                this.tagProxy.LowPriorityValueChanged -= this.OnTagProxyLowPriorityValueChanged;
                this.tagProxy = null;
            }
            base.OnNameChanged(sender, e);
        }
    }
}
