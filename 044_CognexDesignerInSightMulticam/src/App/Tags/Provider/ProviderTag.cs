/*
 * Exposes a tag whose value is read and written through a provider object, keyed by the configured
 * tag name, with its type and read-only state taken from fields. Reads and writes catch every
 * exception and log it with the tag name, so failures never reach the caller.
 */
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.IDE;
using Cognex.Diagnostics.Logging;
using Cognex.Extensions;
using System;
using Cognex.Designer.InSight.Multicam; // its SecureResourceLoader (the hidden string table)


namespace App.Tags.Provider
{
    internal partial class ProviderTag : Tag
    {
        public string TagName
        {
            get { return configuredTagName; }
        }

        protected override Type GetDataType()
        {
            return valueType;
        }

        protected override bool GetIsConnected()
        {
            // Reported as connected whatever the provider's state.
            return true;
        }

        protected override bool GetIsReadOnly()
        {
            return readOnlyFlag;
        }

        protected override object GetTagValue()
        {
            try
            {
                return tagValueProvider.GetTagValue(TagName);
            }
            catch (Exception ex)
            {
                logger.ErrorException(string.Format(SecureResourceLoader.DecryptString(1764), TagName), ex);
                // A failed read returns the default for the tag's type, so callers cannot tell it
                // from a stored default.
                return TypeExtensions.GetDefaultValue(valueType);
            }
        }

        protected override void SetTagValue(object value)
        {
            try
            {
                tagValueProvider.SetTagValue(TagName, value);
            }
            catch (Exception ex)
            {
                // A failed write is only logged.
                logger.ErrorException(string.Format(SecureResourceLoader.DecryptString(1834), TagName), ex);
            }
        }

        static ProviderTag()
        {
            // One logger is shared by all instances.
            logger = LogManager.GetLogger(typeof(ProviderTag));
        }
    }
}
