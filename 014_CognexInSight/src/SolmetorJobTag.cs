using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight
{
	namespace Internal
	{
		/// <summary>
		/// Encapsulates data in the spreadsheet that defines the global parameters of a job, such as types of output that are supported.
		/// </summary>
		[Serializable]
		[Guid("7EF00993-517E-450b-A4BE-BCA3C1171966")]
		[ComVisible(false)]
		public class SolmetorJobTag: SolmetorTag
		{
			/// <summary>
			/// Initializes a new instance of the SolmetorJobTag class. 
			/// </summary>
			public SolmetorJobTag()
				:
                base()
			{
			}
			/// <summary>
			/// Initializes a new instance of the SolmetorJobTag class for a job based on another job tag. 
			/// </summary>
			/// <param name="other">Information as specified by the SolmetorJobTag definition.</param>
			public SolmetorJobTag(SolmetorJobTag other)
				:
				base(other)
			{
			}

            /// <summary>
            /// The byte layout is read by the base class.
            /// </summary>
            public SolmetorJobTag(byte[] bytes)
                :
                base(bytes)
            {
            }
            #region ICloneable Members

            public override object Clone()
			{
				return new SolmetorJobTag(this);
			}

			#endregion

			protected internal override byte Identifier
			{
				// Type byte that marks a job tag in serialized tag data.
				get { return 74; } // 'J'
			}

            #region pseudo-static tag accessors

			/// <summary>
			/// Key to the job password.
			/// </summary>
			public static readonly string PasswordKey = "PW";
			
			#endregion
		}
	}
}
