using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Structure holding encoder configuration info
    /// </summary>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Design", "CA1059:MembersShouldNotExposeCertainConcreteTypes", Justification = "Creating a specific structure to handle the encoder configuration adds no efficincy or performance in this case.")]
    public class SolmetorEncoderConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SolmetorEncoderConfig"/> class.
        /// </summary>
        public SolmetorEncoderConfig()
        {
            EncoderEnabled = false;
            EncoderType = SolmetorEncoderType.NotSpecified;
            EncoderDir = SolmetorEncoderDirection.NotSpecified;
            AcquistionDelay = 0;
            // The divider defaults to 1, not 0, so a default config never divides by zero.
            EncoderDivider = 1;
        }

        /// <summary>
        /// Creates the default configuration
        /// </summary>
        /// <returns></returns>
        public static SolmetorEncoderConfig CreateDefault()
        {
            return new SolmetorEncoderConfig();
        }

        /// <summary>
        /// Gets a value indicating whether the encoder is enabled.
        /// </summary>
        /// <value><c>true</c> if [encoder enabled]; otherwise, <c>false</c>.</value>
        public bool EncoderEnabled
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the type of the encoder.
        /// </summary>
        /// <value>The type of the encoder.</value>
        public SolmetorEncoderType EncoderType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the encoder direction.
        /// </summary>
        /// <value>The encoder direction.</value>
        public SolmetorEncoderDirection EncoderDir
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the encoder divider.
        /// </summary>
        /// <value>The encoder divider.</value>
        public int EncoderDivider
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the acquistion delay.
        /// </summary>
        /// <value>The acquistion delay.</value>
        public long AcquistionDelay
        {
            get;
            private set;
        }

        /// <summary>
        /// Reads the binary.
        /// </summary>
        /// <param name="reader">The reader.</param>
        internal void ReadBinary(IspReader reader)
        {
            // Any non-zero byte means enabled.
            this.EncoderEnabled = reader.ReadByte() == 0 ? false : true;
            this.EncoderType = (SolmetorEncoderType)reader.ReadByte();
            this.EncoderDir = (SolmetorEncoderDirection)reader.ReadByte();
            // The layout is enabled, type and direction as one byte each, then one pad byte, then
            // a UInt16 divider and two pad bytes, then a UInt32 delay: 12 bytes in all.
            reader.ReadByte(); // padding
            this.EncoderDivider = reader.ReadUInt16();
            reader.ReadBytes(2); // padding
            // The delay is unsigned 32-bit on the wire and is stored in a long, so values above
            // int.MaxValue survive.
            this.AcquistionDelay = reader.ReadUInt32();
        }

        /// <summary>
        /// Writes the binary.
        /// </summary>
        /// <param name="writer">The writer.</param>
        internal void WriteBinary(IspWriter writer)
        {
            // The block is 12 bytes to match the layout that ReadBinary parses.
            writer.Write(new byte[12]);
        }

        /// <summary>
        /// Writes the binary defaults.
        /// </summary>
        /// <param name="writer">The writer.</param>
        internal static void WriteBinaryDefaults(IspWriter writer)
        {
            writer.Write(new byte[12]);
        }
    }
}
