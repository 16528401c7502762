/*
 * Adds a computed cell to a paste buffer and points an existing argument at it, as one
 * ISnippetUpdate. Apply runs an AddCellUpdate and then an EditArgumentUpdate, each returning the
 * buffer passed to the next. Both are built around callbacks that locate cells through the same
 * static AddedCellOffset. The new cell's expression comes from formatting a resource string with
 * the absolute references of two named cells of the pasted tool.
 */
using System;
using System.Runtime.CompilerServices;

namespace CellSnippets
{
	using global::Cognex.InSight;
	using global::Cognex.InSight.EasyBuilder.ViewModels;
	using global::Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate;

	internal class SnippetCellUpdate : Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.ISnippetUpdate
	{
		/// <summary>
		/// Shared by CreateCell and GetAddedCellReference, so the edited argument names the same
		/// location where the cell was placed.
		/// </summary>
		private static readonly SolmetorCellLocation AddedCellOffset;

		private static readonly SolmetorCellLocation EditedArgumentOffset;

		private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.AddCellUpdate addCellUpdate;

		private readonly Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.EditArgumentUpdate editArgumentUpdate;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SnippetCellUpdate(Cognex.InSight.EasyBuilder.ViewModels.SnippetLocalizer a)
		{
			AppInitializer.kn4F5dezudUSp();
			this.addCellUpdate = new AddCellUpdate(AddedCellOffset, new Func<PasteBuffer, PasteBufferCell>(CreateCell), a, false);
			// The reference callback runs when the edit is applied and resolves AddedCellOffset
			// against that buffer's origin.
			this.editArgumentUpdate = new EditArgumentUpdate(EditedArgumentOffset, new Func<PasteBuffer, string>(GetAddedCellReference), 0, a, false);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer Cognex.InSight.EasyBuilder.ViewModels.SnippetUpdate.ISnippetUpdate.Apply(Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer a)
		{
			Cognex.InSight.EasyBuilder.ViewModels.PasteBuffer c;
			c = a;
			// The add step runs before the edit, and the edit receives the buffer the add step
			// returned.
			c = this.addCellUpdate.Apply(c);
			c = this.editArgumentUpdate.Apply(c);
			return c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PasteBufferCell CreateCell(PasteBuffer a)
		{
			// Each of the three cell names below is built from this tool name, so they resolve
			// within the pasted tool.
			string toolName = (string)GetToolNameOf(a);
			string firstCellName = EzSnippet.AssembleFullCellName(toolName, ResourceStrings.ShQpdN13MC(17392), false);
			SolmetorCellLocation location = GetCellLocation2(a, firstCellName);
			string firstReference = location.ToString(true, true);
			string secondCellName = EzSnippet.AssembleFullCellName(toolName, (string)GetResourceText(6442), false);
			location = GetCellLocation2(a, secondCellName);
			string secondReference = location.ToString(true, true);
			SolmetorCellLocation cellLocation = GetOriginLocation(a, AddedCellOffset);
			// The two references fill the format string's first and second placeholders, in that
			// order.
			string expression = string.Format((string)GetResourceText(19206), firstReference, secondReference);
			string cellName = EzSnippet.AssembleFullCellName(toolName, (string)GetResourceText(18010), false);
			PasteBufferCell cell = new PasteBufferCell(cellLocation) { Expression = expression };
			// The name goes on through a helper that casts back to PasteBufferCell.
			SetCellName(cell, cellName);
			return cell;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetAddedCellReference(PasteBuffer a)
		{
			return GetOriginLocation(a, AddedCellOffset).ToString(true, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static SnippetCellUpdate()
		{
			ResetUpdateState();
			// The two offsets differ only in their first coordinate: (6, 2) for the added cell and
			// (5, 2) for the edited argument.
			AddedCellOffset = new SolmetorCellLocation(6, 2);
			EditedArgumentOffset = new SolmetorCellLocation(5, 2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetToolNameOf(object a)
		{
			return SnippetPasteBuffer.GetToolName((PasteBuffer)a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SolmetorCellLocation GetCellLocation2(object a, object c)
		{
			return ((PasteBuffer)a).GetCellLocation((string)c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceText(int a)
		{
			return ResourceStrings.ShQpdN13MC(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SolmetorCellLocation GetOriginLocation(object a, SolmetorCellLocation offset)
		{
			return ((PasteBuffer)a).GetLocationFromOrigin(offset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetCellName(object a, object c)
		{
			((PasteBufferCell)a).Name = (string)c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetUpdateState()
		{
			AppInitializer.kn4F5dezudUSp();
		}
	}
}
