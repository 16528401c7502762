namespace Cognex.Designer.Core.Tracing
{
	/// <summary>
	/// The kind of a trace entry; its number opens the header that precedes the message on the channel.
	/// </summary>
	internal enum TracingKind
	{
		None,
		Bool,
		Double,
		Object,
		String,
		Cycle,
		CycleScope
	}
}
