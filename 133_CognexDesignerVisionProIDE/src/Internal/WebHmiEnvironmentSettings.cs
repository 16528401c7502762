using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// The environment setting of the web HMI: whether a test run opens the browser (kept by the editor's environment
    /// settings under <see cref="Key"/>). No part held it: written from its callers, the IDE's initialization and the
    /// settings view model.
    /// </summary>
    [DataContract(Name = "WebHmiEnvironmentSettings")]
    public class WebHmiEnvironmentSettings : NotifyObject
    {
        // value not in the sources
        public const string Key = "WebHMI";

        private bool enableOpenBrowserWithTestMode;

        [DataMember]
        public bool EnableOpenBrowserWithTestMode
        {
            get { return this.enableOpenBrowserWithTestMode; }
            set { this.SetBackingField(ref this.enableOpenBrowserWithTestMode, value); }
        }
    }
}
