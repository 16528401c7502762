/*
 * Holds three float components and a validity byte as an immutable value. They are set once
 * through the constructor and read back through getters only.
 */
namespace Cognex.VisionPro3D
{
    using System;

    [Serializable]
    public struct Cog3DPointCloudAttribute3F
    {
        private float mX;
        private float mY;
        private float mZ;
        /// <summary>
        /// Stored exactly as passed, since the constructor applies no check, so any value from 0 to
        /// 255 is kept.
        /// </summary>
        private byte mValidity;

        public Cog3DPointCloudAttribute3F(byte initialValidity, float initialX, float initialY, float initialZ)
        {
            this.mX = initialX;
            this.mY = initialY;
            this.mZ = initialZ;
            this.mValidity = initialValidity;
        }

        public float X
        {
            get
            {
                return this.mX;
            }
        }

        public float Y
        {
            get
            {
                return this.mY;
            }
        }

        public float Z
        {
            get
            {
                return this.mZ;
            }
        }

        public byte Validity
        {
            get
            {
                return this.mValidity;
            }
        }
    }
}
