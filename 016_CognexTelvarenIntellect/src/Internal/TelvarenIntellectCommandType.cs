namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Specifies the IS protocol type.
	/// </summary>
	internal enum TelvarenIntellectCommandType 
	    : byte
	{
		/// <summary>
		/// Reply.  The Intellect posts a reply when an expected error is encountered or to acknowledge a non-communications command code.
		/// </summary>
		Reply			= 0xA8,
		/// <summary>
		/// End Reply.  The Intellect posts a reply when the smart command processor ends.
		/// </summary>
		EndReply		= 0xA9,
		/// <summary>
		/// Request.  The Intellect posts a request for a command to be executed, such as request an inspection result, inspection image, system state or real-time clock setting.
		/// </summary>
		Request			= 0xAA,
		/// <summary>
		/// User.
		/// </summary>
		User            = 0x0D
		};
}
