/*
 * A tag bound to one sheet definition, identified by the byte 'S' and hashed by its sheet's index.
 */
using System;

using Cognex.Telvaren.Data.Implementation;

namespace Cognex.InSight.Internal
{
	[Serializable]
	[System.Runtime.InteropServices.Guid("66FFC864-25EB-4F0D-80E7-C21787C55A89")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SolmetorSheetTag : SolmetorTag
	{
		private readonly SolmetorSheetDefinition mSheetDefinition;

		public SolmetorSheetTag (SolmetorSheetDefinition sheetDef, byte [] bytes) : base (bytes)
		{
			mSheetDefinition = sheetDef;
		}

		public SolmetorSheetTag (SolmetorSheetTag tag) : base ((SolmetorTag) tag)
		{
			// Copies the base tag and takes its own copy of the sheet definition.
			mSheetDefinition = new SolmetorSheetDefinition (tag.Sheet);
		}

		public override int GetHashCode()
		{
			// Tags for the same sheet share a hash code.
			return Sheet.Index;
		}

		public SolmetorSheetDefinition Sheet
		{
			get
			{
				return mSheetDefinition;
			}
		}

		protected internal override byte Identifier
		{
			get
			{
				return (byte) 'S';
			}
		}
	}
}
