/*
 * Groups a set of sibling web elements into a new group proxy, and dissolves such a group again,
 * as one undoable command whose direction depends on isUndo. Grouping finds the members' bounding
 * box and creates the proxy under their shared parent. It then replaces each member with a
 * serialized clone inside the group, with coordinates made relative to the box. Ungrouping
 * reverses that offset and clones the children back into the group's parent. Each direction
 * records, through Host.Register names, what the opposite direction needs: grouping stores the
 * group's name and ungrouping stores the released children's names.
 */
namespace Cognex.Designer.WebHMI.IDE.Commands
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.IDE.Internal.Commands;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.WebHMI.IDE.Actions;
    using Cognex.Designer.WebHMI.IDE.WebEditors;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Serialization;
    using System.Reflection;
    using Cognex.ServiceLocator;

    internal class GroupingCommand : CommandBase
    {
        /// <summary>
        /// Names of the elements released by the last ungroup, taken after any renaming; UndoUnroup
        /// regroups exactly these.
        /// </summary>
        private string[] unGroupElementNames;

        /// <summary>
        /// Name of the group made by the last grouping; ReCreateGroup dissolves the component
        /// registered under it.
        /// </summary>
        private string groupElementName;

        /// <summary>
        /// False means execute dissolves a group and undo regroups; true means the reverse.
        /// </summary>
        private readonly bool isUndo;

        private readonly IWebEditor editor;

        private readonly WebElementSelector selector;

        private IWebElement[] groupElements;

        /// <summary>
        /// Result of the last step: a single new group after grouping, or the released elements
        /// after ungrouping.
        /// </summary>
        public IWebElement[] GroupElements
        {
            get
            {
                return groupElements;
            }
            set
            {
                groupElements = value;
            }
        }

        protected override string GetCommandType()
        {
            // Args is read as a boolean: true reports the group command type, false the ungroup
            // type.
            return Convert.ToBoolean(Args) ? "Command_Group" : Commands.Ungroup;
        }

        protected override bool InternalExecute()
        {
            if (!isUndo)
            {
                this.ReCreateGroup();
            }
            else
            {
                this.UndoUnroup();
            }

            selector.RefreshSelection();

           return true;
        }


        protected override void InternalUndo()
        {

            // Same branches as InternalExecute with the flag's meaning swapped, so undo performs
            // the opposite operation.
            if (isUndo)
            {
                this.ReCreateGroup();
            }
            else
            {
                this.UndoUnroup();
            }

            selector.RefreshSelection();
            
        }

        private void UndoUnroup()
        {
            List<IWebElement> elements = new List<IWebElement>();
            // Each name must resolve in Host.Register to a web element, so a prior ungroup must
            // have stored them.
            foreach (string name in this.unGroupElementNames)
            {
                elements.Add((IWebElement)Host.Register.GetComponent(name));
            }

            this.CreateGroup(elements.ToArray());
        }

        private void ReCreateGroup()
        {
            IApplicationComponent component = Host.Register.GetComponent(this.groupElementName);
            this.RemoveGroupElements((IWebElement)component);
        }

        private void CreateGroup(IWebElement[] elements)
        {
            // Zero or one element cannot form a group and is rejected with an exception.
            if (elements.Count() <= 1)
            {
                throw new ArgumentException(Strings.Alert_InvalidForGroup);
            }

            IProjectComponentContainer parent = null;
            // On the first member with a different parent, the method returns without grouping and
            // leaves groupElementName and GroupElements unchanged.
            foreach (var element in elements)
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

            // Bounding box example: members (x10,y20,w30,h40) and (50,5,w10,h10) give min (10,5)
            // and max (60,60), so the group sits at (10,5) with size 50x55.
            var minX = elements.Min(element => element.X);
            var minY = elements.Min(element => element.Y);
            var MaxX = elements.Max(element => element.X + element.Width);
            var MaxY = elements.Max(element => element.Y + element.Height);

            var group = this.CreateControlProxy(minX, minY, MaxX - minX, MaxY - minY, parent);

            // Pairs each sibling with its index in the parent's child list, so members move in
            // their original sibling order rather than the order they were passed in.
            var children = elements.First().Parent.ChildComponents.Select((c, index) => new { c, index });

            // When grouping move the components into the group.
            foreach (var element in elements.OrderBy(i => children.First(lf => lf.c == i).index))
            {
                Host.Register.ChangeComponentPath(element.Handle, group);

                // The lock is lifted only around Move and then restored. With a box origin of
                // (10,5), a member at (50,5) ends at (40,0) inside the group.
                bool locked = element.IsLocked;
                element.IsLocked = false;

                // Move boxes so that they stay in their location.
                element.Move(-minX, -minY);
                element.IsLocked = locked;

                // Clone before removing
                IWebElement clone = (IWebElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(element, null, true))));
                // The clone comes from a serialize/deserialize round trip of the member's content.
                // The original loses its handlers and leaves the parent, and the clone takes its
                // place in the group.
                this.editor.RemoveEventHandlers(element);
                parent.RemoveChild(element);
                group.AddChild(clone);

                // Add event handlers
                this.editor.AddEventHandlers(clone);
                // The editor control is re-parented using the original element's GUID.
                this.editor.ChangeControlParent(((IWebComponent)element).GUID, group.GUID);
            }

            // Store element name so we can restore if group is undone.
            this.groupElementName = group.Handle.Name;

            // Set result so that script value can get it
            this.GroupElements = new IWebElement[] { group };
        }

        /// <summary>
        /// Adds the proxy to parent and creates its editor control, then copies the control's
        /// property values back into the proxy. Position and size are set last, so they override
        /// anything copied. guidId is null when parent is not a web element.
        /// </summary>
        private CjsGroupProxy CreateControlProxy(double x, double y, double width, double height, IProjectComponentContainer parent)
        {
            var group = Locator.Current.GetInstance<CjsGroupProxy>();

            // Give Fake GUID
            group.GUID = Guid.NewGuid().ToString();

            parent.AddChild(group);

            string guidId = parent is IWebElement ? ((IWebComponent)parent).GUID : null;

            // Create Control
            this.editor.CreateControl(group, new System.Windows.Point(x, y), guidId);

            // Create Real GUID
            this.CreateGUID(typeof(CjsGroupProxy), group.GUID, group);
            // Receives group.GUID as it stands after CreateGUID, which may have replaced the
            // temporary value.
            this.CreateScriptGUID(group.GUID, group);

            // Set Position
            group.Width = width;
            group.Height = height;
            group.X = x;
            group.Y = y;

            return group;
        }

        /// <summary>
        /// For each custom property of group, looks up a public instance property of that name on
        /// type and sets it from the editor control. guid is evaluated once by the caller, so every
        /// lookup uses the id the control was created under.
        /// </summary>
        private void CreateGUID(Type type, string guid, WebElement group)
        {
            foreach (var prop in ObjectExplorer.GetCustomProperties(group))
            {
                var property = type.GetProperty(prop.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                ObjectExplorer.SetPropertyValue(group, property, this.editor.GetControlProperty(guid, property));
            }
        }

        /// <summary>
        /// Copies the editor's ScriptPoint container for the control into the proxy, with the
        /// property resolved by reflection on WebElement.
        /// </summary>
        private void CreateScriptGUID(string guid, WebElement group)
        {
            PropertyInfo scriptPoint = typeof(WebElement).GetProperty("ScriptPoint");
            ObjectExplorer.SetPropertyValue(group, scriptPoint, this.editor.GetControlProperty<CjsScriptPointContainer>(guid, scriptPoint.Name));
        }

        private void RemoveGroupElements(IWebElement element)
        {
            CjsGroupProxy group;
            IProjectComponentContainer parent = element.Parent;
            // Only a group proxy can be dissolved; any other element throws.
            if (element is CjsGroupProxy)
            {
                group = (CjsGroupProxy)element;
                parent = group.Parent;
            }
            else
            {
                throw new ArgumentException(Strings.Alert_NotGroupRemoval);
            }

            List<IWebElement> newGroupWebElements = new List<IWebElement>();
            // Snapshot taken because the loop removes children from the group.
            var elements = group.ChildComponents.OfType<IWebElement>().ToArray();
           
            for (int i = 0; i < elements.Length; i++)
            {
                IWebElement element1 = elements[i];
                IWebElement newWebElement;
                Host.Register.ChangeComponentPath(element1.Handle, (IApplicationComponent)parent);
                bool locked = element1.IsLocked;
                element1.IsLocked = false;
                // Adds the group origin back, reversing the grouping offset: a child at (40,0) in
                // a group at (10,5) returns to (50,5).
                element1.Move(group.X, group.Y);
                element1.IsLocked = locked;
                newWebElement = (IWebElement)ProjectContentFactories.CreateInstance(ObjectSerialization.Deserialize<ProjectContent>(ObjectSerialization.Serialize(ProjectContentFactories.ToContent(element1, null, true))));
                this.editor.RemoveEventHandlers(element1);
                group.RemoveChild(element1);
                // If the parent already holds a case-insensitively equal name, the clone gets a
                // generated unique name based on the old one.
                if (parent.ChildComponents.Any((c) => string.Equals(c.Name, element1.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    newWebElement.Name = ObjectRegister.GenerateUniqueName(element1.Name, parent.ChildComponents.Select(c => c.Name).ToList(),true);
                }

                newGroupWebElements.Add(newWebElement);
                parent.AddChild(newWebElement);
                this.editor.AddEventHandlers(newWebElement);
                // The parent control id is null when the parent is not a web element.
                this.editor.ChangeControlParent(((IWebComponent)newWebElement).GUID, ((IWebComponent)(parent as IWebElement))?.GUID);
            }

            // Names are recorded after renaming, so UndoUnroup finds the clones.
            this.unGroupElementNames = GetList(newGroupWebElements.ToArray());
            this.GroupElements = newGroupWebElements.ToArray();
            // The emptied group leaves the project and its editor control is deleted.
            ProjectContentUtilities.RemoveComponent(new IProjectComponent[] { group });
            this.editor.DeleteControl(group);
        }

        /// <summary>
        /// Returns each element's Handle.Name in input order; an empty sequence yields an empty
        /// array.
        /// </summary>
        public static string[] GetList(IEnumerable<IWebElement> elements)
        {
            List<string> completeList = new List<string>();
            foreach (IApplicationComponent element in elements)
            {
                completeList.Add(element.Handle.Name);
            }

            return completeList.ToArray();
        }

    }
}
