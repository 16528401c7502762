using System;

namespace Cognex.Designer.Core.FluentOperations
{
	/// <summary>
	/// # DEPRECATED #<para />
	/// Helper class providing error checking for a result. Originally used with Diagnostics.Try,
	/// no error handling operations are provided with Diagnostics.TryCatch.
	/// </summary>
	public class ErrorResult<T>
	{
		/// <summary>
		/// All three fields are readonly, so an instance never changes after construction.
		/// </summary>
		private readonly bool isHandled;
		private readonly T result;
		private readonly Exception exception;

		/// <summary>
		/// Specifies whether the error within this result has been handled 
		/// </summary>
		public bool IsHandled
		{
			get
			{
				return isHandled;
			}
		}

		/// <summary>
		/// The return value of the action, evaluated synchronously 
		/// <para>Will be the return value of the <code>Func</code> or <code>default</code> if the 
		/// action was terminated by an exception</para>
		/// </summary>
		public T Result
		{
			get
			{
				return result;
			}
		}

		/// <summary>
		/// Exception thrown from evaluating the delegated action
		/// </summary>
		public Exception Exception
		{
			get
			{
				return exception;
			}
		}

		/// <summary>
		/// Creates a result object of an action that the exception ended; the result is the default.
		/// </summary>
		public ErrorResult(Exception exception)
			: this(default(T), exception)
		{
		}

		/// <summary>
		/// Creates a result object, normally by the <code>Diagnostics.Try</code> methods
		/// </summary>
		/// <param name="result">Result that will be returned from Try action</param>
		/// <param name="exception">Exception if occurred, otherwise null</param>
		public ErrorResult(T result, Exception exception)
		{
			// The constructor stores the exception and result as given without checking either, so
			// a null exception or a default result are both kept unchanged.
			this.exception = exception;
			// The flag is set false here and the field is readonly with no setter, so IsHandled is
			// always false for every instance.
			isHandled = false;
			this.result = result;
		}
	}
}
