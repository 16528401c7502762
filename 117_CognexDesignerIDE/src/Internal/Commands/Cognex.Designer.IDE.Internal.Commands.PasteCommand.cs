/*
 * Pastes serialized project content into a container as new components. Each one gets a unique
 * name and a shifted X/Y position. Static snapshots shared by all instances detect repeated pastes
 * of the same content, and PasteCount makes each repeat cascade further. When an insert point is
 * given, the group is anchored there instead. Execute shifts the content, creates and adds the
 * components, then records the snapshot. Undo removes those components by name and lowers the
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;

namespace Cognex.Designer.IDE.Internal.Commands;

public abstract class PasteCommand : CommandBase
{
	public Point DefaultOffset;

	protected readonly Point? AdditionalOffset;

	protected readonly IProjectComponentContainer Container;

	protected ProjectContent[] ContentsToPaste;

	/// <summary>
	/// Static, so it holds the snapshot of the most recently constructed paste command, whichever
	/// instance later runs.
	/// </summary>
	private static string[] currentPasteSnapshot;

	private static string[] previousPasteSnapshot;

	/// <summary>
	/// Shared across all instances; it counts consecutive pastes of identical content and scales
	/// the default cascade offset.
	/// </summary>
	protected static int PasteCount;

	public List<IProjectComponent> PastedItems { get; set; }

	protected PasteCommand(IProjectComponentContainer container, ProjectContent[] contentsToPaste, Point? additionalOffset = null)
	{
		DefaultOffset = new Point(20.0, 20.0);
		if (container == null)
		{
			throw new ArgumentNullException("container");
		}
		if (contentsToPaste == null)
		{
			throw new ArgumentNullException("contentsToPaste");
		}
		Container = container;
		ContentsToPaste = contentsToPaste;
		AdditionalOffset = additionalOffset;
		// The snapshot is taken before any offset is applied, so repeated pastes of the same
		// source compare equal.
		currentPasteSnapshot = Enumerable.ToArray(Enumerable.Select(ContentsToPaste, (ProjectContent c) => ObjectSerialization.DefaultSerializer.Serialize(c)));
	}

	protected virtual void AdjustContentForOffset(ref ProjectContent[] contentsToPaste, Point? additionalOffset)
	{
		Point? firstPoint = null;
		foreach (ProjectContent projectContent in contentsToPaste)
		{
			Point basePoint = new Point(GetX(projectContent), GetY(projectContent));
			Point point = CalculateAdjustment(basePoint, ref firstPoint, additionalOffset);
			SetX(projectContent, basePoint.X + point.X);
			SetY(projectContent, basePoint.Y + point.Y);
		}
	}

	/// <summary>
	/// With an insert point, the first content is anchored there and the rest keep their spacing.
	/// For example, with insert point (100, 100) and bases (10, 10) and (30, 15), both get
	/// adjustment (90, 90). Without one, the shift is DefaultOffset times PasteCount, so a count of
	/// 3 gives (60, 60).
	/// </summary>
	protected virtual Point CalculateAdjustment(Point basePoint, ref Point? firstPoint, Point? insertPoint = null)
	{
		double x;
		double y;
		if (insertPoint.HasValue)
		{
			if (!firstPoint.HasValue)
			{
				firstPoint = new Point(basePoint.X, basePoint.Y);
			}
			double x2 = basePoint.X - firstPoint.Value.X;
			double y2 = basePoint.Y - firstPoint.Value.Y;
			double x3 = insertPoint.Value.X + x2;
			double y3 = insertPoint.Value.Y + y2;
			x = x3 - basePoint.X;
			y = y3 - basePoint.Y;
		}
		else
		{
			x = DefaultOffset.X * (double)PasteCount;
			y = DefaultOffset.Y * (double)PasteCount;
		}
		return new Point(x, y);
	}

	/// <summary>
	/// Compares content path and type id case-insensitively, then recurses through the sub-contents
	/// pairwise in order. Two nulls count as equal.
	/// </summary>
	protected virtual bool ContentSame(ProjectContent source, ProjectContent other)
	{
		if (source == null && other == null)
		{
			return true;
		}
		if (source == null)
		{
			return false;
		}
		if (other == null)
		{
			return false;
		}
		if (!source.ContentPath.Equals(other.ContentPath, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		if (!source.ContentTypeId.Equals(other.ContentTypeId, StringComparison.OrdinalIgnoreCase))
		{
			return false;
		}
		if (source.SubContents.Count != other.SubContents.Count)
		{
			return false;
		}
		int num = 0;
		while (true)
		{
			if (num < source.SubContents.Count)
			{
				if (!ContentSame(source.SubContents[num], other.SubContents[num]))
				{
					break;
				}
				num++;
				continue;
			}
			return true;
		}
		return false;
	}

	protected override string GetCommandType()
	{
		return "Paste";
	}

	protected virtual double GetX(ProjectContent content)
	{
		return ProjectContentUtilities.GetProperty<double>(content, "X");
	}

	protected virtual double GetY(ProjectContent content)
	{
		return ProjectContentUtilities.GetProperty<double>(content, "Y");
	}

	protected override bool InternalExecute()
	{
		if (ContentsToPaste == null)
		{
			return false;
		}
		// The previous snapshot is null before the first execute, so the first paste always resets
		// the count to 1.
		if (ArrayEquals(currentPasteSnapshot, previousPasteSnapshot))
		{
			PasteCount++;
		}
		else
		{
			PasteCount = 1;
		}
		AdjustContentForOffset(ref ContentsToPaste, AdditionalOffset);
		PastedItems = OnPasteItems(ContentsToPaste);
		// Recorded only after a successful paste, so the next command's comparison sees this
		// content as the last pasted.
		previousPasteSnapshot = currentPasteSnapshot;
		return true;
	}

	protected override void InternalUndo()
	{
		if (PastedItems == null)
		{
			return;
		}
		// Keeps the shared count from going below zero when undos outnumber executes.
		if (PasteCount > 0)
		{
			PasteCount--;
		}
		foreach (IProjectComponent item in PastedItems)
		{
			// First throws InvalidOperationException if no child with that name remains in the
			// container.
			IProjectComponent projectComponent = Enumerable.First(Container.ChildComponents, (IProjectComponent c) => c.Name == item.Name);
			Container.RemoveChild(projectComponent);
		}
		PastedItems = null;
	}

	protected virtual List<IProjectComponent> OnPasteItems(ProjectContent[] contentsToPaste)
	{
		List<IProjectComponent> list = new List<IProjectComponent>();
		List<string> list2 = Enumerable.ToList(Enumerable.Select(Container.ChildComponents, (IProjectComponent c) => c.Name));
		foreach (ProjectContent projectContent in ContentsToPaste)
		{
			IProjectComponent projectComponent = ProjectContentFactories.CreateInstance(projectContent);
			string contentPath = projectContent.ContentPath;
			projectComponent.Name = ObjectRegister.GenerateUniqueName(contentPath, list2, true);
			// Adding each new name keeps the names unique within the same batch, not only against
			// the existing children.
			list2.Add(projectComponent.Name);
			Container.AddChild(projectComponent);
			list.Add(projectComponent);
		}
		return list;
	}

	protected virtual void SetX(ProjectContent content, double value)
	{
		ProjectContentUtilities.SetProperty(content, "X", value);
	}

	protected virtual void SetY(ProjectContent content, double value)
	{
		ProjectContentUtilities.SetProperty(content, "Y", value);
	}

	/// <summary>
	/// Compares element by element with ordinal string equality and returns false when the second
	/// list is null.
	/// </summary>
	private static bool ArrayEquals(IList<string> first, IList<string> second)
	{
		if (second == null)
		{
			return false;
		}
		if (first.Count != second.Count)
		{
			return false;
		}
		for (int i = 0; i < first.Count; i++)
		{
			if (!string.Equals(first[i], second[i]))
			{
				return false;
			}
		}
		return true;
	}
}
