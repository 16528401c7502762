/*
 * A read-only snapshot of one item's full name, value, quality and cell name, all captured once by
 * the internal constructor.
 */
namespace Cognex.InSight.Opc.Server
{
	using System;
	
	[Serializable]
	public class OpcItemValue
	{
		private readonly string _Name;
		private readonly object _Value;
		private readonly OpcQuality _Quality;
		private readonly string _CellName;
		
		internal OpcItemValue(IItem item)
		{
			// The full name is the owner's name, then the tag delimiter, then the item's own name.
			_Name = item.Owner.Name + OpcTag.TagDelimiter + item.Name;
			_Value = item.Value;
			_Quality = item.Quality;
			_CellName = item.CellName;
		}
		
		public string Name
		{
			get
			{
				return _Name;
			}
		}
		
		public string CellName
		{
			get
			{
				return _CellName;
			}
		}
		
		public object Value
		{
			get
			{
				return _Value;
			}
		}
		
		public OpcQuality Quality
		{
			get
			{
				return _Quality;
			}
		}
	}
}
