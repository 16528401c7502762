using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogPrioInvalidLineException is the exception that is thrown when an invalid line is
/// specified.
/// </summary>
/// <remarks>
/// <example>
/// <para>
/// Here is an example in which CogPrioInvalidLineException occurs:
/// </para>
/// <code>
/// try
/// {
///     m_CogPrio.Inputs0[32].State = CogPrioLineStateConstants.On;
/// }
/// catch (CogPrioInvalidLineException exc)
/// {
///     System.Diagnostics.Debug.WriteLine(&quot;CogPrioInvalidLineException detected: &quot; + exc.ToString());
/// }
/// catch (System.Exception exc2)
/// {
///     System.Diagnostics.Debug.WriteLine(&quot;Unknown exception detected: &quot; + exc2.ToString());
/// }
/// </code>
/// </example>
/// </remarks>
public class CogPrioInvalidLineException : CogException
{
	/// <summary>
	/// Thrown for line numbers outside 0 to 31 or outside the board's line count.
	/// </summary>
	public CogPrioInvalidLineException() : base()
	{
	}

	public CogPrioInvalidLineException(string msg) : base(msg)
  {
  }

	public CogPrioInvalidLineException(string msg, System.Exception innerExc) : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Restores serialized exception data through the base class.
	/// </summary>
	protected CogPrioInvalidLineException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
