namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
	/// <summary>
	/// Tests a value that the user entered (such as a cell name) before it is applied.
	/// </summary>
	public interface IDataValidator<T>
	{
		/// <summary>True when the value may be applied.</summary>
		bool IsValid(T value);
	}

	/// <summary>
	/// The test of a <see cref="CallbackValidator{T}"/>: true when the value is valid, else false
	/// with the message that says why.
	/// </summary>
	public delegate bool ValidationCallback<T>(T value, out string messageIfNotValid);

	/// <summary>
	/// A validator whose test is a method of its owner.
	/// </summary>
	public class CallbackValidator<T> : IDataValidator<T>
	{
		private readonly ValidationCallback<T> callback;

		public CallbackValidator(ValidationCallback<T> callback)
		{
			this.callback = callback ?? throw new System.ArgumentNullException(nameof(callback));
		}

		public bool IsValid(T value)
		{
			string messageIfNotValid;
			return callback(value, out messageIfNotValid);
		}
	}
}
