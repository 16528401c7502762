/*
 * Groups several web elements under a new group control, or dissolves a group back into its
 * parent, as one undoable command. Grouping computes the members' bounding box and creates the
 * group there in both the model and the editor. It then moves each member in, making its
 * coordinates relative to the group; ungrouping reverses this. Each move re-creates the element
 * from a serialized copy, swaps its editor event handlers and tells the editor about the new
 * parent. Grouping stores the new group's name and ungrouping stores the released elements' names,
 * so execute and undo can alternate.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using Cognex.Designer.Core;
    using Host = Cognex.Designer.Core.Internal.Host;
    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.ServiceLocator;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Windows;

    internal class GroupingCommand : CommandBase
    {
        /// <summary>
        /// Names of the elements to group; set by the constructor when grouping and refreshed by
        /// UnGroup.
        /// </summary>
        private string[] _elements;
        /// <summary>
        /// Name of the group to dissolve; set by the constructor when ungrouping and refreshed by
        /// Group.
        /// </summary>
        private string _fullGroupName;
        /// <summary>
        /// After a run, holds either the single new group or the elements released by ungrouping.
        /// </summary>
        public IWebElement[] GroupElements { get; set; }

        private readonly bool _group;

        private readonly IWebEditor _webEditor;
        private readonly WebElementSelector _selector;

        // command should only be constructed with elements you are grouping OR with elements + boolean false (to un-group)
        public GroupingCommand(IWebEditor editor, WebElementSelector selector, IWebElement[] elements, bool group)
            : base(new IApplicationComponent[0], group)
        {
            // The base receives no components and gets the flag as Args, which GetCommandType
            // reads back.
            _group = group;
            _webEditor = editor;
            _selector = selector;
            if (!group)
            {
                // When ungrouping, only the first element is used, and it must be the group
                // itself.
                _fullGroupName = elements[0].Handle.Name;
            }
            else
            {
                _elements = GetList(elements);
            }
        }

        protected override string GetCommandType()
        {
            return Convert.ToBoolean(Args) ? "Group Items" : "UnGroup Items";
        }

        protected override bool InternalExecute()
        {
            // Execute performs what the flag asks and InternalUndo performs the opposite; both end
            // with a selection refresh.
            if (_group)
            {
                RunGroup();
            }
            else
            {
                RunUnGroup();
            }

            _selector.RefreshSelection();
            return true;
        }

        protected override void InternalUndo()
        {
            if (_group)
            {
                RunUnGroup();
            }
            else
            {
                RunGroup();
            }
            _selector.RefreshSelection();
        }

        private void RunGroup()
        {
            var comps = new List<IWebElement>();
            foreach (var name in _elements)
            {
                // Elements are resolved by name on each run because earlier runs replaced the
                // instances.
                comps.Add((IWebElement)Host.Register.GetComponent(name));
            }
            Group(comps.ToArray());
        }

        private void RunUnGroup()
        {
            var group = Host.Register.GetComponent(_fullGroupName);
            UnGroup((IWebElement)group);
        }

        private void Group(IWebElement[] elements)
        {
            // Fewer than two elements throw. Elements with differing parents make the method
            // return without grouping.
            if (elements.Count() <= 1)
            {
                throw new ArgumentException("Grouping only applies to multiple elements");
            }

            IProjectComponentContainer parent = null;
            foreach (var element in elements)
            {
                if (parent == null)
                {
                    parent = element.Parent;
                }
                    
                if (parent != element.Parent) 
                { 
                    // do not group elements if they are not within the same parent
                    return;
                }
            }


            // Bounding box example: elements at (10,20) size 30x40 and (50,5) size 10x10 give left
            // 10, top 5, right 60 and bottom 60. The group therefore sits at (10,5) with size
            // 50x55.
            var leftX = elements.Min(e => e.X);
            var topY = elements.Min(e => e.Y);
            var rightX = elements.Max(e => e.X + e.Width);
            var bottomY = elements.Max(e => e.Y + e.Height);
            var newGroup = CreateNewGroup(leftX, topY, rightX - leftX, bottomY - topY, parent);

            // Members are processed in order of their index in the shared parent's child list, so
            // they join the group in their original stacking order.
            var indexTable = elements.First().Parent.ChildComponents.Select((e, index) => new { E = e, zindex = index });
            foreach (var element in elements.OrderBy(i => indexTable.First(lf => ReferenceEquals(lf.E, i)).zindex))
            {
                // The registry path is moved under the group before the element is re-created.
                Host.Register.ChangeComponentPath(element.Handle, newGroup);

                // The lock flag is cleared only around the move, then restored to its previous
                // value.
                bool locked = element.IsLocked;
                element.IsLocked = false;

                // Coordinates become group-relative; in the example above, (10,20) becomes (0,15).
                element.Move(-leftX, -topY);

                element.IsLocked = locked;

                IWebElement newElement = element;
                // A new instance is built from a serialize-deserialize round trip of the element's
                // content and replaces the old one. The old one's event handlers are removed
                // before it leaves its parent.
                newElement = (IWebElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(element, null, true))));
                _webEditor.RemoveEventHandlers(element);
                element.Parent.RemoveChild(element);

                newGroup.AddChild(newElement);
                _webEditor.AddEventHandlers(newElement);
                // The editor reparents the control using the old element's GUID.
                _webEditor.ChangeControlParent(element.GUID, newGroup.GUID);
            }

            // Remembered so that undo or redo can ungroup this group by name.
            _fullGroupName = newGroup.Handle.Name;
            GroupElements = new IWebElement[] { newGroup };
            return;
        }

        private CjsGroupProxy CreateNewGroup(double x, double y, double width, double height, IProjectComponentContainer parent)
        {
            // The group is added to the model parent first, then the editor creates its control at
            // the box origin. parentGuid stays null when the parent is not a web element.
            CjsGroupProxy group = Locator.Current.GetInstance<CjsGroupProxy>();
            group.GUID = Guid.NewGuid().ToString();
            parent.AddChild(group);

            //Create the group with all of the default values from HMI
            string parentGuid = null;
            if (parent is IWebElement parentElement)
            {
                parentGuid = parentElement.GUID;
            }
            _webEditor.CreateControl(group, new Point(x, y), parentGuid);
            // Properties and script points are read back from the editor, so the proxy carries the
            // control's default values before size and position are overwritten.
            RetrieveProperties(typeof(CjsGroupProxy), group.GUID, group);
            RetrieveScriptPoints(group.GUID, group);

            //Now resize and move based on grouping rules
            group.Width = width;
            group.Height = height;
            group.X = x;
            group.Y = y;
            return group;
        }

        private void RetrieveProperties(System.Type type, string guid, WebElement webElement)
        {
            // Each custom property is matched by name to a public instance property of the given
            // type and set from the editor's value for that control.
            var properties = ObjectExplorer.GetCustomProperties(webElement);
            foreach (var i in properties)
            {
                var pi = type.GetProperty(i.Name, BindingFlags.Public | BindingFlags.Instance);
                ObjectExplorer.SetPropertyValue(webElement, pi, _webEditor.GetControlProperty(guid, pi));
            }
        }

        private void RetrieveScriptPoints(string guid, WebElement webElement)
        {
            PropertyInfo pi = typeof(WebElement).GetProperty("ScriptPoints");
            ObjectExplorer.SetPropertyValue(webElement, pi, _webEditor.GetControlProperty<CjsScriptPointContainer>(guid, pi.Name));
        }

        private void UnGroup(IWebElement element)
        {
            // Throws unless the element is a group proxy.
            if (!(element is CjsGroupProxy))
            {
                throw new ArgumentException("The selected element is not a Group");
            }

            var group = (CjsGroupProxy)element;
            var parent = element.Parent;
            var addedElements = new List<IWebElement>();

            // Cast to an array so creating new webelements doesn't influence the result
            var elements = group.ChildComponents.OfType<IWebElement>().ToArray();
            foreach (var e in elements)
            {
                Host.Register.ChangeComponentPath(e.Handle, parent);

                bool locked = e.IsLocked;
                e.IsLocked = false;
                // Children shift by the group's position to become relative to the outer parent
                // again; a child at (0,15) in a group at (10,5) returns to (10,20).
                e.Move(group.X, group.Y);
                e.IsLocked = locked;

                var newElement = e;
                newElement = (IWebElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(e, null, true))));
                _webEditor.RemoveEventHandlers(e);
                e.Parent.RemoveChild(e);
                // A name that already exists in the parent, compared ignoring case, is replaced by
                // a generated unique name.
                if (parent.ChildComponents.Any(c => string.Equals(c.Name, e.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    newElement.Name = ObjectRegister.GenerateUniqueName(e.Name, parent.ChildComponents.Select(c => c.Name).ToList(), true);
                }
                addedElements.Add(newElement);
                parent.AddChild(newElement);
                _webEditor.AddEventHandlers(newElement);

                // A null GUID is passed when the parent is not a web element.
                _webEditor.ChangeControlParent(newElement.GUID, (parent as IWebElement)?.GUID);
            }
            // The released elements' names are kept so that undo or redo can regroup them.
            _elements = GetList(addedElements.ToArray());
            GroupElements = addedElements.ToArray();
            // The emptied group is removed from the project, and its control from the editor.
            ProjectContentUtilities.RemoveComponent(group);
            _webEditor.DeleteControl(group);
        }

        /// <summary>
        /// Collects the elements' handle names in input order.
        /// </summary>
        public static string[] GetList(IEnumerable<IWebElement> elements)
        {
            var names = new List<string>();

            foreach (var c in elements)
            {
                names.Add(c.Handle.Name);
            }
            return names.ToArray();
        }
    }
}
