/*
 * Groups elements into one container and ungroups them again, as a reversible command. Execute and
 * undo switch between two private paths by the _isGroup flag: ChildrenToGroup builds a group sized
 * to the children's combined bounds and moves them into it, and GroupToChildren moves a group's
 * children back to its parent and removes the group. The two paths hand each other what they need
 * through shared fields: grouping records the group's handle and name, and ungrouping records the
 * handle names of the released children. Each path therefore relies on the other having run first
 * to fill the field it reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.HMI.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.HMI.Controls.Internal;
using Cognex.ServiceLocator;
using Group = Cognex.Designer.HMI.Controls.Internal.Group;

namespace Cognex.Designer.HMI.IDE.Commands
{
    internal class GroupingCommand : CommandBase
    {
        #region 成员变量

        private readonly Boolean _isGroup;
        /// <summary>
        /// Handle names of the children released by the last ungroup, looked up again through
        /// Host.Register when they are regrouped.
        /// </summary>
        private String[] _oldChildrenElements;
        /// <summary>
        /// Full handle name of the last group built, used by GroupToChildren to find it in the
        /// register.
        /// </summary>
        private String _groupHandle;
        private String _groupName;

        #endregion

        #region 公共函数

        /// <summary>
        /// Collects each element's full handle name, in input order, so the elements can be looked
        /// up again later.
        /// </summary>
        public static String[] GetList(IEnumerable<IElement> elements)
        {
            var list = new List<String>();
            foreach (var element in elements)
            {
                list.Add(element.Handle.Name);
            }

            return list.ToArray();
        }

        #endregion

        #region 保护函数

        protected override String GetCommandType()
        {
            // Picks one of two type codes depending on whether Args converts to true.
            return Convert.ToBoolean(Args) ? "144" : "145";
        }

        protected override Boolean InternalExecute()
        {
            if (_isGroup)
            {
                ChildrenToGroup();
            }
            else
            {
                GroupToChildren();
            }

            return false;
        }

        protected override void InternalUndo()
        {
            if (_isGroup)
            {
                GroupToChildren();
            }
            else
            {
                ChildrenToGroup();
            }
        }

        #endregion

        #region 私有函数

        private void ChildrenToGroup()
        {
            var children = new List<IElement>();
            // Rebuilds the element list from the stored handle names, so the group uses whatever
            // instances the register now holds.
            foreach (var item in _oldChildrenElements)
            {
                children.Add(
                    (IElement) Host.Register.GetComponent(item));
            }

            ChildrenToGroup(children.ToArray());
        }

        private void ChildrenToGroup(IElement[] children)
        {
            // Empty and single-element inputs are rejected with an exception.
            if (children.Length <= 1)
            {
                throw new ArgumentException("图形太少无法编组。");
            }

            var parent = default(IProjectComponentContainer);
            // When the elements do not all share one parent, the method returns without building a
            // group and leaves the group fields unchanged.
            foreach (var element in children)
            {
                if (parent == null)
                {
                    parent = element.Parent;
                }
                else if (parent != element.Parent)
                {
                    return;
                }
            }

            // The group's bounds are the union of the children's rectangles. For example, (10,20,
            // 30×40) and (50,5, 10×10) give minX 10, minY 5, maxX 60 and maxY 60, so the group is
            // 50×55 at (10,5).
            var minX = children.Min(item => item.X);
            var MinY = children.Min(item => item.Y);
            var maxX = children.Max(item => item.X + item.Width);
            var maxY = children.Max(item => item.Y + item.Height);

            var group = Locator.Current.GetInstance<Group>(null);
            group.Name = _groupName;
            // 计算出初始 w&h，SC_1915_283_Group_Uninit_InitW_InitH
            group.InitialWidth = maxX - minX;
            group.InitialHeight = maxY - MinY;
            group.Width = maxX - minX;
            group.Height = maxY - MinY;
            group.X = minX;
            group.Y = MinY;

            // The group is added to the parent before the children move, so it is already in place
            // when their paths are changed to point at it.
            parent.AddChild((IProjectComponent) group);

            foreach (var item in children)
            {
                Host.Register.ChangeComponentPath(item.Handle, group);
                // Shifting by the negative origin makes each child's position relative to the
                // group. The first child in the example moves from (10,20) to (0,15).
                item.Move(-minX, -MinY);

                var child = item;
                // A disposable child is replaced by a copy made through a serialize and
                // deserialize round trip. The original is removed, and only the copy goes into the
                // group.
                if (item is IDisposable)
                {
                    child = (IElement) ProjectContentFactories
                        .CreateInstance(
                            ObjectSerialization.Deserialize<ProjectContent>(
                                ObjectSerialization.Serialize(
                                    ProjectContentFactories.ToContent(item, null, true))));
                }

                item.Parent.RemoveChild((IProjectComponent) item);
                group.AddChild((IProjectComponent) child);
            }
            
            // Stores the group's name and handle so that ungrouping can find this group.
            _groupName = group.Handle.ShortName;
            _groupHandle = group.Handle.Name;
        }

        private void GroupToChildren()
        {
            var group = (IElement) Host.Register.GetComponent(_groupHandle);

            GroupToChildren(group);
        }

        private void GroupToChildren(IElement group)
        {
            if (!(group is Group))
                throw new ArgumentException("组件非组合。");

            var groupControl = (Group) group;
            var parent = ((IProjectComponent) group).Parent;

            var newChildren = new List<IElement>();
            // Iterates over a snapshot because children are removed from the group inside the
            // loop.
            foreach (var element in groupControl.ChildElements.ToArray())
            {
                Host.Register.ChangeComponentPath(element.Handle, (IApplicationComponent) parent);
                // Adding the group's offset turns the child's group-relative position back into a
                // position in the parent.
                element.Move(groupControl.X, groupControl.Y);

                var child = element;
                if (element is IDisposable)
                {
                    child = (IElement) ProjectContentFactories
                        .CreateInstance(
                            ObjectSerialization.Deserialize<ProjectContent>(
                                ObjectSerialization.Serialize(
                                    ProjectContentFactories.ToContent(element, null, true))));
                }

                element.Parent.RemoveChild((IProjectComponent) element);

                // 名称是否重复
                if (parent.ChildComponents.Any(
                    c => String.Equals(c.Name, element.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    // 生成新名称
                    child.Name = ObjectRegister.GenerateUniqueName(element.Name,
                        parent.ChildComponents.Select(c => c.Name).ToList(),
                        true);
                }

                newChildren.Add(child);

                parent.AddChild((IProjectComponent) child);
            }

            // Records the released children's handles so that a later regroup can collect them
            // again.
            _oldChildrenElements = GetList(newChildren.ToArray());

            // The group is removed only after every child has left it.
            ProjectContentUtilities.RemoveComponent(new IProjectComponent[] {groupControl});
        }

        #endregion
    }
}
