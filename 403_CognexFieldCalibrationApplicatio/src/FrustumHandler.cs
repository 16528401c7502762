/*
 * Maps each FrustumModel to the three dimensions of its calibration frustum and packs them into a
 * CogFieldCalibrateFrustumDescriptor. Each lookup throws FrustumHandlerInvalidModelException for
 * any value without a case, including integers cast to the enum. GetFrustumDescriptor therefore
 * fails as a whole rather than returning a partly filled descriptor.
 */
using System;

using Cognex.VisionPro;
using Cognex.FieldCalibration.Core;


namespace Cognex.FieldCalibrationApplication.Core {

    public static class FrustumHandler {

        public static double GetTopSideLength(FrustumModel model) {

            double value;
            switch (model) {
                case FrustumModel.TS5: { value = 5; break; }
                case FrustumModel.TS10: { value = 10; break; }
                case FrustumModel.TS20: { value = 20; break; }
                case FrustumModel.TS40: { value = 40; break; }
                case FrustumModel.TS100: { value = 100; break; }
                default: { throw new FrustumHandlerInvalidModelException(); }
            }
            return value;
        }

        public static double GetTopBotHeight(FrustumModel model) {

            double value;
            switch (model) {
                case FrustumModel.TS5: { value = 0.875; break; }
                case FrustumModel.TS10: { value = 2; break; }
                case FrustumModel.TS20: { value = 10; break; }
                case FrustumModel.TS40: { value = 20; break; }
                case FrustumModel.TS100: { value = 50; break; }
                default: { throw new FrustumHandlerInvalidModelException(); }
            }
            return value;
        }

        public static double GetBotBaseHeight(FrustumModel model) {

            double value;
            switch (model) {
                case FrustumModel.TS5: { value = 3.2; break; }
                case FrustumModel.TS10: { value = 5.5; break; }
                case FrustumModel.TS20: { value = 5; break; }
                case FrustumModel.TS40: { value = 7.5; break; }
                case FrustumModel.TS100: { value = 7.5; break; }
                default: { throw new FrustumHandlerInvalidModelException(); }
            }
            return value;
        }

        public static CogFieldCalibrateFrustumDescriptor GetFrustumDescriptor(FrustumModel model) {
            // The descriptor is a struct local filled field by field without a constructor, so
            // every field must be assigned before return. For TS20 it holds topSideLength 20,
            // zFrustumHeight 10 and zBaseHeight 5.
            CogFieldCalibrateFrustumDescriptor descriptor;
            descriptor.topSideLength = GetTopSideLength(model);
            descriptor.zFrustumHeight = GetTopBotHeight(model);
            descriptor.zBaseHeight = GetBotBaseHeight(model);
            return descriptor;
        }
    }

    //
    // exceptions
    //

    public class FrustumHandlerInvalidModelException : Exception { }
}
