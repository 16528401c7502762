/*
 * Immutable double-precision 2D vector value type with component-wise addition, subtraction,
 * scaling, division, exact equality and hashing. It also has a helper that passes its components
 * with a caller-supplied RealPair pointer to s_cve_GetCogVect2ByValue. Only getters are exposed,
 * and every operator builds a new value.
 */
namespace Cognex.VisionPro3D
{
        using System;
        using Cognex.VisionPro.Implementation.Internal;
      using Cognex.VisionPro;

        [Serializable]
        public partial struct Cog3DVect2
    {
                private double mX;
                private double mY;

        public Cog3DVect2(double initialX, double initialY)
        {
            this.mX = initialX;
            this.mY = initialY;
        }

        /// <summary>
        /// Returns the same pointer it was given after the s_cve_GetCogVect2ByValue call, so the
        /// call can be nested as an argument; the caller supplies and owns the pointed-to storage.
        /// </summary>
        internal unsafe RealPair* GetNORBELORByValue(RealPair* vect)
        {
            s_cve_GetCogVect2ByValue(vect, mX, mY);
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
        public override string ToString()
        {
            return "( " + Cog3DHelper.CreateString(mX) + ", " + Cog3DHelper.CreateString(mY) + " )";
        }
        public static Cog3DVect2 operator +(Cog3DVect2 alpha, Cog3DVect2 beta)
        {
            // Each operator assigns every field of the uninitialized local before returning it,
            // which C# requires before a struct local can be used.
            Cog3DVect2 result;
            result.mX = alpha.mX + beta.mX;
            result.mY = alpha.mY + beta.mY;
            return result;
        }
        public static Cog3DVect2 operator -(Cog3DVect2 alpha, Cog3DVect2 beta)
        {
            Cog3DVect2 result;
            result.mX = alpha.mX - beta.mX;
            result.mY = alpha.mY - beta.mY;
            return result;
        }
        public static Cog3DVect2 operator *(Cog3DVect2 vect, double mult)
        {
            Cog3DVect2 result;
            result.mX = vect.mX * mult;
            result.mY = vect.mY * mult;
            return result;
        }
        public static Cog3DVect2 operator /(Cog3DVect2 vect, double denom)
        {
            // Only an exactly zero divisor throws; a tiny nonzero divisor is accepted and can
            // yield infinite components.
            if (denom == 0.0) throw new System.ArgumentOutOfRangeException();

            Cog3DVect2 result;

            result.mX = vect.mX / denom;
            result.mY = vect.mY / denom;

            return result;
        }
        public static bool operator ==(Cog3DVect2 alpha, Cog3DVect2 beta)
        {
            // Exact comparison of doubles: a NaN component makes a vector unequal even to itself,
            // and 0.1 + 0.2 does not match 0.3.
            if (alpha.mX == beta.mX && alpha.mY == beta.mY)
                return true;
            return false;
        }
        public static bool operator !=(Cog3DVect2 alpha, Cog3DVect2 beta)
        {
            return !(alpha == beta);
        }

        public override int GetHashCode()
        {
          // XOR of the component hashes: equal vectors always hash equal, and swapped components
          // such as (1, 2) and (2, 1) give the same hash.
          return (mX.GetHashCode()) ^ (mY.GetHashCode());
        }
    }
}
