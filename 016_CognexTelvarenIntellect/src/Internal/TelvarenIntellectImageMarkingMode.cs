namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Selects which tool markings are drawn on an inspection image.
	/// </summary>
	internal enum TelvarenIntellectImageMarkingMode
		: short
	{
		/// <summary>
		/// All values are negative, so they cannot clash with non-negative values carried in the
		/// same short field.
		/// </summary>
		Custom				= -10,
		FailTools			= -9,
		PassTools			= -7,
		PassFailTools		= -6,
		AllTools			= -5,
		ToolSpecific		= -4,
		InactiveTools		= -3,
		ActiveTools			= -2,
		NoTools				= -1,
	}
}
