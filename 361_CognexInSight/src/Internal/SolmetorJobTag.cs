using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// For internal use by Cognex only.
    /// </summary>
    [ComVisible(false)]
    [SuppressMessage("Microsoft.Usage", "CA2237:MarkISerializableTypesWithSerializable",
        Justification = "The current serialization mechanism in SOLMETOR cannot be compiled by the CF compiler.")]
    [SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods",
        Justification = "Unsafe access to UXTheme is done to fix a known problem.")]

    [Serializable()]
    [Guid("7EF00993-517E-450b-A4BE-BCA3C1171966")]
    public class SolmetorJobTag : SolmetorTag
    {
        #region Constants.
        /// <summary>
        /// Tag for signaling Image Orientation in the ISP stream.
        /// </summary>
        public const string ImageOrientation = "IMGO";
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new Job Tag. For internal use by Cognex.
        /// </summary>
        public SolmetorJobTag()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">Job tag to copy.</param>
        public SolmetorJobTag(SolmetorJobTag other)
            : base(other)
        {
        }

        /// <summary>
        /// Constructs a Job tag from an ISP sub packet of bytes.
        /// </summary>
        /// <param name="bytes">ISP sub packer of bytes.</param>
        public SolmetorJobTag(byte[] bytes)
            : base(bytes)
        {
        }

        /// <summary>
        /// Protected constructor.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected SolmetorJobTag(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A deep copy of the object.</returns>
        public override object Clone()
        {
            // Delegates to the copy constructor so the clone keeps the same tag data as this
            // instance.
            return new SolmetorJobTag(this);
        }
    
        /// <summary>
        /// For internal use by Cognex only.
        /// </summary>
        protected internal override byte Identifier
        {
            // Byte that identifies a job tag among tag kinds in the ISP stream; subclasses of the
            // tag base each supply their own.
            get
            {
                return 74;
            }
        }
        #endregion

        #region Constants.
        /// <summary>
        /// For internal use by Cognex only.
        /// </summary>
        public static readonly string PasswordKey = "PW";
        #endregion
    }
}
