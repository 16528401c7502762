using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for attributes of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationAttributesContainer : CogVerificationRecordContainer
	{
		private CogVerificationValueContainer<string> mName;
		private CogVerificationValueContainer<string> mDescription;
		private CogVerificationValueContainer<string> mVersion;
		private CogVerificationValueContainer<DateTime> mCreationTimestamp;

		/// <summary>
		/// Constructor.
		/// </summary>
		public CogVerificationAttributesContainer(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// A wrapper for the Name record subtree.
		/// </summary>
		public CogVerificationValueContainer<string> Name
		{
			get
			{
				if (mName == null)
				{
					// Cached on first access; throws if Name is missing, so use ContainsName
					// before reading.
					mName = new CogVerificationValueContainer<string>(mRecord.SubRecords["Name"]);
				}
				return mName;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsName()
        {
            return Contains("Name");
        }
        /// <summary>
        /// A wrapper for the Description record subtree.
        /// </summary>
        public CogVerificationValueContainer<string> Description
		{
			get
			{
				if (mDescription == null)
				{
					// Cached on first access; throws if Description is missing.
					mDescription = new CogVerificationValueContainer<string>(mRecord.SubRecords["Description"]);
				}
				return mDescription;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsDescription()
        {
            return Contains("Description");
        }
        /// <summary>
        /// A wrapper for the Version record subtree.
        /// </summary>
        public CogVerificationValueContainer<string> Version
		{
			get
			{
				if (mVersion == null)
				{
					// Cached on first access; throws if Version is missing.
					mVersion = new CogVerificationValueContainer<string>(mRecord.SubRecords["Version"]);
				}
				return mVersion;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsVersion()
        {
            return Contains("Version");
        }
        /// <summary>
        /// A wrapper for the CreationTimestamp record subtree.
        /// </summary>
        public CogVerificationValueContainer<DateTime> CreationTimestamp
		{
			get
			{
				if (mCreationTimestamp == null)
				{
					// Cached on first access; throws if CreationTimestamp is missing. The wrapper
					// casts Content to DateTime, so a null content throws on read.
					mCreationTimestamp = new CogVerificationValueContainer<DateTime>(mRecord.SubRecords["CreationTimestamp"]);
				}
				return mCreationTimestamp;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsCreationTimestamp()
        {
            return Contains("CreationTimestamp");
        }
    }
}
