/*
 * Builds, wraps and validates a Vision Verifier record tree whose top-level record holds
 * Attributes, Params and, in records loaded from elsewhere, Results subrecords. One constructor
 * wraps an existing record; the other builds a default tree from a key. Typed child containers are
 * created lazily from the subrecord keys and cached, and each has its own Contains helpers.
 * CheckStructure walks that tree top-down, using the Contains helpers before each child accessor,
 * and throws CogInvalidStructureException on the first missing piece.
 */
using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Inspection
{
	/// <summary>
	/// A wrapper for a CogRecord to serve as a common container for Vision Verifier results.
	/// </summary>
	public class CogVerificationData : CogVerificationRecordContainer
	{
		/// <summary>
		/// Each wrapper is created on first access and then reused, so a subrecord replaced in
		/// mRecord after the first access is not seen by the cached wrapper.
		/// </summary>
		private CogVerificationAttributesContainer mAttributes;
		private CogVerificationParamsContainer mParams;
		private CogVerificationResultsContainer mResults;

		/// <summary>
		/// Constructor wrapping a raw record (stored on disk as an XML file).  
		/// Perform Null test on Record to detect failures when loading from disk.
		/// </summary>
		public CogVerificationData(ICogRecord record) : base(record)
		{
		}

		/// <summary>
		/// Constructor creating a record with suitable defaults for a null Vision Tool
		/// </summary>
		public CogVerificationData(string key) : base(null)
		{
			// The base constructor stores null, and the root is then assigned here, so mRecord is
			// never null after this constructor runs. The key is used for the root record and as
			// the initial value of Attributes.Name.
			mRecord = new CogRecord
                (key, 
                null, 
                CogRecordUsageConstants.OriginalInspectionRecord | 
                CogRecordUsageConstants.VisionVerifierResult, 
                true, 
                null, 
                key);
            // Container records such as Attributes, Params, Inputs, ExpectedOutputs and
            // ExpectedRunStatus pass a null content type and null value, and only group their
            // children.
            ICogRecord attributesRecord = new CogRecord
                ("Attributes",
                null,
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                "Attributes");
            ICogRecord nameRecord = new CogRecord
                ("Name",
                typeof(string),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                key,
                "Name");
            ICogRecord descriptionRecord = new CogRecord
                ("Description",
                typeof(string),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                string.Empty,
                "Description");
            ICogRecord versionRecord = new CogRecord
                ("Version",
                typeof(string),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                CogFieldNameConstants.RecordVersion_1_0,
                "Version");
            ICogRecord timestampRecord = new CogRecord
                ("CreationTimestamp",
                typeof(DateTime),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                DateTime.Now,
                "CreationTimestamp");
            // These four children are exactly the ones CheckStructure requires under Attributes.
            attributesRecord.SubRecords.Add(nameRecord);
            attributesRecord.SubRecords.Add(descriptionRecord);
            attributesRecord.SubRecords.Add(versionRecord);
            attributesRecord.SubRecords.Add(timestampRecord);

            // Params is keyed by CogFieldNameConstants.Params, while Attributes uses a literal
            // string, and the accessors and CheckStructure use the same keys.
            ICogRecord paramsRecord = new CogRecord
                (CogFieldNameConstants.Params,
                null,
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.Params);
            ICogRecord inputsRecord = new CogRecord
                (CogFieldNameConstants.Inputs,
                null,
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.Inputs);
            // InputImage starts with a null value. CheckStructure only validates it when the
            // subrecord exists and is a CogImageReferenceRecord.
            ICogRecord inputImageRecord = new CogRecord
                (CogFieldNameConstants.InputImage,
                typeof(ICogImage),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.InputImage);
            ICogRecord expectedOutputsRecord = new CogRecord
                (CogFieldNameConstants.ExpectedOutputs,
                null,
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.ExpectedOutputs);
            ICogRecord gradeRecord = new CogRecord
                (CogFieldNameConstants.Grade,
                typeof(string),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.Grade);
            ICogRecord expectedRunStatusRecord = new CogRecord
                (CogFieldNameConstants.ExpectedRunStatus,
                null,
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                null,
                CogFieldNameConstants.ExpectedRunStatus);
            // The expected simple result defaults to Accept, and the expected Grade defaults to
            // null.
            ICogRecord simpleResultRecord = new CogRecord
                (CogFieldNameConstants.SimpleResult,
                typeof(CogVerificationSimpleResultConstants),
                CogRecordUsageConstants.OriginalInspectionRecord |
                CogRecordUsageConstants.VisionVerifierResult,
                true,
                CogVerificationSimpleResultConstants.Accept,
                CogFieldNameConstants.SimpleResult);
            // The resulting tree is root → Attributes {Name, Description, Version,
            // CreationTimestamp} and Params {ExpectedOutputs {Grade}, ExpectedRunStatus
            // {SimpleResult}, Inputs {InputImage}}. No Results subrecord is created, so
            // ContainsResults is false on a default-built record.
            inputsRecord.SubRecords.Add(inputImageRecord);
            expectedOutputsRecord.SubRecords.Add(gradeRecord);
            paramsRecord.SubRecords.Add(expectedOutputsRecord);
            expectedRunStatusRecord.SubRecords.Add(simpleResultRecord);
            paramsRecord.SubRecords.Add(expectedRunStatusRecord);
            paramsRecord.SubRecords.Add(inputsRecord);
            mRecord.SubRecords.Add(attributesRecord);
            mRecord.SubRecords.Add(paramsRecord);
		}

        /// <summary>
        /// A wrapper for the Attributes record subtree.
        /// </summary>
        public CogVerificationAttributesContainer Attributes
		{
			get
			{
				// The getter indexes SubRecords directly without checking the key first, so
				// callers such as CheckStructure test ContainsAttributes before touching it.
				if (mAttributes == null)
				{
					mAttributes = new CogVerificationAttributesContainer(mRecord.SubRecords["Attributes"]);
				}
				return mAttributes;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsAttributes()
        {
            return Contains("Attributes");
        }
        /// <summary>
        /// A wrapper for the Params record subtree.
        /// </summary>
        public CogVerificationParamsContainer Params
		{
			get
			{
				if (mParams == null)
				{
					mParams = new CogVerificationParamsContainer(mRecord.SubRecords[CogFieldNameConstants.Params]);
				}
				return mParams;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsParams()
        {
            return Contains(CogFieldNameConstants.Params);
        }
        /// <summary>
        /// A wrapper for the Results record subtree.
        /// </summary>
        public CogVerificationResultsContainer Results
		{
			get
			{
				if (mResults == null)
				{
					// Results is only present in records that already carry it. Check
					// ContainsResults before using this accessor, since CheckStructure does not
					// require it.
					mResults = new CogVerificationResultsContainer(mRecord.SubRecords[CogFieldNameConstants.Results]);
				}
				return mResults;
			}
		}

        /// <summary>
        /// Check if the contains field with the specified key.
        /// </summary>
        public bool ContainsResults()
        {
            return Contains(CogFieldNameConstants.Results);
        }

        /// <summary>
        /// Verifies that this CogVerificationData data structure contains the required subrecords.
        /// </summary>
        public void CheckStructure()
		{
			// A record loaded from disk may be null, so this check comes first. Every later check
			// dereferences Record.
			if (Record == null)
			{
				throw new CogInvalidStructureException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkVerificationData_NullRecord"));
			}

			if (Record.RecordKey == null)
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_InvalidField", "Toplevel", "RecordKey"));
			}

			// The order matters: each parent's Contains check runs before its accessor is used for
			// the child checks. Moving a child check above its parent check would index a missing
			// key instead of producing the structure exception.
			if (!ContainsAttributes())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Attributes"));
			}
			// The Attributes children are checked in the order CreationTimestamp, Description,
			// Name, Version. Only the first missing one is reported.
			if (!Attributes.ContainsCreationTimestamp())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Attributes.CreationTimestamp"));
			}
			if (!Attributes.ContainsDescription())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Attributes.Description"));
			}
			if (!Attributes.ContainsName())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Attributes.Name"));
			}
			if (!Attributes.ContainsVersion())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Attributes.Version"));
			}
			if (!ContainsParams())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, CogFieldNameConstants.Params));
			}
			// Params children must all exist before the grandchildren SimpleResult and Grade are
			// checked through the cached wrappers.
			if (!Params.ContainsExpectedOutputs())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Params.ExpectedOutputs"));
			}
			if (!Params.ContainsExpectedRunStatus())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Params.ExpectedRunStatus"));
			}
			if (!Params.ContainsInputs())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Params.Inputs"));
			}
			// Results is not validated at all, so a record without Results passes.
			if (!Params.ExpectedRunStatus.ContainsSimpleResult())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Params.ExpectedRunStatus.SimpleResult"));
			}
			if (!Params.ExpectedOutputs.ContainsGrade())
			{
				throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_MissingSubRecord", Record.RecordKey, "Params.ExpectedOutputs.Grade"));
			}

			// InputImage is optional. When present and backed by a CogImageReferenceRecord, its
			// image filename is checked, and any exception from that check is converted into a
			// structure exception.
			if (Params.Inputs.ContainsInputImage())
			{
				CogImageReferenceRecord implRecord = Params.Inputs.InputImage.Record as CogImageReferenceRecord;
				if (implRecord != null)
				{
					try
					{
						implRecord.CheckImageFilename();
					}
					catch (Exception ex)
					{
						// Only the inner exception's message is kept, combined with the root key,
						// so the original exception type and stack are not carried along.
						throw new CogInvalidStructureException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkVerificationData_ReferencedImageInvalid", mRecord.RecordKey, ex.Message));
					}
				}
			}
		}
	}
}
