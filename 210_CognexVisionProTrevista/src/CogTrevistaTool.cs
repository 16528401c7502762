/*
 * A vision tool that runs a CogTrevista parameter object on one IPellaRioData input and keeps the
 * CogTrevistaResult it returns. InternalRun clears the previous result, snapshots the input for
 * diagnostics according to the diagnostic enable bits, checks that input and run parameters are
 * present, then stores what RunParams.Execute returns. The record-building overrides later read
 * these same fields: the current record shows the live input, and the last-run record shows the
 * snapshot plus each non-null result image whose enable bit is set. Property setters and the run
 * report changes to the base class through OnChanged with the Sf bit masks.
 */
namespace Cognex.VisionPro.Trevista
{
	/// <summary>
	///Trevista tool that wraps the Cognex.VisionPro.Trevista framework.
	///To invoke the tool, set/bind the InputImage property to a <see cref="Cognex.VisionPro.IPellaRioData"/> object.
	///The <see cref="Cognex.VisionPro.Trevista.CogTrevistaTool.RunParams">RunParams</see> property must be set to a valid
	///<see cref="Cognex.VisionPro.Trevista.CogTrevista"/> object.
	/// </summary>
	[System.Serializable(), System.ComponentModel.Editor("Cognex.VisionPro.Trevista.CogTrevistaEditV2, Cognex.VisionPro.Trevista.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"), Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage"), Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1, "Result.DepthImage", "Result.DepthImage"), Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(2, "Result.ContourImage", "Result.ContourImage"), Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0, "Result.GreyscaleImage", "Result.GreyscaleImage")]
	public class CogTrevistaTool : Cognex.VisionPro.Implementation.CogToolBase
	{
		// *********************************************************************
		// Serialization constants
		// Serialization flag 1L is actually stored in CogToolBase
		// Serialization flag 0x2L is actually stored in CogToolBase
		private const long Sf0 = 1L << 5;
		/// <summary>
		/// Each flag has its own bit above those the base class keeps, so several can be ORed into
		/// one OnChanged call.
		/// </summary>
		public const long SfLastRunRecordEnable = 1L << 5;
		public const long SfLastRunRecordDiagEnable = 1L << 6;
		public const long SfCurrentRecordEnable = 1L << 7;
		public const long SfRunParams = 1L << 8;
		public const long SfInputImage = 1L << 9;
		public const long SfResult = 1L << 10;
		/// <summary>
		/// First unused bit, from which further flags can continue.
		/// </summary>
		protected const long SfNextSf = 1L << 11;

		/// <summary>
		/// Supplies the Execute call that produces the result; InternalRun throws when this is
		/// null.
		/// </summary>
		Cognex.VisionPro.Trevista.CogTrevista mRunParams;
		[Cognex.VisionPro.CogSerializationOptions(Cognex.VisionPro.CogSerializationOptionsConstants.InputImages)]
		Cognex.VisionPro.IPellaRioData mInputImage;
		[Cognex.VisionPro.CogSerializationOptions(Cognex.VisionPro.CogSerializationOptionsConstants.Results)]
		Cognex.VisionPro.Trevista.CogTrevistaResult mResult;
		/// <summary>
		/// Input captured at the start of the last run and used only for the diagnostic sub-record;
		/// it is either the input reference itself or a clone, depending on the diagnostic bits.
		/// </summary>
		[Cognex.VisionPro.CogSerializationOptions(Cognex.VisionPro.CogSerializationOptionsConstants.Results)]
		Cognex.VisionPro.IPellaRioData mLastRunInputImage;

		protected CogTrevistaTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
		}

		/// <summary>
		/// Copies each non-null field of the other tool through the parameter and result copy
		/// constructors or VisionDataClone; fields that are null in the source stay null.
		/// </summary>
		public CogTrevistaTool(Cognex.VisionPro.Trevista.CogTrevistaTool other) : base(other)
		{
			mRunParams = default;
			mInputImage = default;
			mResult = default;
			mLastRunInputImage = default;

			// The flag becomes true only after every copy succeeds; if any step throws, the
			// finally block disposes the partly built tool before the exception leaves the
			// constructor.
			var disposeOnError = false;
			try
			{

				if (other.mRunParams != null)
				{
					mRunParams = new Cognex.VisionPro.Trevista.CogTrevista(other.mRunParams);
				}
				if (other.mInputImage != null)
				{
					mInputImage = VisionDataClone(other.mInputImage);
				}
				if (other.mLastRunInputImage != null)
				{
					mLastRunInputImage = VisionDataClone(other.mLastRunInputImage);
				}
				if (other.mResult != null)
				{
					mResult = new Cognex.VisionPro.Trevista.CogTrevistaResult(other.mResult);
				}

				disposeOnError = true;

			}
			finally
			{
				if (!disposeOnError)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// A new tool starts with fresh default parameters and no input, result or last-run
		/// snapshot.
		/// </summary>
		public CogTrevistaTool()
		{
			mRunParams = new Cognex.VisionPro.Trevista.CogTrevista();
			mInputImage = default;
			mResult = default;
			mLastRunInputImage = default;

			var disposeOnError = false;
			try
			{

				// These defaults put the input in the current record, the first five result images
				// in the last-run record (31 is bits 1, 2, 4, 8 and 16), and a by-reference input
				// snapshot in the diagnostics.
				this.CurrentRecordEnable_ = 1;
				this.LastRunRecordEnable_ = 31;
				this.LastRunRecordDiagEnable_ = 1;
				this.LastRunLastRunRecordDiagEnable_ = 1;

				disposeOnError = true;

			}
			finally
			{
				if (!disposeOnError)
				{
					Dispose(true);
				}
			}
		}

		/// <summary>
		/// Returns a tool built by the copy constructor, so the clone holds its own copies of the
		/// parameters, images and result.
		/// </summary>
		protected override object Clone()
		{
			return new Cognex.VisionPro.Trevista.CogTrevistaTool(this);
		}

		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Normal)]
		public Cognex.VisionPro.Trevista.CogTrevistaCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				return (Cognex.VisionPro.Trevista.CogTrevistaCurrentRecordConstants)base.CurrentRecordEnable_;
			}
			set
			{
				// Comparing first means assigning the current value raises no notification; a real
				// change reports this property's flag together with base flag 1.
				if ((int)value != base.CurrentRecordEnable_)
				{
					base.CurrentRecordEnable_ = (int)value;
					OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfCurrentRecordEnable | 1L);
				}
			}
		}

		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Normal)]
		public Cognex.VisionPro.Trevista.CogTrevistaLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				return (Cognex.VisionPro.Trevista.CogTrevistaLastRunRecordConstants)base.LastRunRecordEnable_;
			}
			set
			{
				// Same pattern as CurrentRecordEnable, but the change is reported together with
				// base flag 2.
				if ((int)value != base.LastRunRecordEnable_)
				{
					base.LastRunRecordEnable_ = (int)value;
					OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfLastRunRecordEnable | 2L);
				}
			}
		}


		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Normal)]
		public Cognex.VisionPro.Trevista.CogTrevistaLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				return (Cognex.VisionPro.Trevista.CogTrevistaLastRunRecordDiagConstants)base.LastRunRecordDiagEnable_;
			}
			set
			{
				// Unlike the two setters above, only this property's own flag is reported, with no
				// base flag ORed in.
				if ((int)value != base.LastRunRecordDiagEnable_)
				{
					base.LastRunRecordDiagEnable_ = (int)value;
					OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfLastRunRecordDiagEnable);
				}
			}
		}

		/// <summary>
		///The <see cref="Cognex.VisionPro.IPellaRioData">object</see> that is processed
		/// when the tool runs.
		///</summary>
		/// <seealso cref="Cognex.VisionPro.IPellaRioData"/>
		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Bold)]
		public new Cognex.VisionPro.IPellaRioData InputImage
		{
			get
			{
				return mInputImage;
			}
			set
			{
				// Comparison is by reference, so assigning a different object with equal contents
				// still counts as a change.
				if (!object.ReferenceEquals(value, mInputImage))
				{
					mInputImage = value;
					OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfInputImage | 1L);
				}
			}
		}

		/// <summary>
		/// The <see cref="Cognex.VisionPro.Trevista.CogTrevista">object</see> that holds the run time
		/// parameters for the tool.
		/// </summary>
		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Bold)]
		public Cognex.VisionPro.Trevista.CogTrevista RunParams
		{
			get
			{
				return mRunParams;
			}
			set
			{
				if (!object.ReferenceEquals(value, mRunParams))
				{
					mRunParams = value;
					OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfRunParams);
				}
			}
		}

		/// <summary>
		/// Gets the result of the last run
		/// </summary>
		[Cognex.VisionPro.Implementation.CogFilterThreshold(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Bold)]
		public Cognex.VisionPro.Trevista.CogTrevistaResult Result
		{
			// Null until a run completes and reset to null at the start of every run, so a run
			// that throws leaves it null.
			get
			{
				return mResult;
			}
		}

		protected override void InternalCreateCurrentRecord(Cognex.VisionPro.ICogRecord newRecord, int currentRecordEnable)
		{
			// Bit 1 of the enable value adds the live input as an Input sub-record keyed
			// InputImage.
			if ((currentRecordEnable & 1) != 0)
			{
				var rec = "InputImage";
				Cognex.VisionPro.ICogRecord sub_rec = new Cognex.VisionPro.CogRecord(rec, typeof(Cognex.VisionPro.IPellaRioData), Cognex.VisionPro.CogRecordUsageConstants.Input, false, InputImage, rec);
				newRecord.SubRecords.Add(sub_rec);
			}
		}

		protected override void InternalCreateLastRunRecord(Cognex.VisionPro.ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
		{
			// Either diagnostic bit adds the cached last-run input; with both bits clear, the
			// cache was left null by ClearLastRunCache but the sub-record is still skipped.
			if ((((lastRunRecordDiagEnable & 1) != 0) || (((lastRunRecordDiagEnable >> 1) & 1) != 0)))
			{
				var rec = "InputImage";
				Cognex.VisionPro.ICogRecord sub_rec = new Cognex.VisionPro.CogRecord(rec, typeof(Cognex.VisionPro.IPellaRioData), Cognex.VisionPro.CogRecordUsageConstants.Diagnostic, false, mLastRunInputImage, rec);
				newRecord.SubRecords.Add(sub_rec);
			}

			// Add result images
			var result = mResult;
			// Each enable bit maps to one result image, from 1 for greyscale up to 256 for the
			// fourth shading image; for example 31 requests greyscale, depth, contour and both
			// shape images, and AddResultImageRecord drops any of them that are null.
			if (result != null)
			{
				if ((lastRunRecordEnable & 1) != 0)
				{
					AddResultImageRecord(result.GreyscaleImage, "OutputGreyscaleImage", newRecord);
				}
				if ((lastRunRecordEnable & 2) != 0)
				{
					AddResultImageRecord(mResult.DepthImage, "OutputDepthImage", newRecord);
				}
				if ((lastRunRecordEnable & 4) != 0)
				{
					AddResultImageRecord(mResult.ContourImage, "OutputContourImage", newRecord);
				}
				if ((lastRunRecordEnable & 8) != 0)
				{
					AddResultImageRecord(mResult.ShapeHorizontalImage, "OutputShapeHorizontalImage", newRecord);
				}
				if ((lastRunRecordEnable & 16) != 0)
				{
					AddResultImageRecord(mResult.ShapeVerticalImage, "OutputShapeVerticalImage", newRecord);
				}
				if ((lastRunRecordEnable & 32) != 0)
				{
					AddResultImageRecord(mResult.ShadingImage1, "OutputShadingImage1", newRecord);
				}
				if ((lastRunRecordEnable & 64) != 0)
				{
					AddResultImageRecord(mResult.ShadingImage2, "OutputShadingImage2", newRecord);
				}
				if ((lastRunRecordEnable & 128) != 0)
				{
					AddResultImageRecord(mResult.ShadingImage3, "OutputShadingImage3", newRecord);
				}
				if ((lastRunRecordEnable & 256) != 0)
				{
					AddResultImageRecord(mResult.ShadingImage4, "OutputShadingImage4", newRecord);
				}
			}
		}

		/// <summary>
		/// Returns Accept whenever it finishes; missing input or missing parameters are reported by
		/// throwing instead of by a result code.
		/// </summary>
		protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref string msg)
		{
			// Reset results
			if ((mResult != null))
			{
				mResult = default;
				OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfResult);
			}

			// The snapshot is taken before the null checks, so it belongs to this attempt even if
			// the run then throws, and stays null when there is no input.
			ClearLastRunCache();
			CacheLastRunData();

			OnChanged(2L);

			// Run parameters
			var inputs = mInputImage;
			if (inputs == null)
				throw new System.ArgumentNullException("InputImage");
			var runParams = mRunParams;
			if (runParams == null)
				throw new Cognex.VisionPro.Exceptions.CogOperatorNoRunParamsException();

			// Run
			mResult = runParams.Execute(inputs);
			OnChanged(Cognex.VisionPro.Trevista.CogTrevistaTool.SfResult);

			return Cognex.VisionPro.CogToolResultConstants.Accept;
		}

		private void ClearLastRunCache()
		{
			mLastRunInputImage = default;
		}

		/// <summary>
		/// Fills mLastRunInputImage from the current input according to LastRunRecordDiagEnable_;
		/// does nothing when there is no input.
		/// </summary>
		private void CacheLastRunData()
		{
			var inputImg = mInputImage;
			if (inputImg != null)
			{
				var diagEnable = LastRunRecordDiagEnable_;
				var doInputImg = (diagEnable & 1) != 0;
				var doResultImg = (((diagEnable >> 1) & 1) != 0);

				// Bit 1 keeps the input reference itself, so later changes to that object show in
				// the diagnostic record; bit 2 alone stores a clone instead, and when bit 1 is set
				// bit 2 has no effect.
				if (doInputImg)
				{
					mLastRunInputImage = inputImg;
				}
				else if (doResultImg)
				{
					// An input that is not ICloneable cannot be snapshotted under bit 2 and is
					// treated as an internal error, which aborts the run before any result is
					// produced.
					if (inputImg is System.ICloneable cloneable)
					{
						mLastRunInputImage = cloneable.Clone() as Cognex.VisionPro.IPellaRioData;
					}
					else
					{
						throw new Cognex.VisionPro.Exceptions.CogInternalErrorException();
					}
				}
			}
		}

		/// <summary>
		/// Adds one Result sub-record keyed by sKey for a non-null image; null images add nothing,
		/// so absent outputs leave no empty entries.
		/// </summary>
		void AddResultImageRecord(Cognex.VisionPro.ICogImage aImg, string sKey, Cognex.VisionPro.ICogRecord aRec)
		{
			if (aImg != null)
			{
				var pRec = new Cognex.VisionPro.CogRecord(sKey, typeof(Cognex.VisionPro.ICogImage), Cognex.VisionPro.CogRecordUsageConstants.Result, false, aImg, sKey);
				aRec.SubRecords.Add(pRec);
			}
		}

		/// <summary>
		/// Null input returns null, and non-cloneable input throws. If Clone returns something that
		/// is not IPellaRioData, the method returns null.
		/// </summary>
		Cognex.VisionPro.IPellaRioData VisionDataClone(Cognex.VisionPro.IPellaRioData src)
		{
			if (src == null)
			{
				return null;
			}

			// A non-cloneable input throws rather than being shared by reference with the copy.
			var cloneable = src as System.ICloneable;
			if (cloneable == null)
			{
				throw new Cognex.VisionPro.Exceptions.CogInternalErrorException();
			}
			return cloneable.Clone() as Cognex.VisionPro.IPellaRioData;
		}
	}
}
