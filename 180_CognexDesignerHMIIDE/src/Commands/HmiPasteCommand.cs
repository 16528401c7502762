using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
namespace Cognex.Designer.HMI.IDE.Commands {

	/// <summary>
	/// Pastes HMI elements above the existing ones and moves them to the destination.
	/// </summary>
	public sealed class HmiPasteCommand : PasteCommand {

		private readonly Point? additionalOffset;
		private readonly IProjectComponentContainer container;

		public HmiPasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste, Point? additionalOffset = null) :
			base(container, contentsToPaste, additionalOffset) {

			this.container = container;
			this.additionalOffset = additionalOffset;
		}

		/// <summary>
		/// This method moves the pasted HMI elements to the destination
		/// using additionaloffset if provided.
		/// </summary>
		private void CorrectPastedElementsPosition(IEnumerable<IElement> components, Point? additionalOffset) {
			// offset starts null and is passed by ref, so each CalculateAdjustment call sees the
			// value the previous call left in it.
			Point? offset = null;
			foreach (IElement element in components) {
				Point point = new Point(element.X, element.Y);
				Point adj = CalculateAdjustment(point, ref offset, additionalOffset);
				element.Move(adj.X, adj.Y);
			}
		}

		protected override void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset) {
			//The offset is applied after pasting, so there is no need to offset a second time.
		}

		protected override void InternalUndo() {
			foreach (IProjectComponent projectComponent in PastedItems) {
				UIHelper.Selection.RemoveSelection(projectComponent as IElement);
			}
			base.InternalUndo();
		}

		/// <summary>
		/// Stacks the pasted contents above the current top element, pastes them, moves them to the
		/// destination and leaves only them selected.
		/// </summary>
		protected override List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste) {
			//Get Last highest element at the moment
			IElement highest = (from e in container.ChildComponents.OfType<IElement>()
								where e.ZOrder != int.MaxValue
								orderby e.ZOrder
								select e).LastOrDefault();

			//zOrder of elements to paste has a zOrder greater or Equal to the highest.
			int tempZorder = 0;
			// Elements at int.MaxValue are left out of the search because counting up from there
			// would wrap to int.MinValue. Example: top ZOrder 5 and three pasted items get 6, 7
			// and 8.
			if (highest != null) {
				tempZorder = highest.ZOrder;
			}

			//Set new Zorder for each element to paste
			foreach (var content in contentsToPaste.OrderBy(c => {
				// Contents without a ZOrder sort as 0. OrderBy is stable, so equal values keep
				// their array order and the copied stacking is kept.
				int zOrder = 0;
				object zOrdervalue = null;
				if (c.HasProperty(ZOrderAssignment.Tag)) {
					zOrdervalue = c.GetProperty<object>(ZOrderAssignment.Tag);
					zOrder = Convert.ToInt32(zOrdervalue);
				}
				return zOrder;
			})) {
				content.SetProperty(ZOrderAssignment.Tag, ++tempZorder);
			}

			//Perform default paste
			List<IProjectComponent> addedComponents = base.OnPasteItems(contentsToPaste);

			// Positions are corrected here, after the base paste, because AdjustContentForOffset
			// does nothing.
			CorrectPastedElementsPosition(addedComponents.Cast<IElement>(), additionalOffset);

			UIHelper.Selection.ClearSelection();
			UIHelper.Selection.SelectMultiple(addedComponents.OfType<IElement>().ToArray());

			return addedComponents;
		}
	}
}
