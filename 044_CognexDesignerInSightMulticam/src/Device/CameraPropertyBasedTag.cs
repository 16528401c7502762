/*
 * Exposes one camera-system property as a designer tag, addressed by its full path. Reads go
 * straight to the camera system through that path. Writes first convert the value to its device
 * form for the tag's data type, then send it. A failed read or write is logged and never thrown to
 * the caller.
 */
using System;

namespace Cognex.Designer.InSight.Multicam.Device
{
    public partial class CameraPropertyBasedTag : Cognex.Designer.Core.Tags.Internal.Tag
    {
        public string FullPath => this._fullPath;

        /// <inheritdoc />
        protected override System.Type GetDataType()
        {
            return this._dataType;
        }

        /// <inheritdoc />
        protected override bool GetIsConnected()
        {
            // Reported as connected unconditionally, without checking the camera system.
            return true;
        }

        /// <inheritdoc />
        protected override bool GetIsReadOnly()
        {
            return this.readOnly;
        }

        /// <inheritdoc />
        protected override object GetTagValue()
        {
            object result;
            try
            {
                result = this._insights.GetTagValue(this.FullPath);
            }
            catch (System.Exception ex)
            {
                CameraPropertyBasedTag.Logger.ErrorException("Failed to get tag value from camera system `" + this.FullPath + "`.", ex);
                // After logging, a fallback value for the data type is returned instead of the
                // exception.
                result = Cognex.Extensions.TypeExtensions.GetDefaultValue(this._dataType);
            }
            return result;
        }

        /// <inheritdoc />
        protected override void SetTagValue(object value)
        {
            try
            {
                // A converter is fetched from the provider on every write.
                this._insights.SetTagValue(this.FullPath, this._ingredientConverterProvider.GetConverter().ConvertValueToDeviceValue(this._dataType, value));
            }
            catch (System.Exception ex)
            {
                // The failure is swallowed, so the caller cannot tell the write did not happen.
                CameraPropertyBasedTag.Logger.ErrorException("Failed to set tag value on camera system `" + this.FullPath + "`.", ex);
            }
        }

        private static readonly Cognex.Diagnostics.Logging.ILogger Logger = Cognex.Diagnostics.Logging.LogManager.GetLogger(typeof(Cognex.Designer.InSight.Multicam.Device.CameraPropertyBasedTag));
    }
}
