namespace Cognex.Designer.Sequences.Internal.Blocks
{
	using System;
	using Cognex.Designer.Core;

	/// <summary>
	/// Sequence block, which returns the current date and time on its output pin.
	/// </summary>
	[Category("Structure")]
	[DisplayName("Now")]
	[Core.Description("Sequence block, which returns the current date and time on its output pin.")]
	[TypeName("NowBlock")]
	public class NowBlock : Sequences.Block
	{
		private readonly Pin mPin;

		protected override void ExecuteSequence()
		{
			// Local time, read anew on every run of the block, so each run outputs a fresh value.
			mPin.Value = DateTime.Now;
		}
	}
}
