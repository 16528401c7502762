/*
 * Wraps an error message as verification data by storing it as the content of a String-typed
 * record.
 */
namespace Cognex.VisionPro.Inspection.Implementation.Internal
{
	using System;
	using Cognex.VisionPro;

	internal class CogVerificationDataError : Cognex.VisionPro.Inspection.CogVerificationData
	{
		public CogVerificationDataError(String message)
			: base( new Cognex.VisionPro.Implementation.CogRecord("", typeof(String), CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Input | CogRecordUsageConstants.Result, false, message, "") )
		{
		}

		public String Message
		{
			get
			{
				// The as cast yields null instead of throwing when the record's content is not a
				// String.
				return Record.Content as String;
			}
		}
	}
}
