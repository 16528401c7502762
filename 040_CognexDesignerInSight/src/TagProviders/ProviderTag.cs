/*
 * Adapts a value provider to the tag model. Reads and writes are forwarded to the provider by tag
 * name. Any exception is logged rather than thrown, so a failed read yields the data type's
 * default value and a failed write is dropped. The tag always reports itself as connected, and its
 * type and read-only flag come from stored fields.
 */
namespace TagProviders
{
    using Cognex.Designer.Core.Tags.Internal;
    using Cognex.Designer.IDE;
    using Cognex.Diagnostics.Logging;
    using Cognex.Extensions;
    using System;
    using System.Runtime.CompilerServices;

    internal partial class ProviderTag : Tag
    {
        public string TagName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.name; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Type GetDataType()
        {
            return this.dataType;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsConnected()
        {
            // Connection state is never checked; the provider is treated as always available.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool GetIsReadOnly()
        {
            return this.isReadOnly;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override object GetTagValue()
        {
            try
            {
                return this.valueProvider.GetTagValue(this.TagName);
            }
            catch (Exception exception)
            {
                Log.ErrorException("There was a problem reading the value of " + this.TagName, exception);
                // Returns the default for the data type, so a failing provider looks like a tag
                // holding that default rather than an error.
                return this.dataType.GetDefaultValue();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetTagValue(object value)
        {
            try
            {
                this.valueProvider.SetTagValue(this.TagName, value);
            }
            catch (Exception exception)
            {
                // A failed write is only logged, so callers get no sign that the value was not
                // stored.
                Log.ErrorException("There was a problem writting the value of " + this.TagName, exception);
            }
        }

        static ProviderTag()
        {
            // A single logger is created for the type before first use and shared by all
            // instances.
            Log = LogManager.GetLogger(typeof(ProviderTag));
        }
    }
}
