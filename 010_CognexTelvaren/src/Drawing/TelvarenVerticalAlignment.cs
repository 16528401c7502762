namespace Cognex.Telvaren.Drawing
{
	public enum TelvarenVerticalAlignment
	{
		Top = 0,
		Center,
		Bottom,
		Stretch,
		/// <summary>
		/// Auto is last, so a value above Stretch means the alignment is decided elsewhere.
		/// </summary>
		Auto
	}
}
