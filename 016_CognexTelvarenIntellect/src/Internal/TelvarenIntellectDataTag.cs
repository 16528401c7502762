namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// Data tags of the Smart Link tables.
	/// </summary>
	internal enum TelvarenIntellectDataTag
		: ushort
	{
		/// <summary>
		/// Smart Link tags occupy the range 9000 to 9049; the named tags fall inside it.
		/// </summary>
		SmartLinkFirstTag		= 9000,
		SmartLinkNumTables		= 9010,
		SmartLinkId				= 9011,
		SmartLinkTableSize		= 9012,
		SmartLinkTableData		= 9013,
		SmartLinkTableName		= 9014,
		SmartLinkTableId		= 9015,
		SmartLinkLastTag		= 9049,
	}
}
