/*
 * Turns the wizard's designer state (jobs, tabs, layout controls and application settings) into
 * named code fragments for a VB or C#-style form template, taking all language-specific syntax
 * from context.Dom. GenerateFragments runs five generators that add text under keys such as
 * controldeclarations, controlconstructors, propertyinitializations, controlresumes and
 * formloadactions, and several keys are fed by more than one generator. The generated lines carry
 * the ${indent} substitution token instead of real indentation. ConvertToCustomRegularExpressions
 * must run last: it looks up the filled fragments and gives six of them patterns anchored on
 * marker comments or lines in the template. For five of them it also wraps the text they hold by
 * then, so the markers survive each replacement.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Cognex.VisionPro;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    #region StandardTemplateFragmentGenerator
    /// <summary>
    /// Holds no state; every call works only from the context and the fragments table passed in.
    /// </summary>
    internal class StandardTemplateFragmentGenerator : ICogCodeFragmentGenerator
    {
        #region ICogCodeFragmentGenerator Members

        /// <summary>
        /// This function generates code fragments for later insertion in to template code.
        /// </summary>
        /// <param name="context">
        /// Parameter passed in that contains the layout and the job
        /// manager (among other things).
        /// </param>
        /// <param name="fragments">
        /// This is an empty hashtable for you to add your
        /// generated code fragments to.  Each code fragment
        /// objects consists of two pieces of information, the
        /// regular expression used to find the code to be replaced
        /// in the template, a string contains the text that will
        /// be used to replace the matches of what is matched with
        /// this regular expression.
        /// </param>
        /// <returns>
        /// A new, empty status.
        /// </returns>
        public CogWizardStatus
            GenerateFragments(CogCodeFragmentGeneratorContext context, Hashtable fragments)
        {
            // Tab handling builds the switch on mSelectedJob under addjobtabs, and its tab-page
            // adds go under controlresumes, which GeneratePerControlCodeSections also feeds.
            GenerateTabHandlingCode(context,fragments);
            GenerateApplicationCodeSections(context,fragments);
            GeneratePropertyProviderCodeSections(context,fragments);
            GeneratePerControlCodeSections(context,fragments);
            GenerateUserQueueCodeSections(context,fragments);
            // Must stay last: it reads fragments such as controlconstructors through the Hashtable
            // indexer, which yields null for a key not yet added, so running it earlier would skip
            // or wrap only part of the generated text.
            ConvertToCustomRegularExpressions(context,fragments);
            // Returns a fresh, empty status; warnings such as a missing job path are attached to
            // individual fragments with AddStatusToFragment instead.
            return (new CogWizardStatus());
        }

        // generate code to handle the addition of new pages
        // depending on which job is selected
        private void
            GenerateTabHandlingCode (
                CogCodeFragmentGeneratorContext context,
                Hashtable fragments)
        {
            // The same locals recur in each generator: ex prefixes member access with Dom's
            // self-reference expression, endstatement is the statement terminator plus a newline,
            // and indent is a regex substitution token that is filled from a capture named indent
            // once a fragment's pattern defines one.
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = System.Environment.NewLine;
            string indent = "${indent}";
            string endstatement = context.Dom.StatementEnd + nl;
            string controlResumes = "";
            string addJobTabs = "";

            // The switch is opened even when no job has tabs, so addjobtabs is then a switch with
            // no cases.
            addJobTabs += context.Dom.CaseBegin("mSelectedJob",indent);

            // Hashtable key order is unspecified, so the keys are copied into an int array and
            // sorted; every key must be a boxed int for the copy to succeed. Keys {2, 0} yield
            // case 0 and then case 2.
            int[] jobIndices = new int[context.HashJobIndexToTabs.Keys.Count];
            context.HashJobIndexToTabs.Keys.CopyTo(jobIndices, 0);
            Array.Sort(jobIndices);
            foreach (int jobIndex in jobIndices)
            {
                addJobTabs += context.Dom.CaseOne(jobIndex.ToString(),indent);

                ArrayList pages = (ArrayList)(context.HashJobIndexToTabs[jobIndex]);
                foreach (CogDesignerGUITab tab in pages)
                {
                    // Only tabs whose own JobIndex equals this case's index contribute; any other
                    // tab stored under this key is passed over.
                    if (tab.JobIndex == jobIndex)
                    {
                        ICogLayoutControlAccess layoutControl =
                            context.AppLayout.LayoutHash[tab] as ICogLayoutControlAccess;
                        ArrayList layoutItems = layoutControl.GetLayoutControls();
                        foreach (Control item in layoutItems)
                        {
                            // Each layout control of the tab is added to tabControl_JobTabs in the
                            // resume section, which the later pattern places before the form's
                            // ResumeLayout(false) call.
                            controlResumes +=
                                indent + "  " + ex +
                                "tabControl_JobTabs.Controls.Add(" + ex +
                                item.Name + ")" + endstatement;
                            // Inside this job's case, the same control is appended to
                            // newPagesList, four spaces deeper than ${indent}.
                            addJobTabs +=
                                indent + "    newPagesList.Add(" +
                                item.Name + ")" + endstatement;
                        }
                    }
                }

                addJobTabs += context.Dom.CaseOneDone(indent);
            }

            addJobTabs += context.Dom.CaseEnd(indent);

            // controlresumes gets its pattern in ConvertToCustomRegularExpressions; addjobtabs
            // gets no pattern anywhere in this class.
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "controlresumes",
                controlResumes);
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "addjobtabs",
                addJobTabs);
        }

        // generate code to support codes specific to application
        private void
            GenerateApplicationCodeSections (
                CogCodeFragmentGeneratorContext context,
                Hashtable fragments)
        {
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = Environment.NewLine;
            string indent = "${indent}";
            string endstatement = context.Dom.StatementEnd + nl;

            // section: assemblyname
            string appName = System.IO.Path.GetFileNameWithoutExtension(context.AppInfo.ApplicationExecutableFullPath);

            // Starting with ${indent} lets the assemblyname pattern keep the indentation of the
            // line it replaces.
            string assemblyName = indent + "<AssemblyName>" + appName + "</AssemblyName>";

            CogCodeFragment.AddCodeToFragment(
                fragments,
                "assemblyname",
                assemblyName);

            // section: control declarations
            string version = Assembly.GetEntryAssembly().GetName().Version.ToString();

            // create the static declarations, based on language
            string declaration1 = "";
            string declaration2 = "";
            string declaration3 = "";
            // Read once in UTC so the six components written below all come from the same instant.
            DateTime now = DateTime.UtcNow;
            string declaration5 = "";
            string escapedName = context.Dom.EscapeStringForCode(context.AppInfo.ApplicationName);
            string escapedAdminPassword = context.Dom.EscapeStringForCode(context.AppInfo.DefaultAdministratorPassword);
            string escapedSuperPassword = context.Dom.EscapeStringForCode(context.AppInfo.DefaultSupervisorPassword);
            string escapedVersion = context.Dom.EscapeStringForCode(version);
            
            // VB gets Private Shared fields, while the other branch gets a mix of const strings
            // and static fields; both carry the same values.
            if (IsVB(context.Dom.Language))
            {
                declaration1 = indent +
                    "Private Shared mVppFilename As String = " +
                    @"""" + context.AppInfo.VppFilename + @"""" +
                    Environment.NewLine;
                declaration2 = indent +
                    "Private Shared mApplicationName As String = " +
                    @"""" + escapedName + @"""" +
                    Environment.NewLine;
                // Boolean literals come from Dom.ExprBooleanValue; mQuickBuildAccess is true only
                // when the selected configuration mode access is QuickBuild.
                declaration3 = indent +
                    "Private Shared mUsePasswords As Boolean = " + context.Dom.ExprBooleanValue(context.AppInfo.UsePasswords) +
                    Environment.NewLine +
                    indent +
                    "Private Shared mQuickBuildAccess As Boolean = " + context.Dom.ExprBooleanValue(context.AppInfo.SelectedConfigurationModeAccess == CogConfigurationModeAccess.QuickBuild) +
                    Environment.NewLine +
                    indent +
                    "Private Shared mDefaultAdministratorPassword As String = " +
                    @"""" + escapedAdminPassword + @"""" +
                    Environment.NewLine +
                    indent +
                    "Private Shared mDefaultSupervisorPassword As String = " +
                    @"""" + escapedSuperPassword + @"""" +
                    Environment.NewLine;
                // Components are written with plain ToString, so a time of 9:05:07 is emitted as
                // 9,5,7, which matches the DateTime(year, month, day, hour, minute, second)
                // constructor.
                declaration5 = indent + "Private Shared mGenerationDateTime As DateTime = " +
                    "New DateTime(" +
                        now.Year.ToString() + "," +
                        now.Month.ToString() + "," +
                        now.Day.ToString() + "," +
                        now.Hour.ToString() + "," +
                        now.Minute.ToString() + "," +
                        now.Second.ToString() +
                    ")" + Environment.NewLine +
                    indent + "Private Shared mGeneratedByVersion As String = " +
                    @"""" + escapedVersion + @"""" +
                    Environment.NewLine;
            }
            else
            {
                // The vpp path goes into a verbatim @"..." literal, so any backslashes in it are
                // kept literally.
                declaration1 = indent +
                    "private const string mVppFilename =" +
                    " @\"" + context.AppInfo.VppFilename + "\";" +
                    Environment.NewLine;
                declaration2 = indent +
                    "private const string mApplicationName =" +
                    " \"" + escapedName + "\";" +
                    Environment.NewLine;
                // Unlike the strings, the two flags are emitted as non-const static fields.
                declaration3 = indent +
                    "private static bool mUsePasswords = " + context.Dom.ExprBooleanValue(context.AppInfo.UsePasswords) + ";" +
                    Environment.NewLine +
                    indent +
                    "private static bool mQuickBuildAccess = " + context.Dom.ExprBooleanValue(context.AppInfo.SelectedConfigurationModeAccess == CogConfigurationModeAccess.QuickBuild) + ";" +
                    Environment.NewLine +
                    indent +
                    "private const string mDefaultAdministratorPassword = " +
                    "\"" + escapedAdminPassword + "\";" +
                    Environment.NewLine +
                    indent +
                    "private const string mDefaultSupervisorPassword = " +
                    "\"" + escapedSuperPassword + "\";" +
                    Environment.NewLine;
                // Same six-component constructor as the VB branch, here ending in a semicolon.
                declaration5 = indent +
                    "private static DateTime mGenerationDateTime = " +
                    "new DateTime(" +
                        now.Year.ToString() + "," +
                        now.Month.ToString() + "," +
                        now.Day.ToString() + "," +
                        now.Hour.ToString() + "," +
                        now.Minute.ToString() + "," +
                        now.Second.ToString() +
                    ");" +
                    Environment.NewLine +
                    indent +
                    "private static string mGeneratedByVersion = " +
                    "\"" + escapedVersion + "\";" +
                    Environment.NewLine;
            }

            // All four blocks go under controldeclarations, whose pattern later replaces
            // everything between the template's controldeclarations.begin and .end marker
            // comments.
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "controldeclarations",
                declaration1);
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "controldeclarations",
                declaration2);
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "controldeclarations",
                declaration3);
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "controldeclarations",
                declaration5);


            // section: formloadactions
            // declare the group item and its access level based on its parent tab
            // since any item declared to be within another item will inherit its parent's tag
            if (context.AppInfo.Tabs != null)
            {
                // Operator tabs get no Tag. For every other tab, each of its layout controls gets
                // a Tag holding the access level's enum member name as a quoted string.
                foreach (CogDesignerGUITab tab in context.AppInfo.Tabs)
                {
                    if (tab.AccessLevel != CogAccessLevel.Operator)
                    {
                        ICogLayoutControlAccess layoutControl = context.AppLayout.LayoutHash[tab] as ICogLayoutControlAccess;
                        // Tabs absent from LayoutHash, or whose layout entry isn't an
                        // ICogLayoutControlAccess, yield null here and are skipped.
                        if (null != layoutControl)
                        {
                            ArrayList layoutItems = layoutControl.GetLayoutControls();
                            foreach (Control item in layoutItems)
                            {
                                // Emits, for example, a line setting <name>.Tag to the quoted
                                // level name, ended with the language's own statement terminator.
                                string formLoadActions =
                                    indent + ex + item.Name + ".Tag =" +
                                    " \"" + tab.AccessLevel.ToString() +
                                    "\"" + endstatement;
                                CogCodeFragment.AddCodeToFragment(
                                    fragments,
                                    "formloadactions",
                                    formLoadActions);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Both VB variants of CogSourceLanguage count as VB; any other value falls to the C#-style
        /// branches throughout this class.
        /// </summary>
        bool IsVB (CogSourceLanguage lang)
        {
            return (lang == CogSourceLanguage.NewVB) || (lang == CogSourceLanguage.VB);
        }

        #region Handle Propery Provider Code Declarations
        private void
            GeneratePropertyProviderCodeSections(
                CogCodeFragmentGeneratorContext context,
                Hashtable fragments)
        {
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = Environment.NewLine;
            string indent = "${indent}";
            string endstatement = context.Dom.StatementEnd + nl;
            string nullObj = context.Dom.NullObj;
            string notOperator = context.Dom.ExprNot;

            // sort the keys in ascending order
            int[] jobIndices = new int[context.HashJobIndexToPropItems.Keys.Count];
            // Sorted so that the providers, and every fragment they feed, appear in ascending job
            // order.
            context.HashJobIndexToPropItems.Keys.CopyTo(jobIndices, 0);
            Array.Sort(jobIndices);

            // declare the property provider for each job
            foreach (int jobIndex in jobIndices)
            {
                // One provider field per job, named by its index: job 3 gets
                // cogToolPropertyProvider3.
                string ppName = "cogToolPropertyProvider" + jobIndex.ToString();
                string decl = "";

                if (IsVB(context.Dom.Language))
                {
                    decl = indent + "Private " + ppName + " As Cognex.VisionPro.CogToolPropertyProvider" + endstatement;
                }
                else
                {
                    decl = indent + "private Cognex.VisionPro.CogToolPropertyProvider " + ppName + endstatement;
                }

                // The provider follows the same split as ordinary controls: it is declared among
                // the fields, constructed under controlconstructors and reset under
                // propertyinitializations.
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "controldeclarations",
                    decl);

                // generate the code fragment for control constructor for general property provider
                string cons = indent + ex + ppName + " = new Cognex.VisionPro.CogToolPropertyProvider" + context.Dom.NewArgs + endstatement;

                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "controlconstructors",
                    cons);

                string pinit = "";
                pinit += indent + Comment + nl;
                pinit += indent + Comment + ppName + nl;
                pinit += indent + Comment + nl;

                // ElectricProvider, ErrorProvider and Subject start out as Dom's null; the form
                // load code below sets ErrorProvider, and the attach fragment sets Subject.
                pinit += indent + ex + ppName + ".ElectricProvider = " + nullObj + endstatement;
                pinit += indent + ex + ppName + ".ErrorProvider = " + nullObj + endstatement;
                pinit += indent + ex + ppName + ".Subject = " + nullObj + endstatement;

                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "propertyinitializations",
                    pinit);


                // generate the code fragment for form load property provider initialization
                // when the form's Load event gets fire.
                pinit = "";
                // pinit is reused: it now collects this job's form load code, starting with
                // ErrorProvider and followed by one setup call per bindable control.
                pinit += indent + ppName + ".ErrorProvider = applicationErrorProvider" + endstatement;

                // traverse all job items in this job
                ArrayList JobItemArrayList = (ArrayList)context.HashJobIndexToPropItems[jobIndex];
                // Job items missing from LayoutHash, or whose entry isn't an
                // ICogLayoutControlAccess, are skipped at the null check.
                foreach (CogDesignerGUIJobItem jobItem in JobItemArrayList)
                {
                    ICogLayoutControlAccess layoutControl = context.AppLayout.LayoutHash[jobItem] as ICogLayoutControlAccess;
                    if (null != layoutControl)
                    {
                        ArrayList layoutItems = layoutControl.GetLayoutControls();
                        foreach (Control item in layoutItems)
                        {
                            // Only TextBox, CheckBox, ComboBox and RadioButton controls are bound;
                            // any other layout control gets neither a setup call nor an enable
                            // line.
                            if (item is TextBox ||
                                item is CheckBox ||
                                item is ComboBox ||
                                item is RadioButton)
                            {
                                // Binds the control to the value at the item's escaped JobPath
                                // within this job's mJM.Job(N).VisionTool.
                                string escapedPath = context.Dom.EscapeStringForCode(jobItem.JobPath);
                                pinit +=
                                    indent + "Utility.SetupPropertyProvider(" +
                                    ppName + ", " + item.Name +
                                    ", mJM.Job(" + jobIndex.ToString() + ").VisionTool, \"" +
                                    escapedPath + "\")" +
                                    endstatement;

                                // for checkboxes and radio buttons, apply the widget data
                                if (jobItem.ControlWidgetData != "")
                                {
                                    // ControlWidgetData is inserted as a code expression, not as a
                                    // string literal. A CheckBox gets it as a mask with masking
                                    // turned on, a RadioButton gets it as its value, and a TextBox
                                    // or ComboBox does not use it.
                                    if (item is CheckBox)
                                    {
                                        pinit += indent + ppName + ".SetMask(" + item.Name + ", " + jobItem.ControlWidgetData + ")" + endstatement;
                                        pinit += indent + ppName + ".SetMaskEnabled(" + item.Name + ", true)" + endstatement;
                                    }
                                    else if (item is RadioButton)
                                    {
                                        pinit += indent + ppName + ".SetValue(" + item.Name + ", " + jobItem.ControlWidgetData + ")" + endstatement;
                                    }
                                }

                                // generate the code fragment for inter-locker of the control
                                // with run command
                                string itemEnabled =
                                    indent + item.Name + ".Enabled = " +
                                    notOperator + " running" + endstatement;
                                // Each bound control is disabled while running is true, written
                                // with Dom's not-operator under enablecontrols.
                                CogCodeFragment.AddCodeToFragment(
                                    fragments,
                                    "enablecontrols",
                                    itemEnabled);
                            }
                        }
                    }
                }

                // Added once per job, after all of that job's controls have been collected.
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "formloadactions",
                    pinit);

                // generate the code fragment for setting the subject when a new job is selected
                pinit = indent +
                    ppName + ".Subject = mJM.Job(" + jobIndex.ToString() + ").VisionTool" + endstatement;
                // Attaching points the provider at the job's VisionTool; the detach line below
                // sets Subject back to null, so each job gets a matching pair.
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "attachpropertyproviders",
                    pinit);

                // generate the code fragment for detaching the property provider when
                // the program goes into offline mode.
                pinit = indent + ppName + ".Subject = " + nullObj + endstatement;
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "detachpropertyproviders",
                    pinit);
            }
        }
        #endregion

        #region Handle User Queue Code Declarations
        private void
            GenerateUserQueueCodeSections (
                CogCodeFragmentGeneratorContext context,
                Hashtable fragments)
        {
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = Environment.NewLine;
            string indent = "${indent}";
            string endstatement = context.Dom.StatementEnd + nl;
            string nullObj = context.Dom.NullObj;
            string notOperator = context.Dom.ExprNot;

            // create the code fragment
            string updateVisibleJobResults = "";

            // sort the keys in ascending order
            int[] jobIndices = new int[context.HashJobIndexToQueueItems.Keys.Count];
            // Sorted as in the other generators, so the cases appear in ascending job order.
            context.HashJobIndexToQueueItems.Keys.CopyTo(jobIndices, 0);
            Array.Sort(jobIndices);

            // Unlike the tab switch, nothing is emitted when no job has queue items, and
            // updatejobresults is then added as an empty string.
            if (jobIndices.Length > 0)
            {
                // generate the user queue switch statement
                updateVisibleJobResults += context.Dom.CaseBegin("idx",indent);

                // traverse each job layout
                foreach (int jobIndex in jobIndices)
                {
                    updateVisibleJobResults += context.Dom.CaseOne(jobIndex.ToString(),indent);

                    // declare the case statements based on selected job indices
                    // traverse all job items in this job
                    ArrayList JobItemArrayList = (ArrayList)context.HashJobIndexToQueueItems[jobIndex];
                    foreach (CogDesignerGUIJobItem jobItem in JobItemArrayList)
                    {
                        // An item with an empty JobPath gets a warning status attached to
                        // updatejobresults and adds no code, though its job's case label is still
                        // written.
                        if (jobItem.JobPath == "")
                        {
                            CogWizardStatus status = new CogWizardStatus();
                            status.AddStatus(CogWizardStatusCode.Warning,
                                "Warning: Missing JobPath for item in job " + jobItem.JobIndex);
                            CogCodeFragment.AddStatusToFragment(fragments,
                                "updatejobresults", status);
                            continue;
                        }

                        ICogLayoutControlAccess layoutControl = context.AppLayout.LayoutHash[jobItem] as ICogLayoutControlAccess;
                        ArrayList layoutItems = layoutControl.GetLayoutControls();
                        foreach (Control item in layoutItems)
                        {
                            // Only TextBox controls receive result data; other layout controls of
                            // the item are ignored.
                            if (item is TextBox)
                            {

                                string escapedPath = context.Dom.EscapeStringForCode(jobItem.JobPath);
                                // The extra four spaces nest the call inside the case. The last
                                // argument is the ConvertToDegrees bit of ItemFlags turned into
                                // Dom's boolean literal, so it is true only when that flag is set.
                                updateVisibleJobResults +=
                                    indent + "    " + "Utility.FillUserResultData(" +
                                    item.Name + ", result, \"" + escapedPath + "\", " +
                                    context.Dom.ExprBooleanValue(((jobItem.ItemFlags & CogJobItemFlags.ConvertToDegrees) != 0)) + ")" +
                                    endstatement;
                            }
                        }
                    }

                    updateVisibleJobResults += context.Dom.CaseOneDone(indent);
                }

                updateVisibleJobResults += context.Dom.CaseEnd(indent);
            }

            // insert the user queue code
            CogCodeFragment.AddCodeToFragment(
                fragments,
                "updatejobresults",
                updateVisibleJobResults);

        }
        #endregion

        #region Handle Control Creations and Initialization Code
        /// <summary>
        /// Returns the full or short runtime type name, except that a TextBox whose designer data
        /// is a NumberBox-type CogDesignerGUIItem maps to the Cognex number box's full name,
        /// whatever fullname says.
        /// </summary>
        private string GetControlTypeName(CogCodeFragmentGeneratorContext context, Control ctl, bool fullname)
        {
            string retval = fullname ? ctl.GetType().FullName : ctl.GetType().Name;
            
            // check for special case numberbox
            if (ctl is TextBox)
            {
                // The Hashtable indexer returns null for a control with no designer data, and the
                // as-cast returns null for other data types; either way the default name is kept.
                object test = context.HashControlToDesignerData[ctl];
                CogDesignerGUIItem item = test as CogDesignerGUIItem;
                if (null != item)
                {
                    if (item.ControlType == CogDesignerGUIItemType.NumberBox)
                    {
                        retval = "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogApplicationWizardNumberBox";
                    }
                }
            }

            return retval;


        }

        private void
            GeneratePerControlCodeSections(CogCodeFragmentGeneratorContext context,
            Hashtable fragments)
        {
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = Environment.NewLine;
            string indent = "${indent}";
            string endstatement = context.Dom.StatementEnd + nl;

            // traverse all the controls
            foreach (Control ctl in context.Controls)
            {
                // qualifiedTypeName holds the short name (fullname false) and typeName the full
                // one; declarations use the former, constructors the latter.
                string qualifiedTypeName = GetControlTypeName(context, ctl, false);
                string typeName = GetControlTypeName(context, ctl, true);

                // generate the members
                string control = "";

                // VB declares Friend WithEvents fields, the other branch private fields.
                if (IsVB(context.Dom.Language))
                {
                    control = indent + "Friend WithEvents "
                        + ctl.Name + " As " + qualifiedTypeName + Environment.NewLine;
                }
                else
                {
                    control = indent + "private "
                        + qualifiedTypeName + " " + ctl.Name + ";" + Environment.NewLine;
                }

                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "controldeclarations",
                    control);

                // Only controls with children get SuspendLayout and ResumeLayout(false) lines,
                // which the later patterns place just before the form's own SuspendLayout and
                // ResumeLayout calls.
                if (ctl.Controls.Count > 0)
                {
                    // generate the code fragment for the suspending layout code
                    string controlSuspend =
                        indent + ex + ctl.Name + ".SuspendLayout()" +
                        endstatement;

                    CogCodeFragment.AddCodeToFragment(
                        fragments,
                        "controlsuspends",
                        controlSuspend);

                    // generate the code fragment for the resume layout code
                    string controlResumes =
                        indent + ex + ctl.Name + ".ResumeLayout(false)" +
                        endstatement;

                    CogCodeFragment.AddCodeToFragment(
                        fragments,
                        "controlresumes",
                        controlResumes);
                }

                // generate the code fragment for control constructor
                string cons =
                    indent + ex + ctl.Name + " = new " + typeName +
                    context.Dom.NewArgs +
                    endstatement;

                // The constructor uses the full type name followed by Dom.NewArgs.
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "controlconstructors",
                    cons);

                // generate the code fragment for the initialization code
                // for control's initialization
                string propinit = GeneratePropertyInitializations(context, ctl);

                // Each control's block joins the provider resets under propertyinitializations,
                // which is placed after the form's SuspendLayout call.
                CogCodeFragment.AddCodeToFragment(
                    fragments,
                    "propertyinitializations",
                    propinit);
            }
        }

        // this function generates the property initializations for the
        // passed in control.  The property settings are read from the
        // control itself.
        private string GeneratePropertyInitializations(CogCodeFragmentGeneratorContext context, Control ctl)
        {
            string Comment = context.Dom.Comment + " ";
            string ex = context.Dom.ExprThis + ".";
            string nl = Environment.NewLine;
            // Two spaces deeper than the other fragments, so these lines sit indented past the
            // captured marker indentation.
            string indent = "${indent}  ";
            string endstatement = context.Dom.StatementEnd + nl;
            // Text is escaped for a string literal; the name is written unescaped, both as the
            // identifier and as the Name value.
            string escapedText = context.Dom.EscapeStringForCode(ctl.Text);
            string retval = "";

            // comment header
            retval += indent + Comment + nl;
            // A three-line comment banner with the control's name heads each block.
            retval += indent + Comment + ctl.Name + nl;
            retval += indent + Comment + nl;

            // initialize control's properties
            retval += indent + ex + ctl.Name + ".Name = \"" + ctl.Name + "\"" + endstatement;
            // Values are read from the live control: a control at (12, 40) sized 100 by 20 emits
            // new System.Drawing.Point(12, 40) and new System.Drawing.Size(100, 20).
            retval += indent + ex + ctl.Name + ".Location = " + 
                "new System.Drawing.Point(" + 
                ctl.Location.X + ", " +
                ctl.Location.Y + ")" +
                 endstatement;
            retval += indent + ex + ctl.Name + ".Size = " + 
                "new System.Drawing.Size(" + 
                ctl.Size.Width + ", " +
                ctl.Size.Height + ")" + 
                endstatement;
            // TabStop and Enabled after this are written as lowercase true or false for both
            // languages, which VB accepts because its keywords ignore case.
            retval += indent + ex + ctl.Name + ".TabIndex = " + ctl.TabIndex + endstatement;

            // TabStop
            retval += indent + ex + ctl.Name + ".TabStop = " + ((ctl.TabStop == true) ? "true" : "false") + endstatement;

            // Text
            retval += indent + ex + ctl.Name + ".Text = \"" + escapedText + "\"" + endstatement;

            // Enabled
            retval += indent + ex + ctl.Name + ".Enabled = " + ((ctl.Enabled == true) ? "true" : "false") + endstatement;

            // Anchor
            retval += indent + ex + ctl.Name + ".Anchor = (AnchorStyles.Top";
            // AnchorStyles.Top is always written, whatever the control's Anchor holds; Left and
            // Right are joined with Dom.ExprOr only when set, and Bottom is not emitted. An anchor
            // of Left and Right gives Top, Left and Right joined by ExprOr.
            if ((ctl.Anchor & AnchorStyles.Left) == AnchorStyles.Left)
                retval += " " + context.Dom.ExprOr + " AnchorStyles.Left";
            if ((ctl.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
                retval += " " + context.Dom.ExprOr + " AnchorStyles.Right";
            retval += ")" + endstatement;

            // ReadOnly
            if (ctl is TextBox)
            {
                TextBox text = ctl as TextBox;
                // Only a TextBox adds ReadOnly, read from the control's current value.
                retval += indent + ex + ctl.Name + ".ReadOnly = " + ((text.ReadOnly == true) ? "true" : "false") + endstatement;
            }

            // DropDownStyle
            if (ctl is ComboBox)
            {
                ComboBox text = ctl as ComboBox;
                // The style's enum name is appended to ComboBoxStyle., so DropDownList emits
                // ComboBoxStyle.DropDownList.
                retval += indent + ex + ctl.Name + ".DropDownStyle = ComboBoxStyle." + text.DropDownStyle.ToString() + endstatement;
            }

            // AutoScroll for tabpage
            if (ctl is TabPage)
            {
                // Every TabPage gets AutoScroll = true, whatever its current setting.
                retval += indent + ex + ctl.Name + ".AutoScroll = true" + endstatement;
            }

            // add the child controls to their parent
            foreach (Control child in ctl.Controls)
            {
                // Children are added by bare name, without the ex prefix, in the parent's current
                // Controls order.
                retval +=
                    indent + ex + ctl.Name + ".Controls.Add(" +
                    child.Name + ")" +
                    endstatement;
            }

            return retval;
        }
        #endregion


        /// <summary>
        /// Gives each generated fragment its template-matching pattern and wraps its text so that
        /// the matched template text is put back around it; a fragment missing from the table is
        /// left alone.
        /// </summary>
        void ConvertToCustomRegularExpressions (
            CogCodeFragmentGeneratorContext context,
            Hashtable fragments)
        {
            CogCodeFragment fragment;

            // Dom.Comment goes into the patterns as-is and into the replacements to rebuild the
            // marker comment.
            string comment = context.Dom.Comment;

            // modify controlconstructors
            fragment = fragments["controlconstructors"] as CogCodeFragment;
            if (null != fragment)
            {
                if (IsVB(context.Dom.Language))
                {
                    // VB: intro lazily spans from the initializecomponent marker to the first Sub
                    // InitializeComponent() header, so the constructors land on the line after
                    // that header.
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\S\s]*?Sub InitializeComponent\(\))";
                }
                else
                {
                    // C#: intro runs to the first opening brace after the marker, and the trailing
                    // \s* also consumes the next line's leading whitespace, which is why the
                    // replacement ends with ${indent} plus two spaces.
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[^\{]*\s*\{)\s*";
                }
                // The marker comment is re-emitted so the other patterns anchored on it can still
                // match after this fragment is applied.
                fragment.ReplaceWith =
                    "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" +
                    System.Environment.NewLine +
                    fragment.ReplaceWith +
                    "${indent}  ";
            }

            // modify controlsuspends
            fragment = fragments["controlsuspends"] as CogCodeFragment;
            if (null != fragment)
            {
                if (IsVB(context.Dom.Language))
                {
                    // intro stops at the first form-level SuspendLayout call, and ending captures
                    // that call with its indentation, so the child SuspendLayout lines go just
                    // before it.
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\S\s]*?)(?<ending>[ \t]*Me\.SuspendLayout\(\))";
                }
                else
                {
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\s\S]*?)(?<ending>[ \t]*this\.SuspendLayout\(\);)";
                }
                // No newline is added here: each generated line already ends with one, and
                // ${ending} restores the original call with its indentation.
                fragment.ReplaceWith =
                    "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" +
                    fragment.ReplaceWith +
                    "${ending}";
            }

            // modify controlresumes
            fragment = fragments["controlresumes"] as CogCodeFragment;
            if (null != fragment)
            {
                if (IsVB(context.Dom.Language))
                {
                    // Same shape as controlsuspends but anchored on the form's
                    // ResumeLayout(false), so tab-page adds and child ResumeLayout lines are
                    // inserted just before it.
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\s\S]*?)(?<ending>[ \t]*Me\.ResumeLayout\(False\))";
                }
                else
                {
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\s\S]*?)(?<ending>[ \t]*this\.ResumeLayout\(false\);)";
                }
                fragment.ReplaceWith =
                    "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" +
                    fragment.ReplaceWith +
                    "${ending}";
            }

            // modify propertyinitializations
            fragment = fragments["propertyinitializations"] as CogCodeFragment;
            if (null != fragment)
            {
                if (IsVB(context.Dom.Language))
                {
                    // intro extends through the form's SuspendLayout call, so the initializations
                    // follow it after an added newline.
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\s\S]*?Me\.SuspendLayout\(\))";
                }
                else
                {
                    fragment.Pattern =
                        @"(?<indent>[ \t]*)" + comment + @" cognex\.wizard\.initializecomponent(?<intro>[\s\S]*?this\.SuspendLayout\(\);)";
                }
                fragment.ReplaceWith =
                    "${indent}" + comment + " cognex.wizard.initializecomponent${intro}" +
                    System.Environment.NewLine +
                    fragment.ReplaceWith;
            }

            // modify controldeclarations
            fragment = fragments["controldeclarations"] as CogCodeFragment;
            if (null != fragment)
            {
                // Everything from the begin marker to the first end marker after it is replaced,
                // so any text already between the markers is discarded.
                fragment.Pattern =
                    @"(?<indent>[ \t]*)" + comment +
                    @" cognex\.wizard\.controldeclarations\.begin[\S\s]*?" + comment +
                    @" cognex\.wizard\.controldeclarations\.end";
                // Both markers are rewritten around the new declarations; the end marker can start
                // with ${indent} directly because every declaration line ends with a newline.
                fragment.ReplaceWith =
                    "${indent}" + comment + " cognex.wizard.controldeclarations.begin" +
                    System.Environment.NewLine +
                    fragment.ReplaceWith +
                    "${indent}" + comment + " cognex.wizard.controldeclarations.end";
            }

            // modify assemblyname
            fragment = fragments["assemblyname"] as CogCodeFragment;
            if (null != fragment)
            {
                // Only the pattern changes; the fragment's text already starts with ${indent}, so
                // the replaced AssemblyName line keeps its indentation.
                fragment.Pattern =
                    @"(?<indent>[ \t]*)<AssemblyName>VisionApplication</AssemblyName>";
            }
        }
    }
    #endregion
}
