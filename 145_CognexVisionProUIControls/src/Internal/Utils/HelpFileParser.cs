// The help menu of a tool edit (ToolEditBaseViewModel's help button): no part held it. The edit's help text
// (its HelpXml, "HTML to view help") is read as XHTML: each link (<a href="...">title</a>) becomes a menu item
// that opens its target; where an element's id is the edit control's name, only the links inside it are taken.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;

namespace Cognex.VisionProUI.Controls.Internal.Utils
{
    public static class HelpFileParser
    {
        /// <summary>
        /// The help menu of the edit control named editControlName, from its help text. No text, or text that
        /// is not well-formed, gives an empty menu.
        /// </summary>
        public static ContextMenu GetContextMenu(string editControlName, string helpXml)
        {
            var menu = new ContextMenu();
            if (string.IsNullOrWhiteSpace(helpXml))
                return menu;

            XElement root;
            try
            {
                root = XElement.Parse(helpXml);
            }
            catch (XmlException)
            {
                return menu;
            }

            XElement scope = root.DescendantsAndSelf()
                .FirstOrDefault(e => (string)e.Attribute("id") == editControlName) ?? root;
            foreach (XElement link in scope.DescendantsAndSelf().Where(e => e.Name.LocalName == "a" && e.Attribute("href") != null))
            {
                string target = (string)link.Attribute("href");
                string title = string.IsNullOrWhiteSpace(link.Value) ? target : link.Value.Trim();
                var item = new MenuItem { Header = title, Tag = target };
                item.Click += (sender, e) => Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
                menu.Items.Add(item);
            }
            return menu;
        }
    }
}
