/*
 * Pastes a group of web elements as a template into the page, or into a nested container found by
 * GUID, and removes them again on undo. Execute places the group so that its top-left corner lands
 * at the drop point. It converts that point into the target container's coordinates, renames each
 * element to be unique among its siblings and pulls elements back when they would overflow the
 * container's inner area. The GUIDs recorded at the end of Execute are the only link Undo uses to
 * find the elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Internal.Commands;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.WebEditors;

namespace Cognex.Designer.WebHMI.IDE.Commands
{
    internal class AddNewTemplateCommand : CommandBase
    {
        /// <summary>
        /// Holds the pasted elements once Execute has run, and stays null before that.
        /// </summary>
        public IWebElement[] CreatedWebElements { get; private set; }
        private readonly IWebEditor _webEditor;
        private readonly Point _position;
        /// <summary>
        /// Filled at the end of InternalExecute with the GUIDs as they are after ChangeGuids, so
        /// Undo looks the elements up by those values.
        /// </summary>
        private string[] _descriptorGuids;
        private readonly IEnumerable<IWebElement> _descriptors;
        private string _parentGuid;

        public AddNewTemplateCommand(IWebEditor webEditor, IEnumerable<IWebElement> descriptors, Point position, string parentGuid)
        {
            _parentGuid = parentGuid;
            _webEditor = webEditor;
            _descriptors = descriptors;
            _position = position;
        }

        protected override string GetCommandType()
        {
            return "CreateTemplate";
        }

        protected override bool InternalExecute()
        {
            // The smallest X and Y of the group form its origin, and each element keeps its offset
            // from this point. Min throws if the descriptor sequence is empty.
            double minX = this._descriptors.Min(element => element.X);
            double minY = this._descriptors.Min(element => element.Y);
            IProjectComponentContainer projectComponentContainer = _webEditor.Page;

            if (!String.IsNullOrWhiteSpace(_parentGuid))
            {
                projectComponentContainer = _webEditor.Page.GetWebElementDeepChild(_parentGuid);
            }


            // Sums X, Y and BorderSize over the target container and every proxy ancestor above
            // it, which shifts the drop point into the container's content area. Ancestors that
            // are not CjsControlBaseProxy add nothing.
            int borderConstOffsetX = 0;
            int borderConstOffsetY = 0;
            IProjectComponentContainer parentContainer = projectComponentContainer;
            while (parentContainer != null)
            {
                CjsControlBaseProxy cjsControlBaseProxy = parentContainer as CjsControlBaseProxy;

                borderConstOffsetX += (int)(cjsControlBaseProxy != null ? cjsControlBaseProxy.X : 0);
                borderConstOffsetY += (int)(cjsControlBaseProxy != null ? cjsControlBaseProxy.Y : 0);
                borderConstOffsetX += cjsControlBaseProxy != null ? cjsControlBaseProxy.BorderSize : 0;
                borderConstOffsetY += cjsControlBaseProxy != null ? cjsControlBaseProxy.BorderSize : 0;

                parentContainer = (IProjectComponentContainer)((IProjectComponent)parentContainer).Parent;
            }
            List<string> childComponentNames = projectComponentContainer.ChildComponents.Select(b => b.Name).ToList();

            foreach (IWebElement webElement in _descriptors)
            {
                // Each new name is added to the list, so two pasted elements with the same name
                // cannot both receive the same unique name.
                webElement.Name = ObjectRegister.GenerateUniqueName(webElement.Name, childComponentNames, true);
                childComponentNames.Add(webElement.Name);
                projectComponentContainer.AddChild(webElement);

                // Example: drop X 300, minX 50, no proxy ancestors, element X 80 and width 100 on
                // a page 400 wide give maxRight 430. That makes overflowRight 30, and the element
                // is loaded at X 220.
                double maxRight = _position.X - minX - borderConstOffsetX + webElement.X + webElement.Width;
                double maxBottom = _position.Y - minY - borderConstOffsetY + webElement.Y + webElement.Height;
                int pageControlWidth = 0;
                int pageControlHeight = 0;

                if (projectComponentContainer is WebPage)
                {
                    pageControlWidth = (projectComponentContainer as WebPage).Width;
                    pageControlHeight = (projectComponentContainer as WebPage).Height;
                }
                else if (projectComponentContainer is CjsControlBaseProxy)
                {
                    // A proxy's usable area is its size less the border on both sides.
                    pageControlWidth = (int)(projectComponentContainer as CjsControlBaseProxy).Width - 2 * ((projectComponentContainer as CjsControlBaseProxy).BorderSize);
                    pageControlHeight = (int)(projectComponentContainer as CjsControlBaseProxy).Height - 2 * (projectComponentContainer as CjsControlBaseProxy).BorderSize;
                }

                // Overflow is computed for each element on its own, and a negative value is
                // clamped to zero, so an element that fits is not moved.
                double overflowRight = Math.Max(maxRight - pageControlWidth, 0);
                double overflowBottom = Math.Max(maxBottom - pageControlHeight, 0);

                // ChangeGuids runs before LoadControl, so the editor loads the element under the
                // GUIDs that are recorded after the loop.
                webElement.ChangeGuids();

                _webEditor.LoadControl(webElement as WebElement, new Point(_position.X - minX - borderConstOffsetX - overflowRight, _position.Y - minY - borderConstOffsetY - overflowBottom));
            }

            CreatedWebElements = _descriptors.ToArray();
            _descriptorGuids = _descriptors.Select(element => element.GUID).ToArray();

            return true;
        }

        protected override void InternalUndo()
        {
            // Each GUID is resolved again through the page, so elements are found at any nesting
            // depth. After removal, Handle is cleared.
            foreach (WebElement element in _descriptorGuids.Select(a => _webEditor.Page.GetElement(a)))
            {
                _webEditor.DeleteControl(element);
                ((IProjectComponentContainer)element.Parent).RemoveChild(element);
                element.Handle = null;
            }
        }
    }
}
