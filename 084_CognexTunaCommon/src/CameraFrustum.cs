namespace Cognex.Tuna.Common
{
    /// <summary>
    /// Defines the camera frustum.
    /// </summary>
    public class CameraFrustum : ICameraFrustum
    {
        /// <summary>
        /// Gets the field of view of top lines.
        /// </summary>
        public float NearFov { get; protected set; }

        /// <summary>
        /// Gets the field of view of bottom lines.
        /// </summary>
        public float FarFov { get; protected set; }

        /// <summary>
        /// Gets the top lengh of z.
        /// </summary>
        public float TopZ { get; protected set; }

        /// <summary>
        /// Gets the bottom lengh of z.
        /// </summary>
        public float BottomZ { get; protected set; }

        /// <summary>
        /// Gets the camera distance.
        /// </summary>
        public float CamDistance { get; protected set; }

        /// <summary>
        /// Gets the value of range.
        /// </summary>
        public float MeasRange => this.TopZ - this.BottomZ;

        /// <summary>
        /// Gets the corrective measure for x.
        /// </summary>
        public float XCorrection { get; protected set; }

        /// <summary>
        /// Calculate the camera distance.
        /// </summary>
        private void CalcDistance()
        {
            // Similar triangles: the width grows from NearFov to FarFov over MeasRange, so this is
            // the distance from the apex to the near plane. Defaults give 900 * 53.589 / 346.411 ≈
            // 139.23. FarFov must exceed NearFov, or the result is infinite or negative.
            this.CamDistance = this.MeasRange * this.NearFov / (this.FarFov - this.NearFov);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraFrustum"/> class.
        /// </summary>
        public CameraFrustum()
        {
            this.XCorrection = 9;

            this.NearFov = 53.589f;
            this.FarFov = 400f;
            this.TopZ = 450f;
            this.BottomZ = -450f;
            // Must run after all four inputs are set, since CamDistance is stored rather than
            // recomputed.
            this.CalcDistance();
        }
    }
}
