using System;

using Cognex.Telvaren.Exceptions;


namespace Cognex.Telvaren.Intellect.Internal
{
	#region Class: TelvarenIntellectSmartLinkInfo
	/// <summary>
	/// SmartLink Info.
	/// A container for a group of SmartLink tables associated with a job.
	/// </summary>
	/// 
	internal class TelvarenIntellectSmartLinkInfo
	{
		#region Fields/Props
		short _productId;
		/// <summary>
		/// The jobId associated with the tables.
		/// <para>A SmartLink Info consists of one or more Tables and an ID.</para>
		/// <para>For devices with multiple jobs, the Tables allow separation of the measured values between Jobs.</para>
		/// <para>Tables are the primary methods of interracting with SmartLink internal values.</para>
		/// <para>Tables may be assigned a unique ID and Index number for use with communication between devices.</para>
		/// <para>Tables can store both derived calculated results and public writable custom formulas within a table.</para>
		/// <para>Tables may be read and written with user values.</para>
		/// </summary>
		public short ProductId
		{
			get { return _productId; }
			set { _productId = value; }
		}
		TelvarenIntellectSmartLinkTable[] _tables = new TelvarenIntellectSmartLinkTable[0];
		/// <summary>
		/// The SmartLink Tables associated with the Info.
		/// </summary>
		public TelvarenIntellectSmartLinkTable[] Tables
		{
			get { return _tables; }
			set { _tables = value; }
		}
		#endregion

		#region Methods
		/// <summary>Find the table that matches the ID given</summary>
		/// <param name="tableId">ID to find</param>
		/// <returns>the table if found, else null</returns>
		public TelvarenIntellectSmartLinkTable FindTable(ushort tableId)
		{
			foreach (TelvarenIntellectSmartLinkTable table in _tables)
			{
				if (table.Id == tableId)
					return table;
			}
			return null;
		}
		public bool Equals(TelvarenIntellectSmartLinkInfo smartLink)
		{
			if (smartLink == null)
				return false;

			if (_productId != smartLink._productId)
				return false;
			if (_tables.Length != smartLink._tables.Length)
				return false;

			for (int i = 0; i < _tables.Length; i++)
			{
				if (!_tables[i].Equals(smartLink._tables[i]))
					return false;
			}

			return true;
		}
		public override bool Equals(object obj)
		{
			TelvarenIntellectSmartLinkInfo info = obj as TelvarenIntellectSmartLinkInfo;
			return Equals(info);
		}
		public override int GetHashCode()
		{
			return _productId;
		}
		#endregion
	}
	#endregion
}
