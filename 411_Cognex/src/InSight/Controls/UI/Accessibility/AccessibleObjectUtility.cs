using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Automation.Provider;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text;

using Telerik.WinControls.CodedUI;
using Telerik.WinControls.UI;
using Telerik.WinControls;

namespace Cognex.InSight.Controls.UI.Accessibility
{
    /// <summary>
    ///   This utility class provides common methods for working with AccessibleObjects
    /// </summary>
    public static class AccessibleObjectUtility
    {
        /// <summary>
        ///   Returns the AccessibleObject for the specified control. This utility handles some common control types that could be wrapped by an AccessibleObject.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static AccessibleObject GetAccessibleObjectForUnknownControlType( Control control)
        {
            // The checks run in order and the first match wins. The RadCheckBox test sits before
            // the RadButtonBase test so that check boxes get the check-box role and checked state
            // rather than the plain button wrapper.
            var grid = control as RadGridView;
            if( grid != null)
            {
                return new GridViewAccessibleObject( grid);
            }
            // Panel-like controls get a Pane wrapper named after the control, e.g. "settings"
            // becomes "settings panel".
            if( IsPanelType( control))
            {
                return new RadDockPaneAccessibleObject( control, control.Name + " panel");
            }
            var tree = control as RadTreeView;
            if( tree != null)
            {
                return new TreeViewAccessibleObject( tree);
            }
            var tabCtrl = control as TabControl;
            if( tabCtrl != null)
            {
                return new TabControlAccessibleObject( tabCtrl);
            }
            var checkBox = control as RadCheckBox;
            if( checkBox != null)
            {
                return new CheckBoxAccessibleObject( checkBox, control.Name + " check box");
            }
            var button = control as RadButtonBase;
            if (button != null)
            {
                return new ButtonAccessibleObject( button, control.Name + " button");
            }
            if( control.AccessibilityObject != null)
            {
                // A name is generated only when none is set, so a name assigned elsewhere is kept.
                // It is written to both the accessibility object and the control so the two agree.
                if( string.IsNullOrEmpty(control.AccessibleName))
                {
                    var name = GetAccessibleName(control);
                    control.AccessibilityObject.Name = name;
                    control.AccessibleName =  name;
                }
                return control.AccessibilityObject;
            }

            // This fallback is reached only when the control exposes no AccessibilityObject.
            return new DefaultAccessibleObject(control, control.Name + " control"); // for unknown control types there is this default implementation
        }

        /// <summary>
        /// Sets accessible name to control and determines different properties to make WCODE UI framework "see" those controls.
        /// </summary>
        /// <param name="control"></param>
        public static void SetAccessiblePropertiesForControl(Control control)
        {
            SetAccessibleNameForControl(control);
            SetAccessibleRoleForControl(control);
        }

        /// <summary>
        /// Sets accessible name and role to a controls
        /// </summary>
        /// <param name="control"></param>
        /// <param name="role"></param>
        public static void SetAccessiblePropertiesForControl(Control control, AccessibleRole role)
        {
            SetAccessibleNameForControl(control);
            SetAccessibleRoleForControl(control, role);
        }

        /// <summary>
        /// Sets AccessibleName to the given control and sets the AccessibleDescrtiption in a descriptive way.
        /// </summary>
        /// <param name="control"></param>
        public static void SetAccessibleNameForControl(Control control)
        {
            var accessibleName = GetAccessibleName(control);
            // The comparison ignores case, so a generated name that differs only in case leaves
            // both the name and the description untouched.
            if ( string.Equals(accessibleName, control.AccessibleName, System.StringComparison.OrdinalIgnoreCase))
            {
                return; // no change and no further action needed
            }

            control.AccessibleName = accessibleName;
            // The description is rewritten only together with a changed name.
            control.AccessibleDescription = "This is a type " + control.GetType().Name + " with name '" + control.Name + "'."; // the accessible description is used during the logging and will be used in the name of UIMap element, better to set it to something descriptive
        }

        /// <summary>
        /// Sets AccessibleRole for the given control.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="role"></param>
        public static void SetAccessibleRoleForControl(Control control, AccessibleRole role)
        {
            control.AccessibleRole = role;
        }

        /// <summary>
        /// Sets AccessibleRole for the given control to default one.
        /// </summary>
        /// <param name="control"></param>
        public static void SetAccessibleRoleForControl(Control control)
        {
            // AccessibleRole.Default is -1 and None is 0, so both count as "unset" here. An
            // explicitly chosen role is never overwritten.
            if (control.AccessibleRole == AccessibleRole.Default || (int)control.AccessibleRole == 0) // note: there is a buge in Telerik framework; RadCheckBox has AccessibleRole set to -1 instead of 0  - there might be others.
            {
                control.AccessibleRole = IsPanelType(control)
                    ? AccessibleRole.Pane
                    : AccessibleRole.Default;
            }
        }

