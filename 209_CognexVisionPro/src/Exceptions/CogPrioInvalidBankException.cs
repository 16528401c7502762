using System.Runtime.Serialization;

namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// CogPrioInvalidBankException is the exception that is thrown when an invalid bank is
/// specified.
/// </summary>
/// <remarks>
/// <example>
/// <para>
/// Here is an example in which CogPrioInvalidBankException occurs:
/// </para>
/// <code>
/// try
/// {
///     // Output bank where an input bank is expected
///     CogPrioBoardInfo.IsInputBank(CogPrioBankConstants.OutputBank0, true);
/// }
/// catch (CogPrioInvalidBankException ex)
/// {
///     System.Windows.Forms.MessageBox.Show(&quot;CogPrioInvalidBankException detected: &quot; + ex.ToString());
/// }
/// catch (Exception ex)
/// {
///     System.Windows.Forms.MessageBox.Show(&quot;Unknown exception detected: &quot; + ex.ToString());
/// }
/// </code>
/// </example>
/// </remarks>
public class CogPrioInvalidBankException : CogException
{
	/// <summary>
	/// Thrown by the bank-type checks in CogPrioBoardInfo and by the event cause and response
	/// setters.
	/// </summary>
	public CogPrioInvalidBankException()
	  : base()
	{
	}
	public CogPrioInvalidBankException(string msg)
	  : base(msg)
	{
	}

	public CogPrioInvalidBankException(string msg, System.Exception innerExc)
	  : base(msg, innerExc)
	{
	}

	/// <summary>
	/// Lets the exception be rebuilt when it crosses a serialization boundary.
	/// </summary>
	protected CogPrioInvalidBankException(SerializationInfo info,
	  StreamingContext ctxt)
	  : base(info, ctxt)
	{
	}
}
