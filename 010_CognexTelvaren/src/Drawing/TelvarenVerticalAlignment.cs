namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenVerticalAlignment
	{
		Top = 0,
		Center,
		Bottom,
		Stretch,
		/// <summary>
		/// Auto follows Stretch; the names after Auto are the other alignments the callers use.
		/// </summary>
		Auto,
		Automatic,
		Baseline,
		Fill,
		Middle,
		Near,
		UseDefault
	}
}
