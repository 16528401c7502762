namespace Cognex.FieldCalibrationApplication.Core
{
    using System;
    using Cognex.FieldCalibration.Core;

    // The validation score, apart from the tool's file: it is plain arithmetic and needs no engine.
    public partial class ValidationTool
    {
        /// <summary>
        /// Piecewise linear score in [0,1] of validation residual against calibration residual. It
        /// is 1 up to calibration, then falls linearly to s0 at k0*calibration, to s1 at
        /// k1*calibration, and to 0 at k2*calibration; beyond that it is 0. The ordering checks
        /// keep each segment non-decreasing in its bounds so the curve only falls.
        /// </summary>
        public static double CalculateScore(double calibration, double validation, double k0, double k1, double k2, 
            double s0, double s1)
        {
            if (k0 < 1.0)
            {
                throw new ArgumentOutOfRangeException("k0");
            }
            if (k1 < k0)
            {
                throw new ArgumentOutOfRangeException("k1");
            }
            if (k2 < k1)
            {
                throw new ArgumentOutOfRangeException("k2");
            }
            if (s0 < 0.0 || s0 > 1.0)
            {
                throw new ArgumentOutOfRangeException("s0");
            }
            // s1 may not exceed s0, so the second segment never rises.
            if (s0 < s1 || s1 > 1.0)
            {
                throw new ArgumentOutOfRangeException("s1");
            }

            // NaN is handled before any comparison, because every comparison with NaN is false.
            if (double.IsNaN(validation))
                return 0.0;
            // When calibration is 0, any positive validation fails every range test below and
            // scores 0, so the zero-width segments are never divided by.
            if (validation <= calibration)
            {
                return 1.0;
            }
            else if (calibration < validation && validation <= (k0 * calibration))
            {
                // Example: calibration 0.1, validation 0.15, k0 2, s0 0.95 gives 1 -
                // (0.05/0.1)*0.05 = 0.975.
                return 1.0 - ((validation - calibration) / ((k0 * calibration) - calibration) * (1.0 - s0));
            }
            else if ((k0 * calibration) < validation && validation <= (k1 * calibration))
            {
                // Example: calibration 0.1, validation 0.4, k0 2, k1 6, s0 0.95, s1 0.2 gives 0.95
                // - (0.2/0.4)*0.75 = 0.575.
                return s0 - ((validation - (k0 * calibration)) / ((k1 * calibration) - (k0 * calibration)) * (s0 - s1));
            }
            else if ((k1 * calibration) < validation && validation <= (k2 * calibration))
            {
                return s1 - ((validation - (k1 * calibration)) / ((k2 * calibration) - (k1 * calibration)) * (s1 - 0.0));
            }

            return 0.0;
        }

        /// <summary>
        /// A stricter accuracy mode uses a smaller k0, so the score drops sooner. All three
        /// breakpoints scale from k0, for example Typical gives 2, 6 and 40 times the calibration
        /// residual.
        /// </summary>
        public static double CalculateScore(double calibration, double validation, CogFieldCalibrateAccuracyMode accuracyMode)
        {
            double k0, k1, k2;
            switch (accuracyMode)
            {
                case CogFieldCalibrateAccuracyMode.Minimum:
                    k0 = 4.0;
                    break;
                case CogFieldCalibrateAccuracyMode.Typical:
                    k0 = 2.0;
                    break;
                case CogFieldCalibrateAccuracyMode.Maximum:
                    k0 = 1.5;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("accuracyMode");
            }
            k1 = k0 * 3.0;
            k2 = k0 * 20.0;
            const double s0 = 0.95;
            const double s1 = 0.20;
            return CalculateScore(calibration, validation, k0, k1, k2, s0, s1);
        }
    }
}
