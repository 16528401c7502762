using Cognex.Designer.Core;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.WebHMI.Controls;
using Cognex.Designer.WebHMI.IDE.DocumentEditors;
using Cognex.Designer.WebHMI.IDE.WebElements;
using System;
using System.Composition;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.WebHMI.IDE.Internal
{
    /// <summary>
    /// Shared, so every importer receives the same creator instance.
    /// </summary>
    [Export(typeof(IWebElementCreator)), Shared]
    public class WebElementCreator : IWebElementCreator
    {
        private readonly IDocumentManager _manager;
        private readonly Core.Internal.IRegister _register;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebElementCreator"/> class.
        /// </summary>
        [ImportingConstructor]
        public WebElementCreator(IDocumentManager manager, Core.Internal.IRegister register)
        {
            _manager = manager;
            _register = register;
        }

        /// <summary>
        /// Adds a new <see cref="IWebElement"/> for the given binding target type to the
        /// specified <see cref="WebPage"/>, centers it on the page and loads it into
        /// the page's open editor, if any.
        /// </summary>
        /// <param name="bindingTargetType">The type the new element is created for.</param>
        /// <param name="webpage">The <see cref="WebPage"/> to add the new element to.</param>
        /// <returns>The newly created <see cref="IWebElement"/>.</returns>
        public IWebElement CreateElement(Type bindingTargetType, WebPage webpage)
        {
            var se = TemplateWebElementFactory.AddElementFromTemplate(webpage, bindingTargetType);

            // SingleOrDefault throws if two open editors show the same page; null means the page
            // is not open.
            var editor = _manager.CurrentDocuments.OfType<WebUIDocumentEditor>().SingleOrDefault(p => p.WebEditor?.Page == webpage);

            // Centers the element; e.g. page 800x600 with a 200x100 element gives X 300, Y 250. A
            // larger element would go negative, so it is clamped to 0.
            var x = (webpage.Width - (int)se.Width) / 2;
            var y = (webpage.Height - (int)se.Height) / 2;
            se.X = x < 0 ? 0 : x;
            se.Y = y < 0 ? 0 : y;

            // Only an open editor is updated; the element stays on the page model regardless.
            editor?.WebEditor?.LoadControl(se);

            return se;
        }

        public T CreateElement<T>(WebPage webpage, Point position) where T : WebElement
        {
            return (T)TemplateWebElementFactory.AddElementFromTemplate(webpage, typeof(T), position);
        }

        public void LoadControl(WebPage webpage, WebElement element)
        {
            var editor = _manager.CurrentDocuments.OfType<WebUIDocumentEditor>().SingleOrDefault(p => p.WebEditor?.Page == webpage);
            editor?.WebEditor?.LoadControl(element);
        }

        public void SetUniqueElementName(WebPage page, WebElement element, string baseName)
        {
            // Dots are replaced with underscores, e.g. "A.B" becomes "A_B" before the uniqueness
            // check.
            baseName = baseName.Replace('.', '_');

            // Uniqueness is checked only against names of this page's child components, compared
            // case-sensitively.
            var exists = new Predicate<string>(name => page.ChildComponents.FirstOrDefault(c => c.Name == name) != null);
            var uniqueName = NameHelper.GenerateUniqueName(baseName, exists);

            // When no unique name is produced, the element keeps its current name.
            if (uniqueName != null)
            {
                _register.ChangeComponentName(element.Handle, uniqueName);
            }
        }
    }
}
