/*
 * Holds the outcome of fielding one OCR line as a read-only list of position results plus an
 * accepted flag. The constructor that takes the unmanaged result lines up the classifier results
 * from before fielding with those after it. Each output position is paired with the input position
 * the unmanaged result maps it to, and input positions left unmapped become entries of their own,
 * so the list can be longer than either side. The other constructors build an empty result or a
 * shallow copy. GetString joins the per-position strings. After Dispose, Accepted throws
 * ObjectDisposedException, while GetString throws InvalidOperationException because the list is
 * then null.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace Cognex.VisionPro.OCRMax
{
	[Serializable]
	[DefaultMember("Item")]
	public class CogOCRMaxFieldingLineResult : CogReadOnlyCollection<CogOCRMaxFieldingPositionResult>, IDisposable
	{
		/// <summary>
		/// Not serialized; the deserialization and copy constructors set it to false.
		/// </summary>
		[NonSerialized]
		private bool mIsDisposed;

		private bool mAccepted;

		/// <summary>
		/// Both classifier line results must be non-null. Their position counts must equal the
		/// sizes of the input and output status vectors, otherwise InvalidOperationException is
		/// thrown after the statuses have been read.
		/// </summary>
		internal unsafe CogOCRMaxFieldingLineResult(global::ccOCRDictionaryResult* norbelorFieldingResult, CogOCRMaxClassifierLineResult preFieldingClassifierLineResult, CogOCRMaxClassifierLineResult postFieldingClassifierLineResult)
		{
			if (preFieldingClassifierLineResult == null)
			{
				throw new ArgumentNullException("PreFieldingClassifierLineResult");
			}
			if (postFieldingClassifierLineResult == null)
			{
				throw new ArgumentNullException("PostFieldingClassifierLineResult");
			}
			// The accepted flag comes from Module1.bti applied to the unmanaged result.
			mAccepted = Module1.bti(norbelorFieldingResult);
			List<CogOCRMaxFieldingStatusConstants> statusList = new List<CogOCRMaxFieldingStatusConstants>();
			// Builds one status per pre-fielding position: each PositionStatus from Module1.bot is
			// passed through Module1.azd to get a CogOCRMaxFieldingStatusConstants.
			global::ReservedBlock05* rawStatus = Module1.boc(norbelorFieldingResult);
			int inputVectorSize = (int)Module1.bou(rawStatus);
			for (int n = 0; n < inputVectorSize; n++)
			{
				global::ccOCRDictionaryDefs.PositionStatus* inputStatus = Module1.bot(rawStatus, (ulong)n);
				statusList.Add(Module1.azd(*inputStatus));
			}
			// Reads the post-fielding statuses the same way from the second vector, indexed by
			// output position.
			global::ReservedBlock05* rawVoter = Module1.bod(norbelorFieldingResult);
			List<CogOCRMaxFieldingStatusConstants> list = new List<CogOCRMaxFieldingStatusConstants>();
			int outputVectorSize = (int)Module1.bou(rawVoter);
			for (int n = 0; n < outputVectorSize; n++)
			{
				global::ccOCRDictionaryDefs.PositionStatus* outputStatus = Module1.bot(rawVoter, (ulong)n);
				list.Add(Module1.azd(*outputStatus));
			}
			CogOCRMaxClassifierPositionResult[] preFieldingResults = preFieldingClassifierLineResult.ToArray();
			CogOCRMaxClassifierPositionResult[] postFieldingResults = postFieldingClassifierLineResult.ToArray();
			int inputLength = preFieldingResults.Length;
			if (inputLength != inputVectorSize)
			{
				throw new InvalidOperationException("input size mismatch");
			}
			int outputLength = postFieldingResults.Length;
			if (outputLength != outputVectorSize)
			{
				throw new InvalidOperationException("output size mismatch");
			}
			List<CogOCRMaxFieldingPositionResult> positionResults = new List<CogOCRMaxFieldingPositionResult>();
			// lastInputIndex is the highest input position already placed. Before each output
			// entry, the inputs between it and the mapped index are emitted with only their input
			// status and pre-fielding result.
			int lastInputIndex = -1;
			// Example: four inputs and three outputs mapped to 0, -1 and 3 give out0+in0, then
			// out1 alone, then in1, then in2, then out2+in3. That is five entries, with nothing
			// left for the trailing loop. Entries stay in input order as long as the mapped
			// indices rise.
			for (int outputIndex = 0; outputIndex < outputLength; outputIndex++)
			{
				int inputIndex = Module1.btj(norbelorFieldingResult, outputIndex);
				for (int skippedIndex = lastInputIndex + 1; skippedIndex < inputIndex; skippedIndex++)
				{
					CogOCRMaxFieldingPositionResult skippedResult = new CogOCRMaxFieldingPositionResult();
					skippedResult.SetStatus(statusList[skippedIndex]);
					skippedResult.SetPreFieldingClassifierResult(preFieldingResults[skippedIndex]);
					positionResults.Add(skippedResult);
					lastInputIndex = skippedIndex;
				}
				CogOCRMaxFieldingPositionResult matchedResult = new CogOCRMaxFieldingPositionResult();
				// A matched entry takes its status from the output vector, not the input one.
				matchedResult.SetStatus(list[outputIndex]);
				matchedResult.SetPostFieldingClassifierResult(postFieldingResults[outputIndex]);
				// A negative mapped index leaves the entry without a pre-fielding result and
				// leaves lastInputIndex unchanged, so the next skipped range starts after the last
				// placed input.
				if (inputIndex >= 0)
				{
					matchedResult.SetPreFieldingClassifierResult(preFieldingResults[inputIndex]);
					lastInputIndex = inputIndex;
				}
				positionResults.Add(matchedResult);
			}
			// Inputs after the last mapped one are appended with only their input status and
			// pre-fielding result.
			for (int i = lastInputIndex + 1; i < inputLength; i++)
			{
				CogOCRMaxFieldingPositionResult remainingResult = new CogOCRMaxFieldingPositionResult();
				remainingResult.SetStatus(statusList[i]);
				remainingResult.SetPreFieldingClassifierResult(preFieldingResults[i]);
				positionResults.Add(remainingResult);
			}
			mInnerList = new global::System.Collections.ObjectModel.ReadOnlyCollection<CogOCRMaxFieldingPositionResult>(positionResults);
		}

		/// <summary>
		/// An empty, not-accepted result; GetString on it returns an empty string.
		/// </summary>
		internal CogOCRMaxFieldingLineResult()
		{
			mIsDisposed = false;
			mAccepted = false;
			List<CogOCRMaxFieldingPositionResult> cogOCRMaxFieldingPositionResults = new List<CogOCRMaxFieldingPositionResult>();
			mInnerList = new global::System.Collections.ObjectModel.ReadOnlyCollection<CogOCRMaxFieldingPositionResult>(cogOCRMaxFieldingPositionResults);
		}

		protected CogOCRMaxFieldingLineResult(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			mIsDisposed = false;
		}

		/// <summary>
		/// Shallow copy: the new result holds the same position result objects as other, in the
		/// same order.
		/// </summary>
		public CogOCRMaxFieldingLineResult(CogOCRMaxFieldingLineResult other)
		{
			mIsDisposed = false;
			if (other == null)
			{
				throw new ArgumentNullException("other");
			}
			mAccepted = other.mAccepted;
			List<CogOCRMaxFieldingPositionResult> cogOCRMaxFieldingPositionResults = new List<CogOCRMaxFieldingPositionResult>();
			using (IEnumerator<CogOCRMaxFieldingPositionResult> enumerator = other.mInnerList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CogOCRMaxFieldingPositionResult current = enumerator.Current;
					cogOCRMaxFieldingPositionResults.Add(current);
				}
			}
			mInnerList = new global::System.Collections.ObjectModel.ReadOnlyCollection<CogOCRMaxFieldingPositionResult>(cogOCRMaxFieldingPositionResults);
		}

		private void DisposeManaged()
		{
			ReleaseResources();
		}

		/// <summary>
		/// Drops the list only on the first call; later calls just keep the flag set.
		/// </summary>
		private void ReleaseResources()
		{
			if (!mIsDisposed)
			{
				mInnerList = null;
			}
			mIsDisposed = true;
		}

		public bool Accepted
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				if (mIsDisposed)
				{
					throw new global::System.ObjectDisposedException("Accepted");
				}
				return mAccepted;
			}
		}

		/// <summary>
		/// Passes ? as the marker to every position.
		/// </summary>
		public string GetString()
		{
			return GetString("?");
		}

		/// <summary>
		/// A null or empty marker throws ArgumentException. Positions are joined in list order with
		/// no separator, each using the marker, and a null position throws
		/// InvalidOperationException.
		/// </summary>
		public string GetString(string unknownCharacterMarker)
		{
			if (string.IsNullOrEmpty(unknownCharacterMarker))
			{
				throw new ArgumentException("mInnerList cannot be null or empty");
			}
			// No disposed check precedes this, so after Dispose the null list produces
			// InvalidOperationException.
			if (mInnerList == null)
			{
				throw new InvalidOperationException(string.Format("A {0} which contains a null {1} cannot be converted to a string.", GetType().Name, "mInnerList"));
			}
			StringBuilder stringBuilder = new StringBuilder();
			using (IEnumerator<CogOCRMaxFieldingPositionResult> enumerator = mInnerList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CogOCRMaxFieldingPositionResult current = enumerator.Current;
					if (current == null)
					{
						throw new InvalidOperationException(string.Format("A {0} which contains a null {1} cannot be converted to a string.", "CogOCRMaxFieldingLineResult", "PositionResult"));
					}
					stringBuilder.Append(current.GetString(unknownCharacterMarker));
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Either branch reaches ReleaseResources; the position results themselves are not
		/// disposed.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DisposeManaged();
			}
			else
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
