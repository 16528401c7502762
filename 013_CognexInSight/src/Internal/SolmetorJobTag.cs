using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Internal
{
    [Serializable]
    [GuidAttribute("7EF00993-517E-450b-A4BE-BCA3C1171966")]
    [ComVisibleAttribute(false)]
    public class SolmetorJobTag : SolmetorTag
    {
        public SolmetorJobTag()
            : base()
        {
        }

        public SolmetorJobTag(SolmetorJobTag other)
            : base(other)
        {
        }

        public SolmetorJobTag(byte[] bytes)
            : base(bytes)
        {
        }

        /// <summary>
        /// Serialization constructor that lets the [Serializable] tag be rebuilt through the base
        /// class.
        /// </summary>
        protected SolmetorJobTag(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Returns a SolmetorJobTag so that copies keep this tag type.
        /// </summary>
        public override object Clone()
        {
            return new SolmetorJobTag(this);
        }
        
        public const string ImageOrientation = "IMGO";

        /// <summary>
        /// Use this key when setting a password label on an In-Sight sensor. The label will protect the job file data on a
        /// device using IP protection.
        /// </summary>
        public static readonly string PasswordKey = "PW";

        /// <summary>
        /// The same constant for every job tag instance.
        /// </summary>
        protected internal override byte Identifier
        {
            get { return 74; }
        }


    }
}
