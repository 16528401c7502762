/*
 * Pastes a set of template web elements into the page or into a nested container as one undoable
 * command. Execute shifts the group so that its leftmost and topmost edges land at the requested
 * point. It compensates for the positions and borders of every enclosing control, and pulls an
 * element back when its far edge would pass the container's inner width or height. Each element is
 * renamed to avoid clashes, given new GUIDs and loaded into the editor. The GUIDs recorded at the
 * end are what Undo uses to find and delete the elements.
 */
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;
using Cognex.Designer.Utils;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class AddNewTemplateCommand : CommandBase
    {
        private readonly Point _initialPos;
        /// <summary>
        /// Holds the GUIDs of the created elements, filled at the end of Execute, not their names;
        /// Undo looks each element up on the page by these values.
        /// </summary>
        private string[] _names;
        private readonly IWebEditor _webEditor;
        private readonly IEnumerable<IWebElement> _descriptors;
        private string _parentGuid;

        public IWebElement[] CreatedWebElements { get; private set; }

        public AddNewTemplateCommand(IWebEditor webEditor, IEnumerable<IWebElement> descriptors, Point position, string parentGuid)
        {
            _parentGuid = parentGuid;
            _webEditor = webEditor;
            _descriptors = descriptors;
            _initialPos = position;
        }

        protected override string GetCommandType()
        {
            return "Add Template";
        }

        protected override bool InternalExecute()
        {
            // An empty set returns false before anything changes; the Min calls below would
            // otherwise throw on an empty sequence.
            if (!_descriptors.Any())
                return false;

            // minX/minY form the group's top-left corner; subtracting them below makes the group's
            // leftmost and topmost element start at _initialPos.
            var minX = _descriptors.Min((element) => element.X);
            var minY = _descriptors.Min((element) => element.Y);
            IProjectComponentContainer parentElement;
            if (string.IsNullOrWhiteSpace(_parentGuid))
            {
                parentElement = _webEditor.Page;
            }
            else 
            {
                parentElement = _webEditor.Page.GetWebElementDeepChild(_parentGuid);
            }

            IProjectComponentContainer webElement = parentElement;
            int borderXOffset = 0;
            int borderYOffset = 0;
            // Walks from the target container up to the root, summing X, Y and BorderSize of each
            // CjsControlBaseProxy on the way; levels that are not proxies, such as the page, add
            // nothing. For example, a panel at (100,50) with border 2 directly on the page gives
            // offsets (102,52).
            while(webElement!= null) 
            {
                CjsControlBaseProxy controlWebElement = webElement as CjsControlBaseProxy;
                borderXOffset += (int)(controlWebElement != null ? controlWebElement.X : 0);
                borderYOffset += (int)(controlWebElement != null ? controlWebElement.Y : 0);
                borderXOffset += (int)(controlWebElement != null ? controlWebElement.BorderSize : 0);
                borderYOffset += (int)(controlWebElement != null ? controlWebElement.BorderSize : 0);
                webElement = webElement.Parent;
            }
                var template = parentElement;
            // Existing child names are collected once, and each new name is appended after it is
            // generated, so later descriptors in the same paste cannot reuse an earlier one.
            List<string> names = template.ChildComponents.Select((b) => b.Name).ToList();

            foreach(var descriptor in _descriptors)
            {
                string name = descriptor.Name;
                descriptor.Name = ObjectRegister.GenerateUniqueName(name, names, true);
                names.Add(descriptor.Name);
                template.AddChild(descriptor);
                // originalX/originalY is the element's far edge in container coordinates after the
                // shift; it is compared below with the container's inner size.
                var originalX = descriptor.X + _initialPos.X - minX - borderXOffset + descriptor.Width ;
                var originalY = descriptor.Y + _initialPos.Y - minY - borderYOffset + descriptor.Height;
                int width = 0;
                int height = 0;
                // A page uses its full size; a proxy container loses its border on both sides, so
                // a 400-wide panel with border 5 gives 390.
                if (template is Controls.WebPage)
                {
                    width = ((template as WebPage).Width);
                    height = ((template as WebPage).Height);
                }
                else if (template is CjsControlBaseProxy)
                {
                    width = (int)((template as CjsControlBaseProxy).Width) - 2* (template as CjsControlBaseProxy).BorderSize;
                    height = (int)((template as CjsControlBaseProxy).Height) - 2 * (template as CjsControlBaseProxy).BorderSize;
                }

                // Overflow past the inner edge, or 0 when it fits. Example: X=100, Width=80,
                // _initialPos.X=300, minX=50, borderXOffset=10 gives originalX=420; in a 400-wide
                // page widthOffset=20 and the load point's X is 300-50-10-20=220.
                var widthOffset = Math.Max((originalX - width), 0);
                var heightOffset = Math.Max((originalY - height), 0);
                // GUIDs are replaced before loading, so the control is created and later recorded
                // under the new GUIDs.
                descriptor.ChangeGuids();
                _webEditor.LoadControl(descriptor as WebElement, new Point(_initialPos.X - minX - borderXOffset - widthOffset, _initialPos.Y - minY - borderYOffset - heightOffset));
            }

            CreatedWebElements = _descriptors.ToArray();
            // Read after ChangeGuids, so these match the GUIDs the editor loaded.
            _names = CreatedWebElements.Select(e => e.GUID).ToArray();
            return true;
        }

        protected override void InternalUndo()
        {
            // Each element is removed from the editor, then from its parent in the model, and its
            // Handle is cleared.
            var createdControls = _names.Select(name => _webEditor.Page.GetElement(name));
            foreach (WebElement webElement in createdControls)
            {
                _webEditor.DeleteControl(webElement);
                webElement.Parent.RemoveChild(webElement);
                webElement.Handle = null;
            }
        }
    }
}
