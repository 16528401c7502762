/*
 * Groups several HMI elements into a new Group container, or dissolves a group back into its
 * parent, as an undoable command. Execute and undo hand state to each other only through
 * registered names. Grouping records the new group's name and short name, and ungrouping records
 * the restored children's names. Each step looks elements up again through Host.Register, so
 * execute and undo must alternate. Disposable elements are rebuilt by a serialize and deserialize
 * round trip before they are reparented.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.HMI.IDE.Commands
{
	internal class GroupingCommand : CommandBase
	{
		/// <summary>
		/// True for a group command: execute then groups and undo ungroups, and false reverses
		/// both.
		/// </summary>
		private readonly bool m_isGroup;

		/// <summary>
		/// Names of the elements to group, set by the constructor or refreshed by DoUngroup, so a
		/// later regroup finds children that were renamed.
		/// </summary>
		private string[] m_restoreChildren;

		/// <summary>
		/// Full registered name of the group to dissolve, set by the constructor or by DoGroup
		/// after it creates the group.
		/// </summary>
		private string m_groupName;

		/// <summary>
		/// Short name given to a recreated group, so undoing an ungroup brings the same name back.
		/// </summary>
		private string m_groupShortName;

		/// <summary>
		/// Groups the elements (isGroup true) or dissolves the one group given (false); the names are
		/// kept so that undo and redo find the elements again (no file held the constructor).
		/// </summary>
		public GroupingCommand(IElement[] elements, bool isGroup)
			: base(elements.Cast<IApplicationComponent>().ToArray(), !isGroup) // Args: true when it ungroups (GetCommandType)
		{
			this.m_isGroup = isGroup;
			if (isGroup)
			{
				this.m_restoreChildren = GroupingCommand.GetList(elements);
			}
			else
			{
				this.m_groupName = elements[0].Handle.Name;
			}
		}

		/// <summary>
		/// Keeps the input order, and empty input gives an empty array.
		/// </summary>
		public static string[] GetList(IEnumerable<IElement> elements)
		{
			List<string> list = new List<string>();
			foreach (IElement element in elements)
			{
				list.Add(element.Handle.Name);
			}
			return list.ToArray();
		}

		protected override string GetCommandType()
		{
			// The constructor passes !isGroup as Args, so true means ungroup.
			if (Convert.ToBoolean(base.Args))
			{
				return "Ungroup()";
			}
			return "Group()";
		}

		protected override bool InternalExecute()
		{
			if (!this.m_isGroup)
			{
				this.DoUngroup();
			}
			else
			{
				this.DoGroup();
			}
			return false;
		}

		protected override void InternalUndo()
		{
			if (this.m_isGroup)
			{
				this.DoUngroup();
				return;
			}
			this.DoGroup();
		}

		private void DoGroup(IElement[] siblings)
		{
			// Zero or one element throws.
			if (siblings.Length <= 1)
			{
				throw new ArgumentException("The group command expects more than one element.");
			}
			IProjectComponentContainer projectComponentContainer = null;
			foreach (IElement el in siblings)
			{
				if (projectComponentContainer == null)
				{
					projectComponentContainer = el.Parent;
				}
				// If any element has a different parent, the method returns before changing
				// anything.
				if (el.Parent != projectComponentContainer)
				{
					return;
				}
			}
			// Bounding box example: (10,20) sized 30x10 and (50,5) sized 20x40 give minX 10, minY
			// 5, maxX 70, maxY 45, so the group sits at (10,5) with size 60x40.
			double minX = siblings.Min((IElement el3) => el3.X);
			double minY = siblings.Min((IElement el3) => el3.Y);
			double maxX = siblings.Max((IElement el3) => el3.X + el3.Width);
			double maxY = siblings.Max((IElement el3) => el3.Y + el3.Height);
			Group group = Locator.Current.GetInstance<Group>(null);
			group.Name = this.m_groupShortName;
			group.InitialWidth = maxX - minX;
			group.InitialHeight = maxY - minY;
			group.Width = maxX - minX;
			group.Height = maxY - minY;
			group.X = minX;
			group.Y = minY;
			// The group joins the container before the children move, so it can serve as their new
			// register path.
			projectComponentContainer.AddChild(group);
			foreach (IElement sibling in siblings)
			{
				Host.Register.ChangeComponentPath(sibling.Handle, group);
				// Makes coordinates relative to the group, so x 50 becomes 40.
				sibling.Move(-minX, -minY);
				IProjectComponent projectComponent = sibling;
				if (sibling is IDisposable)
				{
					// A disposable element is replaced by a fresh instance rebuilt from its
					// serialized content.
					projectComponent = ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(sibling, null, true))));
				}
				((IProjectComponentContainer)sibling.Parent).RemoveChild(sibling);
				group.AddChild(projectComponent);
			}
			// Recorded so that undo can find this group by name.
			this.m_groupShortName = group.Handle.ShortName;
			this.m_groupName = group.Handle.Name;
		}

		private void DoGroup()
		{
			List<IElement> list = new List<IElement>();
			foreach (string text in this.m_restoreChildren)
			{
				list.Add((IElement)Host.Register.GetComponent(text));
			}
			this.DoGroup(list.ToArray());
		}

		private void DoUngroup()
		{
			IApplicationComponent component = Host.Register.GetComponent(this.m_groupName);
			this.DoUngroup((IElement)component);
		}

		private void DoUngroup(IElement c)
		{
			if (!(c is Group))
			{
				throw new ArgumentException("[Web] The ungroup command expects a group.");
			}
			Group group = (Group)c;
			IProjectComponentContainer parent = c.Parent;
			List<IElement> restored = new List<IElement>();
			// Snapshot taken because the loop removes children from the group.
			IElement[] array = group.ChildElements.ToArray<IElement>();
			foreach (IElement element in array)
			{
				Host.Register.ChangeComponentPath(element.Handle, (IApplicationComponent)parent);
				// Adds the group's offset back, so x 40 in a group at 10 returns to 50.
				element.Move(group.X, group.Y);
				IElement component = element;
				if (element is IDisposable)
				{
					component = (IElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(element, null, true))));
				}
				((IProjectComponent)element).Parent.RemoveChild(element);
				// On a case-insensitive name clash with an existing sibling, the component gets a
				// unique name generated from the parent's current names.
				if (parent.ChildComponents.Any((IProjectComponent c2) => string.Equals(c2.Name, ((IProjectComponent)element).Name, StringComparison.OrdinalIgnoreCase)))
				{
					((IProjectComponent)component).Name = ObjectRegister.GenerateUniqueName(((IProjectComponent)element).Name, parent.ChildComponents.Select((IProjectComponent c3) => c3.Name).ToList<string>(), true);
				}
				restored.Add(component);
				parent.AddChild(component);
			}
			// Stores the restored and possibly renamed children, so a regroup finds them.
			this.m_restoreChildren = GroupingCommand.GetList(restored.ToArray());
			// The group is removed only after all its children have moved out.
			ProjectContentUtilities.RemoveComponent(new IProjectComponent[]
			{
				group
			});
		}
	}
}
