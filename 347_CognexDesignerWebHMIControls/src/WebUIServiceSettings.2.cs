using Cognex.Designer.Core.Internal;
using System.Runtime.Serialization;

// ReSharper disable once CheckNamespace
// ReSharper disable once InheritdocConsiderUsage
namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Represents the WebUi service settings.
    /// </summary>
    [DataContract]
    // ReSharper disable once InheritdocConsiderUsage
    public class WebUiServiceSettings : IProjectSetting
    {
        /// <summary>
        /// Name of this setting.
        /// </summary>
        private readonly string _settingName;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebUiServiceSettings"/> class.
        /// </summary>
        public WebUiServiceSettings()
        {
            // Only newly created settings get these defaults. DataContractSerializer does not run
            // constructors, so a loaded project takes its values from the stored data.
            _settingName =  Properties.Resources.WebHMISettings;
            // Default timeout value, enabled below. RequiresAuthentication and
            // DisableNotifications keep the bool default of false.
            UITimeout = 600;
            UITimeoutEnabled = true;
        }

        /// <inheritdoc />
        public string Name => _settingName ?? Properties.Resources.WebHMISettings;

        /// <inheritdoc />
        public string RequiredFeature => "HMI";

        /// <summary>
        /// Timeout of the connection with WebUI in client browser.
        /// </summary>
        [DataMember(Name = "UITimeout", IsRequired = true)]
        public int UITimeout { get; set; }

        /// <summary>
        /// Value showing if UITimeout is enabled or disabled.
        /// </summary>
        [DataMember(Name = "UITimeoutEnabled", IsRequired = true)]
        public bool UITimeoutEnabled { get; set; }

        /// <summary>
        /// Whether the user must authenticate in order to access the Web UI.
        /// </summary>
        [DataMember(Name = "RequiresAuthentication", IsRequired = true)]
        public bool RequiresAuthentication { get; set; }

        /// <summary>
        /// Whether notifications are disabled or not. Default is false.
        /// </summary>
        [DataMember(Name = "DisableNotifications", IsRequired = false)]
        public bool DisableNotifications { get; set; }
    }
}
