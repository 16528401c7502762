namespace Cognex.Designer.IDE.Controls.Internal.TagBrowser
{
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.IDE.Internal.Services.Browser;

    /// <summary>
    /// The functions argument value template.
    /// </summary>
    public class ArgumentsTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This selects the template.
        /// </summary>
        /// <param name="item">This contains information about whether object is browser Functions Node.</param>
        /// <param name="container">This contains whether FunctionTemplate or default TagTemplate.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Functions get "FunctionTemplate", tags get "TagTemplate", and anything else that is
            // a browser node falls back to "TagTemplate".
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "FunctionTemplate", "TagTemplate");
        }
    }

    /// <summary>
    /// Function return type template.
    /// </summary>
    public class ReturnTypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This select the return type template.
        /// </summary>
        /// <param name="item">This contains information about whether object is browser Functions Node.</param>
        /// <param name="container">This contains whether ReturnTypeTemplate or default TagTemplate.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return BrowserTemplateSelectorHelper.GetTemplate(item, container, "ReturnTypeTemplate", "TagTemplate");
        }
    }

    /// <summary>
    /// Shows tag comments.
    /// </summary>
    public class TagCommentTemplateSelector : DataTemplateSelector 
    {
        /// <summary>
        /// This select the templates.
        /// </summary>
        /// <param name="item">This contains information about whether object is Namespace Node.</param>
        /// <param name="container">This contains the namespace or tag comment template.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only tags get the comment template, so functions and namespaces show the plain
            // "TagTemplate" in this column.
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "TagTemplate", "TagCommentTemplate");
        }
    }

    /// <summary>
    /// Tag is read only template.
    /// </summary>
    public class TagIsReadOnlyTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This select the templates.
        /// </summary>
        /// <param name="item">This contains information about whether object is Namespace Node.</param>
        /// <param name="container">This contains the namespace or  TagIsReadOnly template.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only tags get the read-only template; functions and namespaces show "TagTemplate".
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "TagTemplate", "TagIsReadOnlyTemplate");
        }
    }

    /// <summary>
    /// Type template selector.
    /// </summary>
    public class TypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This select the templates.
        /// </summary>
        /// <param name="item">This contains information about whether object is browser functions node.</param>
        /// <param name="container">This contains the return type, type or namespace template.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Namespaces use "TagTemplate", which is also the fallback for any other browser node.
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "ReturnTypeTemplate", "TypeTemplate", "TagTemplate");
        }
    }

    /// <summary>
    /// Tag value template selector.
    /// </summary>
    public class TagValueTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This select the templates.
        /// </summary>
        /// <param name="item">This contains information about whether object is Namespace Node.</param>
        /// <param name="container">This contains the namespace or  tag value template.</param>
        /// <returns>Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Only tags get the value template; functions and namespaces show "TagTemplate".
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "TagTemplate", "TagValueTemplate");
        }
    }

    /// <summary>
    /// Shows the text.
    /// </summary>
    public class TextTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// This select the templates.
        /// </summary>
        /// <param name="item">This contains information about whether object is browser Functions Node.</param>
        /// <param name="container">This contains whether FunctionTemplate or default TagTemplate.</param>
        /// <returns> Overriden value.</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            return (DataTemplate)BrowserTemplateSelectorHelper.GetTemplate(item, container, "FunctionTemplate", "FunctionTemplate", "NamespaceTemplate");
        }
    }

    /// <summary>
    /// Select the template.
    /// </summary>
    internal sealed class BrowserTemplateSelectorHelper
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="BrowserTemplateSelectorHelper"/> class from being created.
        /// </summary>
        private BrowserTemplateSelectorHelper()
        {
        }

        /// <summary>
        /// Returns the template for a browser node.
        /// </summary>
        /// <param name="item"> Browser node. </param>
        /// <param name="container"> Dependency object. </param>
        /// <param name="functionTemplateName"> Function template name. </param>
        /// <param name="tagTemplateName"> Tag template name. </param>
        /// <returns> Template for the node. </returns>
        public static DataTemplate GetTemplate(object item, DependencyObject container, string functionTemplateName, string tagTemplateName)
        {
            // Resources are looked up from the container, so the template names must resolve in
            // its resource scope or in an ancestor's.
            var frameworkElement = container as FrameworkElement;
            var node = item as BrowserBaseNode;
            // With no FrameworkElement there is nothing to call FindResource on, so null is
            // returned and WPF applies no selected template.
            if (frameworkElement is null)
            {
                return null;
            }

            // Items that are not browser nodes, including null, get no template.
            if (node == null)
            {
                return null;
            }

            // The function check comes before the tag check, so it wins for any item that passes
            // both type tests.
            if (item is BrowserFunctionNode)
            {
                // FindResource throws when the key is missing, so a misspelled template name fails
                // loudly here rather than yielding null.
                return frameworkElement.FindResource(functionTemplateName) as DataTemplate;
            }

            if (item is BrowserTagNode)
            {
                return frameworkElement.FindResource(tagTemplateName) as DataTemplate;
            }

            // Browser nodes that are neither functions nor tags, namespaces included, always get
            // "TagTemplate" whatever names were passed.
            return frameworkElement.FindResource("TagTemplate") as DataTemplate;
        }

        /// <summary>
        /// Returns the template for a browser node.
        /// </summary>
        /// <param name="item"> Browser node. </param>
        /// <param name="container"> Dependency object. </param>
        /// <param name="functionTemplateName"> Function template name. </param>
        /// <param name="tagTemplateName"> Tag template name. </param>
        /// <param name="nameTemplateName"> Name template name. </param>
        /// <returns> Template for the node. </returns>
        public static DataTemplate GetTemplate(object item, DependencyObject container, string functionTemplateName, string tagTemplateName, string nameTemplateName)
        {
            // Same checks as the four-argument overload, plus a separate branch for namespace
            // nodes.
            var frameworkElement = container as FrameworkElement;
            var browserBaseNode = item as BrowserBaseNode;
            if (frameworkElement is null)
            {
                return null;
            }

            if (browserBaseNode == null)
            {
                return null;
            }

            if (item is BrowserFunctionNode)
            {
                return frameworkElement.FindResource(functionTemplateName) as DataTemplate;
            }

            if (item is BrowserTagNode)
            {
                return frameworkElement.FindResource(tagTemplateName) as DataTemplate;
            }

            // Namespaces are tested after functions and tags, so this branch is reached only by
            // nodes that are neither.
            if (item is NamespaceNode)
            {
                return frameworkElement.FindResource(nameTemplateName) as DataTemplate;
            }

            // Browser nodes of any other kind still fall back to "TagTemplate" rather than to one
            // of the passed names.
            return frameworkElement.FindResource("TagTemplate") as DataTemplate;
        }
    }
}
