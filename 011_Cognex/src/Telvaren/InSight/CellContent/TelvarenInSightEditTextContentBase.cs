/*
 * Shared base for editable text-style cell contents: it reports the cell type as writable and
 * leaves ComputeValue and PropertyType to each subclass.
 */
using System;
using Cognex.Telvaren.Data;
using System.Runtime.CompilerServices;
namespace Cognex.Telvaren.InSight.CellContent
{
	internal abstract class TelvarenInSightEditTextContentBase : TelvarenInSightCellContent
	{
		protected override bool CellTypeIsReadOnly
		{
			get
			{
				return false;
			}
		}
		internal TelvarenInSightEditTextContentBase(TelvarenInSightCell cell) : base(cell)
		{
		}
		protected abstract override object ComputeValue();
		public abstract override Type PropertyType
		{
			get;
		}
	}
}
