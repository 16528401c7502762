/*
 * Holds WebPage helpers. The first is a recursive element search that GetElement uses below its
 * direct children. The second is a static constructor that runs once, before WebPage is first
 * used, and uses reflection to set a flag bit on the framework's shared HTTP UriParser.
 */
using System;
using System.Linq;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Tags;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.WebHMI.Controls
{
    public partial class WebPage
    {
        #region Private Functions

        /// <summary>
        /// Depth-first, pre-order search below parent: each child's GUID is tested before
        /// descending into that child, and the first match is returned. A child that is not a
        /// WebElement becomes a null parent and yields nothing.
        /// </summary>
        private WebElement findChild(WebElement parent, string guid)
        {
            if (parent == null)
            {
                return null;
            }

            foreach (IWebElement webEle in parent.ChildComponents.OfType<IWebElement>())
            {
                if (webEle.GUID == guid)
                {
                    return webEle as WebElement;
                }
                WebElement childResult = findChild(webEle as WebElement, guid);
                if (childResult != null)
                {
                    return childResult;
                }
            }

            return null;
        }

        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes",
            Justification = "Uri Parse method doesn't provide overload to specify UseDotNetRules")]
        static WebPage()
        {
            allowAllUriPathTraversal();
        }

        private static void allowAllUriPathTraversal()
        {

            // Reads the private static HttpUri parser instance; if the field is not found, the
            // method returns without changing anything.
            Type uriParserHelper = typeof(UriParser);
            System.Reflection.FieldInfo httpSchemeField = uriParserHelper.GetField("HttpUri", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);

            if (httpSchemeField == null)
            {
                return;
            }

            UriParser httpScheme = (UriParser)httpSchemeField.GetValue(null);
            System.Reflection.FieldInfo uriPathTypeField = uriParserHelper.GetField("m_Flags", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            if (uriPathTypeField == null)
            {
                return;
            }
            // Reads the parser's private flag word, ORs in the bit value 32 and writes it back;
            // because the parser instance is static and shared, every later Uri that uses it is
            // affected.
            int httpSchemeFlags = (int)uriPathTypeField.GetValue(httpScheme);

            httpSchemeFlags |= 32;

            uriPathTypeField.SetValue(httpScheme, httpSchemeFlags);

        }

        #endregion
    }
}
