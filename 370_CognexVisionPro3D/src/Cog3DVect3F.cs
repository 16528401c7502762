/*
 * Single-precision 3D vector with its own geometry: length, cross and dot products, distance,
 * arithmetic operators and tolerant equality. The == and != operators treat two vectors as equal
 * when every component differs by less than 1e-05. RealEqual runs the same test with a
 * caller-chosen tolerance. Distance is built on subtraction and Length, so all three share the
 * same float arithmetic.
 */
namespace Cognex.VisionPro3D
{
        using System;

        [Serializable]
        public struct Cog3DVect3F
    {
                private float mX;
                private float mY;
                private float mZ;

        public Cog3DVect3F(float initialX, float initialY, float initialZ)
        {
            this.mX = initialX;
            this.mY = initialY;
            this.mZ = initialZ;
        }

        public float X
        {
            get { return mX; }
        }
        public float Y
        {
            get { return mY; }
        }
        public float Z
        {
            get { return mZ; }
        }
        public float Length
        {
            // Squares are summed in float, then the root is taken in double and cast back to
            // float; (3, 4, 0) gives 5.
            get { return (float)Math.Sqrt((mX * mX) + (mY * mY) + (mZ * mZ)); }
        }
        public Cog3DVect3F ComputeCrossProduct(Cog3DVect3F other)
        {
            // Component formula of the cross product: (1, 0, 0) crossed with (0, 1, 0) gives (0,
            // 0, 1), and parallel vectors give (0, 0, 0).
            return new Cog3DVect3F(((mY * other.mZ) - (mZ * other.mY)),
                                    ((mZ * other.mX) - (mX * other.mZ)),
                                    ((mX * other.mY) - (mY * other.mX)));
        }
        public float ComputeDotProduct(Cog3DVect3F other)
        {
            return (mY * other.mY + mX * other.mX + mZ * other.mZ);
        }
        public float ComputeDistance(Cog3DVect3F other)
        {
            // Distance is the length of the difference vector: from (0, 0, 0) to (3, 4, 0) it is
            // 5.
            Cog3DVect3F v = this - other;
            return v.Length;
        }
        public override string ToString()
        {
            return "( " + Cog3DHelper.CreateString(mX) + ", " + Cog3DHelper.CreateString(mY) + ", " + Cog3DHelper.CreateString(mZ) + " )";
        }
        public static Cog3DVect3F operator +(Cog3DVect3F alpha, Cog3DVect3F beta)
        {
            Cog3DVect3F result;
            result.mX = beta.mX + alpha.mX;
            result.mY = beta.mY + alpha.mY;
            result.mZ = beta.mZ + alpha.mZ;
            return result;
        }
        public static Cog3DVect3F operator -(Cog3DVect3F alpha, Cog3DVect3F beta)
        {
            Cog3DVect3F result;
            result.mX = alpha.mX - beta.mX;
            result.mY = alpha.mY - beta.mY;
            result.mZ = alpha.mZ - beta.mZ;
            return result;
        }
        public static Cog3DVect3F operator *(Cog3DVect3F vect, float mult)
        {
            Cog3DVect3F result;
            result.mX = vect.mX * mult;
            result.mY = vect.mY * mult;
            result.mZ = vect.mZ * mult;
            return result;
        }
        public static Cog3DVect3F operator /(Cog3DVect3F vect, float denom)
        {
            // Only a divisor of exactly 0.0f throws; any other value, however small, is divided
            // through.
            if (denom == 0.0f) throw new System.ArgumentOutOfRangeException();

            Cog3DVect3F result;

            result.mX = vect.mX / denom;
            result.mY = vect.mY / denom;
            result.mZ = vect.mZ / denom;

            return result;
        }
        public static bool operator ==(Cog3DVect3F alpha, Cog3DVect3F beta)
        {
            // Fixed tolerance of 1e-05 per component, so (1, 0, 0) == (1.000001, 0, 0) is true.
            return IsEqual(alpha, beta, 1e-05);
        }
        public static bool operator !=(Cog3DVect3F alpha, Cog3DVect3F beta)
        {
            return !IsEqual(alpha, beta, 1e-05);
        }

        public override int GetHashCode()
        {
          return (mX.GetHashCode()) ^ (mY.GetHashCode()) ^ (mZ.GetHashCode());
        }
        /// <summary>
        /// Same per-component test with the caller's epsilon; because the test is strict, epsilon 0
        /// makes even identical vectors unequal, and a negative epsilon always gives false.
        /// </summary>
        public static bool RealEqual(Cog3DVect3F a, Cog3DVect3F b, double epsilon)
        {
          return IsEqual(a, b, epsilon);
        }
        private static bool IsEqual(Cog3DVect3F alpha, Cog3DVect3F beta, double epsilon)
        {
            // Each absolute difference must be strictly below epsilon: a difference exactly equal
            // to epsilon fails, and any NaN component fails.
            if ((Math.Abs(alpha.mX - beta.mX) < epsilon) && (Math.Abs(alpha.mY - beta.mY) < epsilon) && (Math.Abs(alpha.mZ - beta.mZ) < epsilon))
            {
                return true;
            }

            return false;
        }
    }
}
