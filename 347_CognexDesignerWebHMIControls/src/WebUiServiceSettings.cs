using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.WebHMI.Controls.Properties;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Class containing information about WebUI settings.
    /// </summary>
    [DataContract(Name = "WebUiServiceSettings")]
    [TypeAlias("Cognex.Designer.WebHMI.Controls.WebUiServiceSettings, Cognex.Designer.WebHMI.Controls")]
    public class WebUiServiceSettings : IProjectSetting
    {
        /// <summary>
        /// Name of WebUi main resource.
        /// </summary>
        private readonly string name;

        /// <summary>
        /// These back DataMember properties marked IsRequired, so deserializing data that lacks any
        /// of their names fails. DataContractSerializer does not run the constructor, so the
        /// defaults below apply only to newly created settings.
        /// </summary>
        private int uiTimeout;
        private bool uiTimeoutEnabled;
        private bool requiresAuthentication;

        /// <summary>
        /// Gets the setting name bounded with the setting.
        /// </summary>
        /// <value>The name of the project setting.</value>
        public string Name => name ?? Cognex.Designer.WebHMI.Controls.Properties.Resources.WebHMISettings;

        /// <summary>
        /// Gets the name of feature that must be licensed in order to configure this setting.
        /// </summary>
        /// <value>The name of feature on which this setting depends.</value>
        public string RequiredFeature => StringConstants.WebUIFeatureName;

        /// <summary>
        /// Get or set the max time of timeout above UI will be stopped.
        /// </summary>
        [DataMember(Name = "UITimeout", IsRequired = true)]
        public int UITimeout { get => uiTimeout; set => uiTimeout = value; }

        /// <summary>
        /// Indicates whether the timeout checking is enabled.
        /// </summary>
        [DataMember(Name = "UITimeoutEnabled", IsRequired = true)]
        public bool UITimeoutEnabled { get => uiTimeoutEnabled; set => uiTimeoutEnabled = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the WebUi requires authentication.
        /// </summary>
        [DataMember(Name = "RequiresAuthentication", IsRequired = true)]
        public bool RequiresAuthentication { get => requiresAuthentication; set => requiresAuthentication = value; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebUiServiceSettings"/> class with default
        /// timeout settings.
        /// </summary>
        public WebUiServiceSettings()
        {
            // The name is read from the localized resources at construction and is not serialized,
            // so it follows the UI culture of the creating thread.
            name = Cognex.Designer.WebHMI.Controls.Properties.Resources.WebHMISettings;
            // New settings start with a timeout of 600 and checking enabled. Authentication stays
            // false.
            uiTimeout = 600;
            uiTimeoutEnabled = true;
        }
    }
}
