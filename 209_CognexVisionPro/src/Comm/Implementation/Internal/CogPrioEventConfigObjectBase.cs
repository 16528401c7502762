using System;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Comm.Implementation.Internal;

/// <summary>
/// Holds a validation result that is marked NonSerialized, so a deserialized object starts with no
/// value from the stream.
/// </summary>
public abstract class CogPrioEventConfigObjectBase : CogSerializableChangedEventBase
{
	/// <summary>
	/// The initializer does not run under the serialization constructor, so mValid can be false
	/// after deserialization until SetValid is called.
	/// </summary>
	[NonSerialized]
	private bool mValid = true;
	[NonSerialized]
	private string[] mValidationErrorMsg;

#region StateFlags
	/// <summary>
	/// Valid and message flags use 0x1 and 0x2; subclasses start theirs at 0x4 through SfNextSf.
	/// </summary>
	private const long Sf0 = 0x0001;

	/// <summary>
	/// A constant containing a flag that indicates whether the
	/// <see cref="CogPrioEventConfigObjectBase.Valid">Valid</see> has changed
	/// Note: It is instance specific, not serialized state and must be set on deserialization and deserializaiton.
	/// </summary>
	public const long SfValid = Sf0 << 0;
	/// <summary>
	/// A constant containing a flag that indicates whether the
	/// <see cref="CogPrioEventConfigObjectBase.ValidationErrorMsg">ValidationError</see> has changed
	/// during unopened deserialization.
	/// Note: It is instance specific, not serialized state and must be set on deserialization and deserializaiton.
	/// </summary>
	public const long SfValidationErroMsg = Sf0 << 1;

	/// <summary>
	/// A constant that defines the next derived class's state flag start value.
	/// </summary>
	protected const long SfNextSf = Sf0 << 2;
#endregion //StateFlags

	/// <summary><see cref="CogPrioEventConfigObjectBase"/> constructor</summary>
	public CogPrioEventConfigObjectBase() : base()
	{
	}

	/// <summary>
	/// Initializes a new instance of the CogPrioEventConfigObjectBase class with serialized data.
	/// </summary>
	protected CogPrioEventConfigObjectBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
	{
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void SetValid(bool valid, params string[] validationErrorMsg)
	{
		bool validChanged = mValid != valid;
		// Reference comparison, so passing a new array with the same text still counts as a
		// change.
		bool msgChanged = mValidationErrorMsg != (valid ? null : validationErrorMsg);
		mValid = valid;
		// A valid state always drops the messages, whatever array was passed.
		mValidationErrorMsg = valid ? null : validationErrorMsg;
		long changedFlags = (validChanged ? SfValid : 0L) | (msgChanged ? SfValidationErroMsg : 0L);
		// One OnChanged call carries both flags when both changed.
		if (changedFlags > 0L)
		{
			OnChanged(changedFlags);
		}
	}

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public void SetValid()
	{
		//restore to default values
		SetValid(true, null);
	}

	public virtual bool Valid
	{
		get { return mValid; }
	}

	public virtual string[] ValidationErrorMsg
	{
		get { return mValidationErrorMsg; }
	}
}
