using System;
using System.Collections.Generic;
using System.Text;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A container for verification inputs of a Vision Verifier record structure.
	/// </summary>
	public class CogVerificationParamsInputsContainer : CogVerificationRecordContainer
	{
		private CogVerificationInputImageContainer mInputImage;

		/// <summary>
		/// Constructor
		/// </summary>
		public CogVerificationParamsInputsContainer(ICogRecord record) : base(record)
		{
		}


        /// <summary>
        /// A wrapper for the Input Image record subtree.
        /// </summary>
        public CogVerificationInputImageContainer InputImage
		{
			get
			{
				if (mInputImage == null)
				{
                    // Cached on first access; throws if InputImage is absent, so check
                    // ContainsInputImage first.
                    mInputImage = new CogVerificationInputImageContainer(mRecord.SubRecords[CogFieldNameConstants.InputImage]);
				}
                return mInputImage;
			}
		}



        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsInputImage()
        {
            return Contains(CogFieldNameConstants.InputImage);
        }
        /// <summary>
        /// Return the names of this container's subrecords
        /// </summary>
        public string[] Keys
        {
            get
            {
                // Keys are listed in the subrecord collection's iteration order, including
                // InputImage itself.
                List<string> keys = new List<string>();
                foreach (ICogRecord subrecord in this.mRecord.SubRecords)
                {
                    keys.Add(subrecord.RecordKey);
                }
                return keys.ToArray();
            }
        }

		/// <summary>
		/// Adds a child record to this container.
		/// </summary>
		public void Add(string key, object inputValue)
		{
			// Null and empty keys are rejected before the uniqueness check, so both give the same
			// error.
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyCanNotBeNullOrEmpty"));
			}

			if (Contains(key))
			{
				throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotUnique", key));
			}

			ICogRecord record = new CogRecord
                (key,
                typeof(object),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                inputValue,
                key);

			// special case:  null means 'unknown' class type, not 'object' class.  So, we do the override here.
			if (inputValue != null)
			{
				// A non-null value narrows the declared type to its runtime type, e.g. 3.5 gives
				// Double; null keeps object.
				record.ContentType = inputValue.GetType();
			}

			Record.SubRecords.Add(record);
		}

		/// <summary>
		/// Removes a child record from this container.
		/// </summary>
		public void Remove(string key)
		{
			if (string.IsNullOrEmpty(key))
			{
				throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyCanNotBeNullOrEmpty"));
			}

			// Removing an unknown key throws rather than being ignored.
			if (!Record.SubRecords.ContainsKey(key))
			{
				throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_KeyNotFound", key));
			}

			Record.SubRecords.Remove(key);
		}
	}
}
