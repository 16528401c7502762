namespace Cognex.VisionPro.Exceptions;

/// <summary>
/// this exception is thrown when the task-Load method fails to load an XML file.  The
/// failure is due to an invalid AQN string.
/// </summary>
/// <remarks>
/// <example>
/// <para>
/// Here is an example in which CogParseAQNException occurs:
/// </para>
/// 	<code>
/// try
/// {
///     //timer task is referencing the wrong acqfifo
///     m_CogPrio.Tasks.Clear();
///     m_CogPrio.Tasks.Load("Test.xml");
/// }
/// catch (CogParseAQNException exc)
/// {
///     System.Windows.Forms.MessageBox.Show(exc.ToString());
/// }
/// catch (System.Exception exc)
/// {
///     System.Windows.Forms.MessageBox.Show("Other exception: " + exc.ToString());
/// }
/// 	</code>
/// </example>
/// </remarks>
public class CogParseAQNException : CogException
{
	/// <summary>
	/// Only a parameterless constructor exists, so no message or inner exception can be given.
	/// </summary>
	public CogParseAQNException()
	  : base()
	{
	}
}
