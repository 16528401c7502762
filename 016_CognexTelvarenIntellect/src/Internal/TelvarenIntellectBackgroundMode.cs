namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Background connection information.
	/// </summary>
	internal struct TelvarenIntellectBackgroundMode
	{
		/// <summary>
		/// Number of connections.
		/// </summary>
		public byte ConnectionCount;
		/// <summary>
		/// Terminal identifier.
		/// </summary>
		public int TerminalId;
	}
}
