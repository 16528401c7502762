namespace Cognex.Explorer.Internal
{
    using Cognex.Explorer.Common;
    using Cognex.Explorer.Common.AppServices;
    using System;

    /// <summary>
    /// Class wrapping a help item.
    /// </summary>
    internal class HelpItem
    {
        /// <summary>
        /// Gets or sets the open action.
        /// </summary>
        /// <value>
        /// The open action.
        /// </value>
        public Action OpenAction { get; set; }

        /// <summary>
        /// Gets or sets help guide information.
        /// </summary>
        /// <value>
        /// The help guide.
        /// </value>
        public HelpGuide HelpGuide { get; set; }

        /// <summary>
        /// Gets or sets the associated <see cref="IHelpItemService"/>.
        /// </summary>
        /// <value>
        /// The service.
        /// </value>
        public IHelpItemService Service { get; set; }

        /// <summary>
        /// Gets the version of the help item.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public Version Version
        {
            get
            {
                string versionString = null;

                if (this.HelpGuide != null)
                {
                    versionString = this.HelpGuide.Version;
                }

                // A guide whose version is null falls back to the default version text, so it
                // parses like any other string.
                if (versionString == null)
                {
                    versionString = new Version().ToString();
                }

                Version version;
                // Unparseable text, such as "1" with a single component or "abc", yields the
                // default version rather than throwing, so callers can always compare versions.
                if (!Version.TryParse(versionString, out version))
                {
                    return new Version();
                }

                return version;
            }
        }

        /// <summary>
        /// Creates the clone.
        /// </summary>
        /// <returns>A new HelpItem.</returns>
        public HelpItem Clone()
        {
            var helpItem = new HelpItem();
            // The open action and service are shared with the original; only the help guide is
            // cloned.
            helpItem.OpenAction = this.OpenAction;
            helpItem.Service = this.Service;
            // HelpGuide is dereferenced directly, so cloning an item without a guide throws,
            // unlike Version, which tolerates a null guide.
            helpItem.HelpGuide = this.HelpGuide.Clone();
            return helpItem;
        }
    }
}
