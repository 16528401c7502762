/*
 * Performs textbook RSA by modular exponentiation on big integers. Encrypt raises a value to a
 * parameter set's public exponent modulo its modulus, and Decrypt raises it to the private
 * exponent modulo the same modulus. Key values travel in the nested RsaParameters holder, and two
 * static parameter sets are built from base-10 strings.
 */
namespace Cognex.VisionView.Platform
{
    public class RsaEncryption
    {
        private readonly BigInteger _d;
        private readonly BigInteger _e;
        private readonly BigInteger _n;

        public static RsaParameters Sender =
            new RsaParameters(new BigInteger("13749019", 10),
                              new BigInteger("199548902329351", 10),
                              new BigInteger("0", 10));

        public static RsaParameters Receiver =
            new RsaParameters(new BigInteger("14656039", 10),
                              new BigInteger("234475147639987", 10),
                              new BigInteger("RECEIVER_PRIVATE_EXPONENT", 10));

        /// <summary>
        /// Arguments come in the order e, n, d, the same as RsaParameters, and swapping them yields
        /// a different key without any error.
        /// </summary>
        public RsaEncryption(BigInteger e, BigInteger n, BigInteger d)
        {
            this._n = n;
            this._d = d;
            this._e = e;
        }

        public BigInteger N
        {
            get { return _n; }
        }

        public BigInteger D
        {
            get { return _d; }
        }

        public BigInteger E
        {
            get { return _e; }
        }

        /// <summary>
        /// Computes m^E mod N with no padding; for example m = 2, E = 3, N = 33 gives 8. Only E and
        /// N are read, and m must be below N for Decrypt to return it unchanged.
        /// </summary>
        public static BigInteger Encrypt(BigInteger mToPow, RsaParameters publicParameters)
        {
            BigInteger pow = new BigInteger(publicParameters.E);
            BigInteger mod = new BigInteger(publicParameters.N);
            BigInteger result = mToPow.modPow(pow, mod);

            return result;
        }

        /// <summary>
        /// Computes c^D mod N; with D = 7 and N = 33, the 8 from the Encrypt example gives 2097152
        /// mod 33 = 2 again. This only undoes Encrypt when D is the inverse of E modulo the totient
        /// of N.
        /// </summary>
        public static BigInteger Decrypt(BigInteger code, RsaParameters privateParameters)
        {
            BigInteger codeCopy = new BigInteger(code);
            BigInteger pow = new BigInteger(privateParameters.D);
            BigInteger mod = new BigInteger(privateParameters.N);
            BigInteger result = codeCopy.modPow(pow, mod);
            
            return result;
        }

        #region Nested type: RsaParameters

        /// <summary>
        /// Holds an exponent pair and modulus for the static methods, which read these values
        /// instead of the outer instance's own fields.
        /// </summary>
        public class RsaParameters
        {
            private readonly BigInteger _d;
            private readonly BigInteger _e;
            private readonly BigInteger _n;

            public RsaParameters(BigInteger e, BigInteger n, BigInteger d)
            {
                this._n = n;
                this._d = d;
                this._e = e;
            }

            public BigInteger N
            {
                get { return _n; }
            }

            public BigInteger D
            {
                get { return _d; }
            }

            public BigInteger E
            {
                get { return _e; }
            }
        }

        #endregion
    }
}
