namespace Cognex.Tuna.Common
{
    public abstract partial class EncoderInfoBase
    {
        // The setting values that the encoder state is read against (line step mode, encoder type,
        // positive encoder direction, acquire direction). They are the sensor's own strings, which
        // these sources do not give: each sensor's encoder info supplies them.
        protected abstract string LINE_STEP_MODE_TIME { get; }
        protected abstract string LINE_STEP_MODE_DISTANCE { get; }
        protected abstract string ENCODER_TYPE_SINGLE { get; }
        protected abstract string POSITIVE_ENCODER_DIRECTION_LASER_TO_IMAGE { get; }
        protected abstract string ACQUIRE_EVERY_STEP_LASER_TO_IMAGE { get; }
        protected abstract string ACQUIRE_EVERY_STEP_IMAGE_TO_LASER { get; }
    }
}