        /// <summary>
        /// Returns a non-null AccessibleName.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static string GetAccessibleName( Control control)
        {
            // Callers always get a non-null string. A null control yields "null" without the type
            // suffix.
            if( control == null)
            {
                return "null";
            }
            // the current AccessibleName might not be good (not always unique)
            var accessibleName = control.Name;
            var typeName = control.GetType().Name;

            // In some case the control.Name is a random name of type tableLayoutPanel, does not contain any helpful info about the UI element, we use the parent control name instead. 
            if( accessibleName.Contains( "tableLayoutPanel"))
            {
                accessibleName = GetParentControlName( control);
            }

            // while the name is empty or a tab strip name we use the name of the first child control (up to a few levels deep)
            const int maxLevel = 5;
            var level = maxLevel;
            var child = control as Control;
            while( level > 0 
                && child.Controls.Count > 0 
                && child.Controls[0] != null 
                && ( string.IsNullOrEmpty(accessibleName) || accessibleName.Contains("TabStrip")) )
            {
                child = child.Controls[0];
                accessibleName = child.Name;
                level--;
            }

            // For RadTreePanels the name may contain '.' which cannot be in the UIMap property names. We remove the all of the prefixes from the AccessibleName.
            accessibleName = TrimDotPrefixesFromNames( StripHtmlLikeFormatting(accessibleName) );
            // Example: "radTreeViewMap.DocMapTreeView.TreeButtons" on a RadPanel gives
            // "TreeButtons_RadPanel". An empty name gives "_RadPanel".
            var name = accessibleName + "_" + typeName;
            return name;
        }

        /// <summary>
        /// Returns parent control name if the specified control has a parent.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        internal static string GetParentControlName( Control control)
        {
            // Without a parent, the control's own name is returned unchanged.
            var accessibleName = control.Name;
            var parent = control.Parent;
            if( parent != null)
            {
                accessibleName = parent.Name;
            }
            return accessibleName;
        }

        /// <summary>
        ///   Removes prefixes (ending with the dot) from the name. 
        ///   Need to trim away the control name prefixes like "radTreeViewMap.DocMapTreeView.Panel1.Panel1_Toolbar.RootPanel.TreeButtons" -> "TreeButtons"
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string TrimDotPrefixesFromNames( string name)
        {
            // Each pass drops everything up to and including the first dot, so only the text after
            // the last dot survives. "a.b." yields "". The name must not be null.
            while( name.Contains("."))
            {
                name = name.Substring( name.IndexOf(".") + 1);
            }
            return name;
        }

        /// <summary>
        ///   Removes HTML-like pieces of the strings ( like &lt;span class="GridCellContent"&gt;Functions&lt;/span&gt; )
        /// </summary>
        /// <param name="baseText"></param>
        /// <returns></returns>
        public static string StripHtmlLikeFormatting( string baseText)
        {
            // A null input yields an empty string.
            if( baseText == null)
            {
                baseText = "";
            }

            var newText = new StringBuilder();
            var htmlPiece = new StringBuilder();
            bool htmlStarted = false;
            // Text between '<' and the next '>' is dropped. A second '<' before any '>' flushes
            // the pending piece back as text, so "a<b<c>" gives "a<b". A stray '>' outside a piece
            // is kept.
            foreach( var c in baseText)
            {
                if( c == '<')
                {
                    if( htmlStarted)
                    {
                        // '<' in the HtmlPiece
                        newText.Append( htmlPiece);
                        htmlPiece.Clear();
                    }
                    htmlStarted = true;
                }

                if( !htmlStarted)
                {
                    newText.Append( c);
                }
                else
                {
                    htmlPiece.Append( c);
                }

                if( c == '>')
                {
                    htmlStarted = false;
                    htmlPiece.Clear();
                }
            }

            // add a part if an unclosed element contained a '<' as text
            if( htmlStarted)
            {
                newText.Append( htmlPiece);
                htmlPiece.Clear();
            }

            string stripped = newText.ToString();
            return stripped;
        }

        /// <summary>
        ///   Returns true if the specified control is a Panel type in which it is expected to have AccessibleRole = Pane.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static bool IsPanelType( Control control)
        {
            // Form and UserControl derive from ContainerControl, so they count as panels too. This
            // decides both the Pane role and the "panel" wrapper.
            return control is ContainerControl
                || control is ListView
                || control is RadCollapsiblePanel
                || control is RadGroupBox
                || control is RadPageView
                || control is RadPageViewPage
                || control is RadPanel
                || control is RadScrollablePanel
                || control is RadScrollablePanelContainer
                || control is RadTabStripContentPanel
                || control is TableLayoutPanel
                || control is SplitPanel;
        }
    }
}
