/*
 * Immutable double-precision 3D vector value type with component-wise addition, subtraction,
 * scaling and division, plus exact equality and hashing. It also has a helper that passes its
 * components with a caller-supplied RealTriple pointer to s_cve_GetCogPoint3DByValue. Only getters
 * are exposed, and every operator returns a new value, so an instance never changes after
 * construction.
 */
namespace Cognex.VisionPro3D
{
        using System;
        using Cognex.VisionPro.Implementation.Internal;

        [Serializable]
        public partial struct Cog3DVect3
    {
                private double mX;
                private double mY;
                private double mZ;

        public Cog3DVect3(double initialX, double initialY, double initialZ)
        {
            this.mX = initialX;
            this.mY = initialY;
            this.mZ = initialZ;
        }

        /// <summary>
        /// Returns the pointer it was given after the s_cve_GetCogPoint3DByValue call, so the
        /// result can be used directly as an argument; the storage belongs to the caller.
        /// </summary>
        internal unsafe RealTriple* GetNORBELORByValue(RealTriple* vect)
        {
            s_cve_GetCogPoint3DByValue(vect, mX, mY, mZ);
            return vect;
        }

        public double X
        {
            get { return mX; }
        }
        public double Y
        {
            get { return mY; }
        }
        public double Z
        {
            get { return mZ; }
        }
        public override string ToString()
        {
            return "( " + Cog3DHelper.CreateString(mX) + ", " + Cog3DHelper.CreateString(mY) + ", " + Cog3DHelper.CreateString(mZ) + " )";
        }
        public static Cog3DVect3 operator +(Cog3DVect3 alpha, Cog3DVect3 beta)
        {
            // All three fields of the uninitialized local are assigned before it is returned, as
            // C# requires for a struct local.
            Cog3DVect3 result;
            result.mX = alpha.mX + beta.mX;
            result.mY = alpha.mY + beta.mY;
            result.mZ = alpha.mZ + beta.mZ;
            return result;
        }
        public static Cog3DVect3 operator -(Cog3DVect3 alpha, Cog3DVect3 beta)
        {
            Cog3DVect3 result;
            result.mX = alpha.mX - beta.mX;
            result.mY = alpha.mY - beta.mY;
            result.mZ = alpha.mZ - beta.mZ;
            return result;
        }
        public static Cog3DVect3 operator *(Cog3DVect3 vect, double mult)
        {
            Cog3DVect3 result;
            result.mX = vect.mX * mult;
            result.mY = vect.mY * mult;
            result.mZ = vect.mZ * mult;
            return result;
        }
        public static Cog3DVect3 operator /(Cog3DVect3 vect, double denom)
        {
            // Only an exact zero divisor throws ArgumentOutOfRangeException; a very small nonzero
            // divisor can overflow components to infinity.
            if (denom == 0.0) throw new System.ArgumentOutOfRangeException();

            Cog3DVect3 result;

            result.mX = vect.mX / denom;
            result.mY = vect.mY / denom;
            result.mZ = vect.mZ / denom;

            return result;
        }
        public static bool operator ==(Cog3DVect3 alpha, Cog3DVect3 beta)
        {
            // Exact double comparison on all three components: any NaN component makes the vector
            // unequal to itself, and a vector with X = 0.1 + 0.2 is not == one with X = 0.3.
            if (alpha.mX == beta.mX && alpha.mY == beta.mY && alpha.mZ == beta.mZ)
                return true;
            return false;
        }
        public static bool operator !=(Cog3DVect3 alpha, Cog3DVect3 beta)
        {
            return !(alpha == beta);
        }

        public override int GetHashCode()
        {
          // XOR of the three component hashes; equal vectors always hash equal, and a vector such
          // as (5, 5, 5) hashes the same as 5.0 alone because a ^ a ^ a = a.
          return (mX.GetHashCode()) ^ (mY.GetHashCode()) ^ (mZ.GetHashCode());
        }
    }
}
