/*
 * Drives a formula editor view: it builds a tree of function groups and divider-based categories
 * from the connected sensor's function table, then on each change of parse results or selected
 * tree node recomputes which functions are valid, grays groups and categories that have none, and
 * pushes an alphabetized function list to the view. Parse results also choose the list entry to
 * preselect and the help text, with the current argument marked. Keyboard and activation handlers
 * move the list selection or splice the chosen function into the expression at the cursor. Init
 * must run before InSight is set, because the setter builds the tree once with the flag Init
 * stored.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Diagnostics;

using Telerik.WinControls.UI;

using Cognex.InSight;
using Cognex.InSight.Internal;

using IResource = Cognex.InSight.Controls.Display.Resources.InSightDisplay;

namespace Cognex.InSight.Controls.Display.Internal
{
    class FormulaController
    {
        /// <summary>
        /// Receives the tree, function list, help text, expression text, OK state and focus
        /// transfers; every result of this controller is pushed through it.
        /// </summary>
        private readonly IFormulaView m_View;
        private SolmetorInSight mInSight;

        private readonly TraceSwitch m_Switch = new TraceSwitch("FormulaController", "Trace Level");
        private RadTreeNode m_Root = null;
        /// <summary>
        /// Valid functions shown in the list, sorted case-insensitively by name; null until
        /// UpdateTree first runs with a built tree and non-null results, and the arrow, tab and
        /// selection handlers read its Length.
        /// </summary>
        private SolmetorFunction[] m_ListItems = null;
        /// <summary>
        /// Index into m_ListItems of the highlighted function, or -1 for none.
        /// </summary>
        private int m_SelectedItemIndex = -1;

        private RadTreeNode m_SelectedNode;
        /// <summary>
        /// Latest parse results; the source of Expression, the cursor position and the
        /// valid-function test.
        /// </summary>
        private SolmetorParse m_Results;
        /// <summary>
        /// Together with m_LastSelectedNode this caches the inputs of the last list rebuild, so
        /// UpdateTree recomputes only when the allowed flags or the selected node differ.
        /// </summary>
        private SolmetorParse.ParseFlags m_LastAllowedFlags;
        private RadTreeNode m_LastSelectedNode;
        /// <summary>
        /// Stored by Init and read by the InSight setter when the tree is first built.
        /// </summary>
        private bool m_ToolsNodeInitiallySelected;


        // --------------------------------------------------------------------
        public FormulaController(IFormulaView view)
        {
            m_View = view;
        }

        /// <summary>
        /// Must be called before InSight is assigned, since the setter passes this flag straight to
        /// InitTree.
        /// </summary>
        public void Init(bool toolsNodeSelected)
        {
            m_ToolsNodeInitiallySelected = toolsNodeSelected;
        }

        public SolmetorInSight InSight
        {
            get { return mInSight; }
            set
            {
                mInSight = value;

                // InitTree returns at once when the value is null or the tree already exists, so
                // only the first non-null assignment builds the tree and later sensors do not
                // rebuild it.
                InitTree(m_ToolsNodeInitiallySelected);
            }
        }

        /// <summary>
        /// Builds group nodes and, under them, one category node per listed divider function;
        /// ordinary functions get no tree node and appear only in the function list. Deprecated
        /// groups are skipped, and a group is added to the root only if it has at least one listed
        /// function.
        /// </summary>
        private void InitTree(bool toolsNodeSelected)
        {
            if (mInSight != null && m_Root == null)
            {
                m_Root = new RadTreeNode(IResource.FormulaEditor_All);

                RadTreeNode other = null;
                RadTreeNode expandNode = m_Root;

                for (int gi = 0; gi < mInSight.GetInternalIsp().FunctionTable.Groups.Length; gi++)
                {
                    SolmetorFunctionGroup group = mInSight.GetInternalIsp().FunctionTable.Groups[gi];

                    // Filter out deprecated groups
                    if (group.Deprecated == false)
                    {
                        RadTreeNode groupNode;
                        // The first table entry, whatever its name, is labeled as the vision tools
                        // group and becomes the node expanded and selected when toolsNodeSelected
                        // is true; if that entry is deprecated, the root keeps that role.
                        if (gi == 0)
                        {
                            groupNode = new RadTreeNode(IResource.FormulaEditor_VisionTools);
                            expandNode = groupNode;
                        }
                        else
                        {
                            groupNode = new RadTreeNode(group.Name);
                        }
                        groupNode.Tag = group;

                        bool added = false;
                        int itemsInGroup = 0;
                        // Reset per group so the empty-category check never reaches back into the
                        // previous group.
                        other = null;

                        // Functions are walked in table order: a listed divider opens a new
                        // category, and each listed non-divider after it increments itemsInGroup
                        // for that category.
                        for (int fi = 0; fi < group.Functions.Length; fi++)
                        {
                            if (group.Functions[fi].Listed)
                            {
                                added = true;

                                if (group.Functions[fi].Divider)
                                {
                                    // if the previous category is empty, remove it
                                    if (other != null && itemsInGroup == 0)
                                    {
                                        groupNode.Nodes.Remove(other);
                                    }
                                    // Add a section node to the function tree
                                    other = new RadTreeNode(group.Functions[fi].Name);
                                    other.Tag = group.Functions[fi];
                                    itemsInGroup = 0;

                                    bool added2 = false;
                                    String otherName = group.Functions[fi].Name;

                                    // Alphabetize the categories

                                    for (int cat = 0; cat < groupNode.Nodes.Count; cat++)
                                    {
                                        SolmetorFunction testFunctions = groupNode.Nodes[cat].Tag as SolmetorFunction;
                                        if ((testFunctions != null) && (otherName.CompareTo(testFunctions.Name) < 0))
                                        {
                                            groupNode.Nodes.Insert(cat, other);
                                            added2 = true;
                                            break;
                                        }
                                    }

                                    if (added2 == false)
                                    {
                                        groupNode.Nodes.Add(other);
                                    }
                                }
                                else
                                {
                                    itemsInGroup++;
                                }
                            }
                        }

                        // A listed divider also sets added, so a group holding only categories is
                        // still shown.
                        if (added)
                        {
                            m_Root.Nodes.Add(groupNode);
                        }
                    }
                }
                m_Root.Expand();

                RadTreeNode selNode = m_Root;
                // With the tools flag, the first group is expanded and handed to the view as the
                // selected node instead of the root.
                if (toolsNodeSelected)
                {
                    expandNode.Expand();
                    selNode = expandNode;
                }

                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.InitRoot " + m_Root + ", " + selNode);
                m_View.InitTree(m_Root, selNode);
            }
        }

        /// <summary>
        /// Null until the first OnResultsChanged; afterwards the parser's finished expression.
        /// </summary>
        public String Expression
        {
            get
            {
                String expr = null;
                if (m_Results != null)
                {
                    expr = m_Results.FinishedExpression;
                }
                return expr;
            }
        }

        public RadTreeNode Root
        { 
            get { return m_Root; } 
        }

        public SolmetorFunction[] ListItems
        { 
            get 
            { 
                return m_ListItems; 
            } 
        }

        /// <summary>
        /// Walks each group's table functions again, tracking the current category by dividers. A
        /// category stays normally colored if any listed function valid for the results follows its
        /// divider; otherwise it is grayed and expanded. A valid function enters the list when the
        /// selected node is the root, its group, or its current category, so the root lists every
        /// valid function, a group lists its own and a category lists those up to the next divider.
        /// </summary>
        private void UpdateTree(RadTreeNode selected, SolmetorParse results)
        {
            ArrayList items = new ArrayList();
            // Determine if the tree needs to be updated
            if (m_Root != null && results != null)
            {
                // When flags and node both match the last call, neither m_ListItems nor the view
                // is touched, even if the results object itself is new.
                if (m_LastAllowedFlags != results.AllowedFlags || m_LastSelectedNode != selected)
                {
                    m_LastAllowedFlags = results.AllowedFlags;
                    m_LastSelectedNode = selected;
                    
                    for (int groupi = 0; groupi < m_Root.Nodes.Count; groupi++)
                    {
                        RadTreeNode groupNode = m_Root.Nodes[groupi];

                        bool showGroup = false;

                        SolmetorFunctionGroup group = groupNode.Tag as SolmetorFunctionGroup;
                        if (group != null)
                        {
                            bool anyCategoryItemVisible = false;
                            RadTreeNode categoryNode = null;

                            for (int fi = 0; fi < group.Functions.Length; fi++)
                            {
                                SolmetorFunction function = group.Functions[fi];

                                if (function.Divider)
                                {
                                    // Setting catagory node color based upon separator flag.
                                    if (categoryNode != null)
                                    {
                                        if (anyCategoryItemVisible)
                                        {
                                            categoryNode.ForeColor = m_Root.ForeColor;
                                            showGroup = true;
                                        }
                                        else
                                        {
                                            categoryNode.ForeColor = SystemColors.GrayText;
                                            categoryNode.Expand();
                                        }
                                    }

                                    // An unlisted divider still closes the previous category, but
                                    // the functions after it belong to no category node and are
                                    // listed only when the root or their group is selected.
                                    if (function.Listed == true)
                                    {
                                        // Finding the category node via the separator
                                        categoryNode = FindCategoryNode(groupNode, function);
                                    }
                                    else
                                    {
                                        categoryNode = null;
                                    }
                                    anyCategoryItemVisible = false;
                                }
                                else
                                {
                                    if ((function.Listed == true) && (results.IsValidFunction(function) == true))
                                    {
                                        anyCategoryItemVisible = true;
                                        if ((selected != null) && ((m_Root == selected)
                                            || (groupNode == selected)
                                            || ((categoryNode != null) && (categoryNode == selected))))
                                        {
                                            int i;
                                            string funcName = function.Name.ToLower(CultureInfo.InvariantCulture);
                                            // Used to determine location to insert item into function list.
                                            for (i = 0; i < items.Count; i++)
                                            {
                                                SolmetorFunction listFunc = (SolmetorFunction)items[i];
                                                int retval = listFunc.Name.ToLower(CultureInfo.InvariantCulture).CompareTo(funcName);
                                                if (retval == 0)
                                                {
                                                    break;
                                                }
                                                if (retval > 0)
                                                {
                                                    items.Insert(i, function);
                                                    break;
                                                }
                                            }
                                            if (i == items.Count)
                                            {
                                                items.Add(function);
                                            }
                                        }
                                    }
                                }
                            }
                            // The final category of a group is colored here, since no following
                            // divider reaches it inside the loop.
                            if (anyCategoryItemVisible)
                            {
                                // set so showGroup will display items if ever there are items to show.
                                if (categoryNode != null)
                                {
                                    categoryNode.ForeColor = m_Root.ForeColor;
                                }
                                showGroup = true;
                            }
                            else
                            {
                                if (categoryNode != null)
                                {
                                    categoryNode.ForeColor = SystemColors.GrayText;
                                    categoryNode.Expand();
                                }
                            }
                        }
                        groupNode.ForeColor = (showGroup == true) ?
                            m_Root.ForeColor : SystemColors.GrayText;
                    }
                    m_ListItems = (SolmetorFunction[])items.ToArray(typeof(SolmetorFunction));
                    Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.ListItems = " + m_ListItems);
                    m_View.ListItems = m_ListItems;
                }
            }
        }

        /// <summary>
        /// Matches by reference on the divider stored in Tag; returns null for a category that
        /// InitTree removed as empty.
        /// </summary>
        private RadTreeNode FindCategoryNode(RadTreeNode groupNode, SolmetorFunction function)
        {
            RadTreeNode foundNode = null;
            for (int i = 0; i < groupNode.Nodes.Count; i++)
            {
                RadTreeNode categoryNode = groupNode.Nodes[i];
                SolmetorFunction categoryFunction = categoryNode.Tag as SolmetorFunction;
                if (categoryFunction == function)
                {
                    foundNode = categoryNode;
                    break;
                }
            }
            return foundNode;
        }


        /// <summary>
        /// Stores the results, sets OK from AllowOK and refreshes the list, then preselects the
        /// first item whose lowercase name sorts at or after the typed partial name
        /// (CompareString). E.g. with list "abs", "acos": "ab" selects 0, "ac" selects 1, and "zz"
        /// selects nothing. Help is set only when nothing is preselected.
        /// </summary>
        public void OnResultsChanged(SolmetorParse results)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnResultsChanged");
            Trace.Indent();

            m_Results = results;

            Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.OkEnabled = " + m_Results.AllowOK.ToString());
            m_View.OkEnabled = m_Results.AllowOK;

            UpdateTree(m_SelectedNode, m_Results);

            string compareStr = results.CompareString.ToLower(CultureInfo.CurrentCulture);
            int sel = -1;
            // An empty partial, or one ending in a parenthesis, skips preselection.
            if ((compareStr.Length > 0) && (!compareStr.EndsWith("(")) && (!compareStr.EndsWith(")")))
            {
                for (int i = 0; i < m_ListItems.Length; i++)
                {
                    SolmetorFunction function = m_ListItems[i];
                    string funcName = function.Name.ToLower(CultureInfo.CurrentCulture);
                    if (funcName.CompareTo(compareStr) >= 0)
                    {
                        sel = i;
                        break;
                    }
                }
            }
            m_SelectedItemIndex = sel;
            if (m_SelectedItemIndex != -1)
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SelectedItemIndex = " + sel);
                m_View.SelectedItemIndex = m_SelectedItemIndex;
            }
            else if (results.CurrentFunction == null)
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp ");
                m_View.SetHelp("", -1, 0, IResource.FormulaEditorHelpKeyword);
            }
            else
            {
                String help = results.CurrentFunction.Help;
                int index = -1;
                int length = 0;
                // Highlights the ArgIndex-th argument in the help signature by counting commas
                // after the opening parenthesis. E.g. help "Max(a, b, c)" with ArgIndex 1: paren1
                // 3, paren2 11, comma1 5, comma2 8, argEnd 7, so index 6 and length 2 cover " b";
                // ArgIndex 0 gives index 4, length 1, "a".
                if (results.ArgIndex != -1)
                {
                    int paren1 = help.IndexOf('(');
                    int paren2 = help.IndexOf(')');
                    if (paren1 != -1 && paren2 != -1)
                    {
                        int comma1 = paren1;
                        for (int comma = 0; comma < results.ArgIndex; comma++)
                        {
                            comma1 = help.IndexOf(',', comma1 + 1);
                            // Fewer commas than ArgIndex before the closing parenthesis leaves
                            // index -1, so nothing is highlighted.
                            if (comma1 == -1 || comma1 >= paren2)
                            {
                                comma1 = -1;
                                break;
                            }
                        }
                        if (comma1 > 0)
                        {
                            int comma2 = help.IndexOf(',', comma1 + 1);
                            int argEnd;
                            if (comma2 > 0 && comma2 < paren2)
                            {
                                argEnd = comma2 - 1;
                            }
                            else
                            {
                                argEnd = paren2 - 1;
                            }
                            int len = argEnd - comma1;
                            if (len > 0)
                            {
                                index = comma1 + 1;
                                length = len;
                            }
                        }
                    }
                }
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp " + help);
                m_View.SetHelp(help, index, length, results.CurrentFunction.HelpKeyword);
            }
            Trace.Unindent();
        }

        /// <summary>
        /// Refreshes the list for the new node, then shows help by node kind: the root gets the
        /// all-functions text, a group its own help with the editor keyword, and a category its
        /// divider's help and keyword.
        /// </summary>
        public void OnSelectedCategoryChanged(RadTreeNode selected)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnSelectedCategoryChanged");
            Trace.Indent();

            m_SelectedNode = selected;

            UpdateTree(m_SelectedNode, m_Results);

            if (m_SelectedNode == m_Root)
            {
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp All of the available functions");
                m_View.SetHelp(IResource.FormulaControllerAllAvailableFunctions, -1, 0, IResource.FormulaEditorHelpKeyword);
            }
            else if (m_SelectedNode.Tag is SolmetorFunctionGroup)
            {
                SolmetorFunctionGroup function = m_SelectedNode.Tag as SolmetorFunctionGroup;
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp " + function.Help);
                m_View.SetHelp(function.Help, -1, 0, IResource.FormulaEditorHelpKeyword);
            }
            else if (m_SelectedNode.Tag is SolmetorFunction)
            {
                SolmetorFunction function = m_SelectedNode.Tag as SolmetorFunction;
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp " + function.Help);
                m_View.SetHelp(function.Help, -1, 0, function.HelpKeyword);
            }
            Trace.Unindent();
        }

        /// <summary>
        /// An in-range index shows that function's help and enables OK regardless of the parse
        /// results; any other index, such as -1, clears the help and disables OK.
        /// </summary>
        public void OnSelectedFunctionChanged(int index)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnSelectedFunctionChanged");
            Trace.Indent();

            if (index >= 0 && index < m_ListItems.Length)
            {
                m_SelectedItemIndex = index;
                SolmetorFunction function = m_ListItems[index];
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp " + function.Help);
                m_View.SetHelp(function.Help, -1, 0, function.HelpKeyword);
                m_View.OkEnabled = true;
            }
            else
            {
                m_SelectedItemIndex = -1;
                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetHelp ");
                m_View.SetHelp("", -1, 0, IResource.FormulaEditorHelpKeyword);
                m_View.OkEnabled = false;
            }

            Trace.Unindent();
        }

        public void OnFunctionActivated(int index)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnFunctionActivated");
            Trace.Indent();
            InsertFunction(index);
            // Unindent matches the Indent at the start of this method.
            Trace.Unindent();
        }

        /// <summary>
        /// Replaces the typed partial name just before the cursor, plus any selected text, with the
        /// function name followed by "(" unless it is an operator, and places the cursor after the
        /// insertion. E.g. "1+ab" with CursorPos 4, CursorLength 0, CompareString "ab" and function
        /// "Abs": first "1+", second "", giving "1+Abs(" at position 6.
        /// </summary>
        private void InsertFunction(int index)
        {
            if (index >= 0 && index < m_ListItems.Length && m_Results != null)
            {
                SolmetorFunction function = m_ListItems[index];
                String insertStr = function.Name;
                if (!function.Operator)
                {
                    insertStr += "(";
                }

                String part = m_Results.CompareString;
                String first = m_Results.Expression.Substring(0, m_Results.CursorPos - part.Length);
                String second = m_Results.Expression.Substring(m_Results.CursorPos + m_Results.CursorLength);
                String newExpr = first + insertStr + second;
                int newPos = first.Length + insertStr.Length;

                Trace.WriteLineIf(m_Switch.TraceInfo, "m_View.SetText " + newExpr + ", " + newPos + ", "
                    + function.PropertySheetEdit);
                m_View.SetText(newExpr, newPos, function.PropertySheetEdit);
            }
        }

        /// <summary>
        /// From -1 the selection moves to 0; it stops at the last item.
        /// </summary>
        public void OnDownArrow()
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnDownArrow");
            if (m_SelectedItemIndex < (m_ListItems.Length - 1))
            {
                m_SelectedItemIndex++;
                m_View.SelectedItemIndex = m_SelectedItemIndex;
            }
        }

        /// <summary>
        /// With no selection it jumps to the last item, which for an empty list stays -1; otherwise
        /// it stops at 0.
        /// </summary>
        public void OnUpArrow()
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnUpArrow");
            if (m_SelectedItemIndex == -1)
            {
                m_SelectedItemIndex = m_ListItems.Length - 1;
                m_View.SelectedItemIndex = m_SelectedItemIndex;
            }
            else if (m_SelectedItemIndex > 0)
            {
                m_SelectedItemIndex--;
                m_View.SelectedItemIndex = m_SelectedItemIndex;
            }
        }

        /// <summary>
        /// Tab inserts the highlighted function when one is valid and results exist; otherwise the
        /// shift flag is passed to the view for a focus transfer.
        /// </summary>
        public void OnTabPress(bool shift)
        {
            Trace.WriteLineIf(m_Switch.TraceInfo, "OnTabPress");
            Trace.Indent();
            if (m_SelectedItemIndex >= 0 && 
                m_SelectedItemIndex < m_ListItems.Length && m_Results != null)
            {
                InsertFunction(m_SelectedItemIndex);
            }
            else
            {
                m_View.TransferFocus(shift);
            }
            Trace.Unindent();
        }
    }
}
