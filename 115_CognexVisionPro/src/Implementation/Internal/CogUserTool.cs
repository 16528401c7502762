/*
 * Implements a tool that holds an ordered collection of sub-tools, runs them in turn and folds
 * their results into one result and message. An optional compiled user script can take over the
 * run and edit run records. The script source lives in a CogScriptSupport. BuildScript compiles
 * it, calls its Initialize with this tool as host, and turns the terminals the script defines into
 * ScriptData entries and input or output terminals. InternalRun calls the script's GroupRun first,
 * and RunTool runs each enabled sub-tool and merges its status, while static helpers walk tool
 * trees to test ancestry, collect data bindings and strip bindings whose source lies outside a
 * scope.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.ToolGroup.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// OnChanged is called with bit values: 32, 64 and 128 match the Sf constants here, and 2 is
    /// raised for runs and for sub-tool changes. Tools listed in DisabledTools stay in Tools but
    /// are skipped by RunTool. After deserialization, OnDeserialization must run to rewire
    /// collection and tool events and rebuild the script.
    /// </summary>
    [Serializable]
    [Editor("Cognex.VisionPro.CogUserToolEditV2, Cognex.VisionPro.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogToolNode("Cognex.VisionPro.Implementation.Internal.CogUserToolNode, Cognex.VisionPro.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
    public class CogUserTool : CogToolBase, ISupportInitialize, IDeserializationCallback
    {
        /// <summary>
        /// Cached result of the INI lookup in UseLegacyScriptInitOrder; null until the first read,
        /// then fixed for the rest of the process.
        /// </summary>
        [NonSerialized]
        private static bool? mLegacyScriptInitOrder = null;
        /// <summary>
        /// Template source for new VB scripts. Its GroupRun runs every tool through RunTool and
        /// returns False, so InternalRun does not run the tools a second time; the debug support
        /// code is spliced in at the top of GroupRun.
        /// </summary>
        [NonSerialized]
        private static string _defaultScriptVB = "Imports System\r\nImports Cognex.VisionPro\r\nImports Cognex.VisionPro3D\r\nImports Cognex.VisionPro.ToolGroup\r\n\r\nPublic Class UserScript\r\n  Inherits CogToolGroupBaseScript\r\n\r\n  'The GroupRun function is called when the tool group is run.  The default\r\n  'implementation provided here is equivalent to the normal behavior of the\r\n  'tool group.  Modifying this function will allow you to change the behavior\r\n  'when the tool group is run.\r\n  Overrides Function GroupRun(ByRef message As String, _\r\n                           ByRef result As CogToolResultConstants) _\r\n    As Boolean\r\n\r\n" + CogScriptSupport.CogDebugSupportCodeVB + "    'Run each tool in the tool group using the RunTool function\r\n    For toolIdx As Int32 = 0 To ToolGroup.Tools.Count - 1\r\n      ToolGroup.RunTool(ToolGroup.Tools(toolIdx), message, result)\r\n    Next\r\n\r\n    'Returning False indicates we ran the tools in script, and they should not be\r\n    'run by VisionPro \r\n    Return False\r\n  End Function\r\n\r\n#Region \"When the Current Run Record is Created\"\r\n  Overrides Sub ModifyCurrentRunRecord(ByVal currentRecord As Cognex.VisionPro.ICogRecord)\r\n\r\n  End Sub\r\n#End Region\r\n\r\n#Region \"When the Last Run Record is Created\"\r\n  'Allows you to add or modify the contents of the last run record when it is\r\n  'created.  For example, you might add custom graphics to the run record here.\r\n  Overrides Sub ModifyLastRunRecord(ByVal lastRecord As Cognex.VisionPro.ICogRecord)\r\n\r\n  End Sub\r\n#End Region\r\n\r\n#Region \"When the Script is Initialized\"\r\n  'Perform any initialization required by your script here\r\n  Overrides Sub Initialize(ByVal host As CogToolGroup)\r\n    'DO NOT REMOVE - Call the base class implementation first - DO NOT REMOVE\r\n    MyBase.Initialize(host)\r\n  End Sub\r\n#End Region\r\n\r\nEnd Class\r\n";
        /// <summary>
        /// C# form of the same template, with the same GroupRun behavior and the same spliced-in
        /// debug support code.
        /// </summary>
        [NonSerialized]
        private static string _defaultScriptCSharp = "using System;\r\nusing Cognex.VisionPro;\r\nusing Cognex.VisionPro3D;\r\nusing Cognex.VisionPro.ToolGroup;\r\n\r\npublic class UserScript : CogToolGroupBaseScript\r\n{\r\n\r\n  // The GroupRun function is called when the tool group is run.  The default\r\n  // implementation provided here is equivalent to the normal behavior of the\r\n  // tool group.  Modifying this function will allow you to change the behavior\r\n  // when the tool group is run.\r\n  public override bool GroupRun(ref string message, ref CogToolResultConstants result)\r\n  {\r\n" + CogScriptSupport.CogDebugSupportCodeCSharp + "    // Run each tool in the tool group using the RunTool function\r\n    for (Int32 toolIdx = 0; toolIdx < toolGroup.Tools.Count; toolIdx++)\r\n      toolGroup.RunTool(toolGroup.Tools[toolIdx], ref message, ref result);\r\n\r\n    // Returning False indicates we ran the tools in script, and they should not be\r\n    // run by VisionPro \r\n    return false;\r\n  }\r\n\r\n#region \"When the Current Run Record is Created\"\r\n  public override void ModifyCurrentRunRecord(Cognex.VisionPro.ICogRecord currentRecord)\r\n  {\r\n  }\r\n#endregion\r\n\r\n#region \"When the Last Run Record is Created\"\r\n  // Allows you to add or modify the contents of the last run record when it is\r\n  // created.  For example, you might add custom graphics to the run record here.\r\n  public override void ModifyLastRunRecord(Cognex.VisionPro.ICogRecord lastRecord)\r\n  {\r\n  }\r\n#endregion\r\n\r\n#region \"When the Script is Initialized\"\r\n  // Perform any initialization required by your script here\r\n  public override void Initialize(CogToolGroup host)\r\n  {\r\n    // DO NOT REMOVE - Call the base class implementation first - DO NOT REMOVE\r\n    base.Initialize(host);\r\n  }\r\n#endregion\r\n\r\n}\r\n";
        /// <summary>
        /// Change flags are single bits that can be OR-ed together; 64 combined with 2 gives the 66
        /// raised by LastRunRecordEnable.
        /// </summary>
        public const long SfAbortRunOnToolFailure = 32L;
        public const long SfLastRunRecordEnable = 64L;
        public const long SfScript = 128L;
        /// <summary>
        /// The next bit after SfScript; a flag taken from here upward does not overlap 32, 64 or
        /// 128.
        /// </summary>
        protected const long SfNextSf = 256L;
        private const long Sf0 = 32L;
        /// <summary>
        /// Sub-tools in run order. Its insert, replace, remove and clear events are handled below,
        /// and Dispose disposes its members.
        /// </summary>
        private CogToolCollection mTools;
        /// <summary>
        /// True by default, so a sub-tool Error makes RunTool throw, which ends the run.
        /// </summary>
        private bool abortRunOnToolFailure_ = true;
        /// <summary>
        /// Script source and references. Null when there is no script; after the Script setter runs
        /// it never holds a script with empty source.
        /// </summary>
        private CogScriptSupport mScript;
        /// <summary>
        /// Set by the first OnDeserialization call so that later calls return at once.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized;
        /// <summary>
        /// Compiled script instance. Null when there is no script or when build or Initialize
        /// failed; runs and record hooks then skip the script.
        /// </summary>
        [NonSerialized]
        private ICogToolGroupScript mScriptObj;
        /// <summary>
        /// Sub-tools that RunTool skips. Entries are dropped from here when they are removed or
        /// replaced in Tools, or when Tools is cleared.
        /// </summary>
        private CogToolCollection _DisabledTools = new CogToolCollection();
        /// <summary>
        /// Empty after a successful build, otherwise the full text shown to the user.
        /// </summary>
        [NonSerialized]
        private string mScriptError;
        /// <summary>
        /// Key to formatted terminal string for each input the script defined during its last
        /// Initialize; rebuilt by every BuildScript, as is the output table below.
        /// </summary>
        [NonSerialized]
        private Hashtable mScriptInputTerminals;
        [NonSerialized]
        private Hashtable mScriptOutputTerminals;

        /// <summary>
        /// Compiles the script against ICogToolGroupScript, then runs its Initialize, during which
        /// the script calls DefineScriptTerminal, and finally reconciles terminals in
        /// CreateScriptTerminals. On either failure mScriptObj stays null and mScriptError holds
        /// the message. displayError decides whether a message box is shown: the Script setter
        /// passes false, while copy construction, editing and deserialization pass true.
        /// </summary>
        private void BuildScript(bool displayError)
        {
            Type type = Type.GetType("Cognex.VisionPro.ToolGroup.ICogToolGroupScript");
            this.mScriptError = "";
            this.mScriptObj = (this.mScript.Build(type, ref this.mScriptError) as ICogToolGroupScript);
            if (this.mScriptObj == null)
            {
                // Example: with Name "Group1" the text starts "Unable to load script code in
                // Group1."; with an empty name the " in ..." part is left out.
                string str1 = "Unable to load script code" + ((this.Name.Length > 0) ? (" in " + this.Name) : "") + "." + Environment.NewLine + "The script will not be used until the error is corrected." + Environment.NewLine + Environment.NewLine;
                this.mScriptError = str1 + CogScriptSupport.GetErrors(this.mScriptError);
                if (displayError)
                    System.Windows.Forms.MessageBox.Show(this.mScriptError, "Unable to load script");
                return;
            }
            try
            {
                // Fresh tables are needed before Initialize because the script fills them through
                // DefineScriptTerminal, and CreateScriptTerminals reads them afterwards.
                this.mScriptInputTerminals = new Hashtable();
                this.mScriptOutputTerminals = new Hashtable();
                // If Initialize throws, CreateScriptTerminals is not reached, so ScriptData and
                // the existing terminal lists are left as they were.
                this.mScriptObj.Initialize(((object)this) as CogToolGroup);
                this.CreateScriptTerminals();
            }
            catch (Exception ex)
            {
                // Dropping the instance means the partly initialized script is never run or asked
                // to edit records.
                this.mScriptObj = null;
                this.mScriptError = "The Initialize() function of your script encountered an error when run." + Environment.NewLine + "The script will not be used until the error is corrected." + Environment.NewLine + Environment.NewLine + "The error message from Initialize() is:" + Environment.NewLine + ex.Message;
                if (!displayError)
                    return;
                System.Windows.Forms.MessageBox.Show(this.mScriptError, "Invalid Script: Initialization Error");
            }
        }

        /// <summary>
        /// Disposes the compiled instance and forces a collection with finalizers. The field is
        /// cleared before collecting, so this tool no longer holds the old instance when collection
        /// runs.
        /// </summary>
        protected virtual void PurgeOldScript()
        {
            CogScriptSupport.DisposeOldScript(this.mScriptObj);
            this.mScriptObj = (ICogToolGroupScript)null;
            CogScriptSupport.CollectAndFinalizeGarbage();
        }

        /// <summary>
        /// Builds a reference list of framework and VisionPro assemblies plus a template source,
        /// then assigns through the Script setter. The setter purges the old instance, compiles the
        /// new one without a message box and raises SfScript. Any language other than VB gets the
        /// C# template.
        /// </summary>
        public virtual void CreateNewScript(CogScriptLanguageConstants lang)
        {
            ArrayList al = new ArrayList();
            al.Add(new CogReferencedAssembly("mscorlib.dll", (string)null, CogReferencedAssemblyPathConstants.Framework));
            al.Add(new CogReferencedAssembly("System.dll", (string)null, CogReferencedAssemblyPathConstants.Framework));
            al.Add(new CogReferencedAssembly("System.Drawing.dll", (string)null, CogReferencedAssemblyPathConstants.Framework));
            al.Add(new CogReferencedAssembly("System.Windows.Forms.dll", (string)null, CogReferencedAssemblyPathConstants.Framework));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro3D.Core.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro.Core.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro.Interop.Core.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro.CorePlus.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro3D.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            al.Add(new CogReferencedAssembly("Cognex.VisionPro.ToolGroup.dll", (string)null, CogReferencedAssemblyPathConstants.FrameworkCommon));
            this.Script = new CogScriptSupport(lang == CogScriptLanguageConstants.VB ? CogUserTool._defaultScriptVB : CogUserTool._defaultScriptCSharp, al, lang);
        }

        /// <summary>
        /// Shows the script editor modally and then rebuilds. The editor type is found by taking
        /// this assembly's full name and swapping the ToolGroup assembly name for the Controls one,
        /// so both assemblies must share their version and key details. The old instance is purged
        /// before the dialog opens. After it closes, an empty source clears the script through the
        /// setter; otherwise BuildScript runs with errors shown.
        /// </summary>
        public void EditExistingScript()
        {
            this.PurgeOldScript();
            string fullName = this.GetType().Assembly.FullName;
            string str = fullName.Replace("Cognex.VisionPro.ToolGroup", "Cognex.VisionPro.Controls");
            Type type = Type.GetType(string.Concat("Cognex.VisionPro.Implementation.CogScriptEditorV2,", str));
            object obj = Activator.CreateInstance(type, (object)this.mScript, (object)this.Name);
            System.Windows.Forms.Form receiver = obj as System.Windows.Forms.Form;
            // The editor's ScriptRefreshRequested event is routed to the virtual handler below,
            // which does nothing here.
            type.GetEvent("ScriptRefreshRequested").AddEventHandler(receiver, new EventHandler(this.ScriptRefeshRequested));
            receiver.ShowDialog();
            receiver.Dispose();
            // mScript is read here and is also handed to the editor, so a script must already be
            // assigned before this method is called.
            if (this.mScript.Source != "")
                this.BuildScript(true);
            else
                this.Script = (CogScriptSupport)null;
        }

        /// <summary>
        /// Empty hook for the editor's refresh request; derived types override it to react.
        /// </summary>
        protected internal virtual void ScriptRefeshRequested(object sender, EventArgs e)
        {
        }

        public CogScriptSupport Script
        {
            get
            {
                return this.mScript;
            }
            // Purges the current instance first, then keeps value only if it is non-null with
            // non-empty source, building it without a message box. SfScript (128) is raised only
            // when the stored reference changes. Assigning the same object again therefore
            // rebuilds it silently, while assigning null or an empty-source script when one was
            // set clears it and raises the flag.
            set
            {
                CogScriptSupport mScript = this.mScript;
                this.PurgeOldScript();
                this.mScript = (CogScriptSupport)null;
                if (value != null && value.Source != "")
                {
                    this.mScript = value;
                    this.BuildScript(false);
                }
                if (mScript == this.mScript)
                    return;
                this.OnChanged(128L);
            }
        }

        /// <summary>
        /// Text from the last failed build or Initialize; empty after a successful build, and null
        /// if no build has run since construction or loading.
        /// </summary>
        public string ScriptError
        {
            get
            {
                return this.mScriptError;
            }
        }

        /// <summary>
        /// Linear scan comparing key with each element; the foreach casts every element to string,
        /// so the collection must hold only strings.
        /// </summary>
        private static bool CollectionContains(ICollection collection, string key)
        {
            foreach (string str in collection)
            {
                if (key == str)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the dictionary stored under "ScriptData" in UserData. It is created on first
        /// use, or when the stored value has another type; terminal paths such as
        /// ScriptData.Item["key"] point into it.
        /// </summary>
        protected internal CogDictionary GetScriptData()
        {
            if (!CogUserTool.CollectionContains(this.UserData.Keys, "ScriptData") || !(this.UserData[(object)"ScriptData"] is CogDictionary))
                this.UserData[(object)"ScriptData"] = (object)new CogDictionary();
            return (CogDictionary)this.UserData[(object)"ScriptData"];
        }

        /// <summary>
        /// Builds the terminal list to store: first every terminal the script defined, then each
        /// existing terminal whose name is neither in deadKeys nor redefined by the script.
        /// Example: the script defines X, the existing terminals are X, Y and Z, and Z is dead; the
        /// result is the new X, then Y.
        /// </summary>
        private ArrayList ConsolidateTerminals(Hashtable scriptTerms, string[] ExistingTerms, ArrayList deadKeys)
        {
            ArrayList arrayList = new ArrayList();
            foreach (string str in scriptTerms.Values)
                arrayList.Add((object)str);
            if (ExistingTerms != null)
            {
                foreach (string terminal in ExistingTerms)
                {
                    string terminalName = CogToolTerminals.GetTerminalName(terminal);
                    if (!CogUserTool.CollectionContains(deadKeys, terminalName) && !CogUserTool.CollectionContains(scriptTerms.Keys, terminalName))
                        arrayList.Add((object)terminal);
                }
            }
            return arrayList;
        }

        /// <summary>
        /// Any ScriptData key the script did not define in this Initialize is treated as stale.
        /// Bindings fed from a stale entry are removed from their destination tools and the entries
        /// are deleted. The input and output terminal lists are then rebuilt, so stale names drop
        /// out and redefined names take the script's new form.
        /// </summary>
        private void CreateScriptTerminals()
        {
            CogDictionary scriptData = this.GetScriptData();
            ArrayList arrayList1 = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            foreach (string key in scriptData.Keys)
            {
                if (!CogUserTool.CollectionContains(this.mScriptInputTerminals.Keys, key) && !CogUserTool.CollectionContains(this.mScriptOutputTerminals.Keys, key))
                {
                    arrayList1.Add((object)key);
                    // The closing quote and bracket are part of the prefix, so the prefix for key
                    // "A" does not match a path for key "AB".
                    string str = "ScriptData.Item[\"" + key + "\"]";
                    arrayList2.Add((object)str);
                }
            }
            // Bindings are looked up from this tool; each is checked against every stale prefix
            // and removed at most once.
            CogDataBinding[] dataBindings = CogDataBinding.FindDataBindings((object)this);
            foreach (CogDataBinding cogDataBinding in dataBindings)
            {
                foreach (string assembly in arrayList2)
                {
                    if (cogDataBinding.SourcePath.StartsWith(assembly))
                    {
                        ICogTool destination = cogDataBinding.Destination as ICogTool;
                        // A destination that is not an ICogTool keeps its binding.
                        if (destination == null)
                            break;
                        destination.DataBindings.Remove(cogDataBinding);
                        break;
                    }
                }
            }
            // Stale keys are also passed below as deadKeys, so existing terminals with those names
            // are dropped from both lists.
            foreach (string key in arrayList1)
                scriptData.Remove((object)key);
            ArrayList consolidatedInput = this.ConsolidateTerminals(this.mScriptInputTerminals, CogToolTerminals.GetToolInputTerminals((ICogTool)this), arrayList1);
            CogToolTerminals.SetToolInputTerminals((ICogTool)this, consolidatedInput.ToArray(typeof(string)) as string[]);
            ArrayList consolidatedOutput = this.ConsolidateTerminals(this.mScriptOutputTerminals, CogToolTerminals.GetToolOutputTerminals((ICogTool)this), arrayList1);
            CogToolTerminals.SetToolOutputTerminals((ICogTool)this, consolidatedOutput.ToArray(typeof(string)) as string[]);
        }

        /// <summary>
        /// Registers a script terminal. The value is stored only when the key is new, so a value
        /// already in ScriptData from an earlier build is kept. The path is ScriptData.Item["key"],
        /// with ".(type)" appended when desiredType is given; for key "Count" and type
        /// "System.Int32" it is ScriptData.Item["Count"].(System.Int32). Defining a key again
        /// replaces its table entry. Terminals take effect only through CreateScriptTerminals,
        /// which runs after Initialize. Always returns true.
        /// </summary>
        public virtual bool DefineScriptTerminal(string desiredType, object thing, string key, bool isInput)
        {
            CogDictionary scriptData = this.GetScriptData();
            if (!CogUserTool.CollectionContains(scriptData.Keys, key))
                scriptData[(object)key] = thing;
            string str = "ScriptData.Item[\"" + key + "\"]";
            if (desiredType != null)
                str = str + ".(" + desiredType + ")";
            if (isInput)
                this.mScriptInputTerminals[(object)key] = (object)CogToolTerminals.FormatTerminal(key, str);
            else
                this.mScriptOutputTerminals[(object)key] = (object)CogToolTerminals.FormatTerminal(key, str);
            return true;
        }

        /// <summary>
        /// Uses the runtime type name of obj, stripped of strong-name details, as the cast type;
        /// obj must be non-null because its GetType is called.
        /// </summary>
        public virtual bool DefineScriptTerminal(object obj, string key, bool isInput)
        {
            return this.DefineScriptTerminal(CogTypeResolveUtils.RemoveStrongNameDetails(obj.GetType().FullName), obj, key, isInput);
        }

        /// <summary>
        /// Returns null for an unknown key, which looks the same as a stored null; the ref overload
        /// below tells the two apart by its return value.
        /// </summary>
        public virtual object GetScriptTerminalData(string key)
        {
            CogDictionary scriptData = this.GetScriptData();
            if (!CogUserTool.CollectionContains(scriptData.Keys, key))
                return (object)null;
            return scriptData[(object)key];
        }

        /// <summary>
        /// Leaves item untouched and returns false for an unknown key.
        /// </summary>
        public virtual bool GetScriptTerminalData(string key, ref object item)
        {
            CogDictionary scriptData = this.GetScriptData();
            if (!CogUserTool.CollectionContains(scriptData.Keys, key))
                return false;
            item = scriptData[(object)key];
            return true;
        }

        /// <summary>
        /// Only updates existing keys. Unknown keys return false and are not added, so a key must
        /// first be defined with DefineScriptTerminal.
        /// </summary>
        public virtual bool SetScriptTerminalData(string key, object data)
        {
            CogDictionary scriptData = this.GetScriptData();
            if (!CogUserTool.CollectionContains(scriptData.Keys, key))
                return false;
            scriptData[(object)key] = data;
            return true;
        }

        /// <summary>
        /// Starts with bit 1 of LastRunRecordEnable_ set, which InternalCreateLastRunRecord reads
        /// as composite sub-tool records, and with no script.
        /// </summary>
        public CogUserTool()
        {
            this.LastRunRecordEnable_ = 1;
            this.mTools = new CogToolCollection((object)this);
            // Replaces the collection from the field initializer so that the disabled list also
            // has this tool as parent.
            this._DisabledTools = new CogToolCollection((object)this);
            this.ConnectToolCollectionEvents();
            this.mScript = (CogScriptSupport)null;
        }

        /// <summary>
        /// Copies both collections with this tool as parent and copies the script source, then
        /// builds it with errors shown. The compiled instance of other is not shared.
        /// </summary>
        public CogUserTool(CogUserTool other)
          : base((CogToolBase)other)
        {
            this.mTools = new CogToolCollection(other.mTools, (object)this);
            this._DisabledTools = new CogToolCollection(other._DisabledTools, (object)this);
            this.ConnectToolCollectionEvents();
            if (other.mScript == null)
            {
                this.mScript = (CogScriptSupport)null;
                this.mScriptObj = (ICogToolGroupScript)null;
            }
            else
            {
                this.mScript = new CogScriptSupport(other.mScript);
                this.BuildScript(true);
            }
        }

        /// <summary>
        /// Both collections get this tool as parent again, and HasChanged is cleared so that
        /// loading does not look like an edit. Collection and tool events are wired later in
        /// OnDeserialization.
        /// </summary>
        protected CogUserTool(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
            this.mTools.Parent = (object)this;
            this._DisabledTools.Parent = (object)this;
            this.mTools.HasChanged = false;
            this._DisabledTools.HasChanged = false;
            // Data lacking the PersistedVisionProAssemblyVersion entry, which GetObjectData always
            // writes, gets bit 1 of LastRunRecordEnable_ forced on, which turns on composite
            // sub-tool records for it.
            bool flag = false;
            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
            while (infoEnumerator.MoveNext())
            {
                if (infoEnumerator.Name.Equals("PersistedVisionProAssemblyVersion"))
                {
                    flag = true;
                    break;
                }
            }
            if (!flag)
                this.LastRunRecordEnable_ = this.LastRunRecordEnable_ | 1;
        }

        /// <summary>
        /// Writes the assembly version entry that the loading constructor checks for.
        /// </summary>
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("PersistedVisionProAssemblyVersion", (object)new AssemblyName(this.GetType().Assembly.FullName).Version.ToString());
        }

        /// <summary>
        /// Clones through the copy constructor, so a script that fails to build during cloning
        /// shows a message box.
        /// </summary>
        protected override object Clone()
        {
            return (object)new CogUserTool(this);
        }

        /// <summary>
        /// Disposes each sub-tool and the compiled script only when called with disposing true;
        /// every sub-tool is cast to IDisposable, so each must implement it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (ICogTool mTool in this.mTools)
                    ((IDisposable)mTool).Dispose();
                this.PurgeOldScript();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The setter raises SfAbortRunOnToolFailure even when the value is unchanged.
        /// </summary>
        public bool AbortRunOnToolFailure
        {
            get
            {
                return this.abortRunOnToolFailure_;
            }
            set
            {
                this.abortRunOnToolFailure_ = value;
                this.OnChanged(32L);
            }
        }
        [CogFilterThreshold(CogFilterThresholdConstants.Advanced)]
        [DefaultValue(CogUserToolLastRunRecordConstants.CompositeSubToolRecords)]
        public CogUserToolLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                return (CogUserToolLastRunRecordConstants)this.LastRunRecordEnable_;
            }
            // Unchanged values return early; a change raises 66, which is SfLastRunRecordEnable
            // (64) plus 2.
            set
            {
                if ((int)value == this.LastRunRecordEnable_)
                    return;
                this.LastRunRecordEnable_ = (int)value;
                this.OnChanged(66L);
            }
        }

        protected internal CogToolCollection Tools
        {
            get
            {
                return this.mTools;
            }
        }

        protected CogToolCollection DisabledTools
        {
            get
            {
                return this._DisabledTools;
            }
        }

        /// <summary>
        /// Tools that belong to this one but are not in Tools; empty here. In the standard order,
        /// OnDeserialization forwards its callback to them.
        /// </summary>
        protected virtual ICogTool[] ExtraTools
        {
            get
            {
                return new ICogTool[0];
            }
        }

        /// <summary>
        /// A snapshot array of Tools, so callers may change Tools while iterating the result.
        /// GetAllTools and the binding helpers read it, and derived types can widen it.
        /// </summary>
        protected virtual ICogTool[] AllTools
        {
            get
            {
                ICogTool[] cogToolArray = new ICogTool[this.mTools.Count];
                this.mTools.CopyTo((Array)cogToolArray, 0);
                return cogToolArray;
            }
        }

        /// <summary>
        /// For each sub-tool, takes its last run record and lifts its sub-records into
        /// currentRecord. When an earlier sub-record already carries the same content object, the
        /// children of the new sub-record are moved under that earlier record instead of adding a
        /// duplicate. The hashtable maps content to the first record that showed it.
        /// </summary>
        protected void AddCompositeLastRunRecord(ICogRecord currentRecord)
        {
            Hashtable hashtable = new Hashtable();
            foreach (ICogTool mTool in this.mTools)
            {
                ICogRecord lastRunRecord = mTool.CreateLastRunRecord();
                foreach (ICogRecord subRecord in (IEnumerable)lastRunRecord.SubRecords)
                {
                    ICogRecord cogRecord = (ICogRecord)null;
                    // Records with null content are never merged.
                    if (subRecord.Content != null)
                        cogRecord = (ICogRecord)hashtable[subRecord.Content];
                    if (cogRecord != null)
                    {
                        foreach (ICogRecord subRecord1 in (IEnumerable)subRecord.SubRecords)
                            cogRecord.SubRecords.Add(subRecord1);
                    }
                    else
                    {
                        // Example: sub-tool "Blob1" with a sub-record keyed "InputImage" yields
                        // "Blob1.InputImage"; if "Caliper1" later shows the same image object, its
                        // graphics go under the Blob1 record.
                        subRecord.Annotation = mTool.Name + "." + subRecord.Annotation;
                        subRecord.RecordKey = mTool.Name + "." + subRecord.RecordKey;
                        currentRecord.SubRecords.Add(subRecord);
                        if (subRecord.Content != null)
                            hashtable[subRecord.Content] = (object)subRecord;
                    }
                }
            }
        }

        /// <summary>
        /// First pass groups, per coordinate space tree, the graphic sub-records of every image
        /// record. Second pass copies each group's graphics onto every image in the same tree that
        /// lacks them, so graphics from one image also appear on the others that share its tree.
        /// </summary>
        protected void AddSharedGraphics(ICogRecord compositeRecord_in)
        {
            Hashtable hashtable = new Hashtable();
            foreach (ICogRecord subRecord in (IEnumerable)compositeRecord_in.SubRecords)
            {
                ICogImage cogImage = subRecord.Content as ICogImage;
                if (cogImage != null)
                {
                    CogCoordinateSpaceTree coordinateSpaceTree = cogImage.CoordinateSpaceTree;
                    List<ICogRecord> cogRecordList = hashtable[(object)coordinateSpaceTree] as List<ICogRecord>;
                    if (cogRecordList == null)
                    {
                        cogRecordList = new List<ICogRecord>();
                        hashtable[(object)coordinateSpaceTree] = (object)cogRecordList;
                    }
                    foreach (ICogRecord subRecord1 in (IEnumerable)subRecord.SubRecords)
                    {
                        ICogGraphic cogGraphic = subRecord1.Content as ICogGraphic;
                        // Single graphics are shared unless their selected space name is "." or
                        // "#".
                        if (cogGraphic != null && !string.Equals(cogGraphic.SelectedSpaceName, ".") && !string.Equals(cogGraphic.SelectedSpaceName, "#"))
                            cogRecordList.Add(subRecord1);
                        // A graphic collection is shared only if none of its members uses either
                        // of those names.
                        CogGraphicCollection content = subRecord1.Content as CogGraphicCollection;
                        if (content != null)
                        {
                            bool flag = false;
                            foreach (ICogGraphic cogGraphic1 in (IEnumerable)content)
                            {
                                if (string.Equals(cogGraphic1.SelectedSpaceName, ".") || string.Equals(cogGraphic1.SelectedSpaceName, "#"))
                                {
                                    flag = true;
                                    break;
                                }
                            }
                            if (!flag)
                                cogRecordList.Add(subRecord1);
                        }
                    }
                }
            }
            // Every image record found here got a list in the first pass, so the hashtable lookup
            // below always finds one.
            foreach (ICogRecord subRecord in (IEnumerable)compositeRecord_in.SubRecords)
            {
                ICogImage cogImage = subRecord.Content as ICogImage;
                if (cogImage != null)
                {
                    CogCoordinateSpaceTree coordinateSpaceTree = cogImage.CoordinateSpaceTree;
                    foreach (ICogRecord cogRecord in (List<ICogRecord>)hashtable[(object)coordinateSpaceTree])
                    {
                        // Records already among this image's sub-records, including its own
                        // graphics, are skipped, so each image gets each shared graphic once.
                        if (!subRecord.SubRecords.Contains(cogRecord))
                        {
                            // A new record with the same key, type, usage, mutability, content and
                            // annotation is added, so the content object is shared between images
                            // while the record is not.
                            CogRecord cogRecord1 = new CogRecord(cogRecord.RecordKey, cogRecord.ContentType, cogRecord.RecordUsage, cogRecord.ContentMutable, cogRecord.Content, cogRecord.Annotation);
                            subRecord.SubRecords.Add((ICogRecord)cogRecord1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the script edit the current record. Script exceptions are caught and only tagged
        /// with Source, so record creation carries on.
        /// </summary>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if (this.mScriptObj == null)
                return;
            try
            {
                this.mScriptObj.ModifyCurrentRunRecord(newRecord);
            }
            catch (Exception ex)
            {
                ex.Source = "User Script";
            }
        }

        /// <summary>
        /// Bit 1 of lastRunRecordEnable adds the sub-tools' last run records, and bit 2 then adds
        /// shared graphics; bit 2 alone does nothing. Example: 3 gives both, 2 gives neither. The
        /// composite part also needs GetSubTools to return a collection. The script hook runs
        /// whether or not those parts ran.
        /// </summary>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (CogUserTool.GetSubTools((ICogTool)this) != null && (lastRunRecordEnable & 1) > 0)
            {
                this.AddCompositeLastRunRecord(newRecord);
                if ((lastRunRecordEnable & 2) > 0)
                    this.AddSharedGraphics(newRecord);
            }
            if (this.mScriptObj == null)
                return;
            try
            {
                this.mScriptObj.ModifyLastRunRecord(newRecord);
            }
            catch (Exception ex)
            {
                ex.Source = "User Script";
            }
        }

        /// <summary>
        /// Depth-first pre-order search by annotation. The first match wins, the base record itself
        /// included, and null means no match.
        /// </summary>
        public ICogRecord FindRunRecord(ICogRecord baseRecord, string recordName)
        {
            if (baseRecord.Annotation == recordName)
                return baseRecord;
            foreach (ICogRecord subRecord in (IEnumerable)baseRecord.SubRecords)
            {
                ICogRecord runRecord = this.FindRunRecord(subRecord, recordName);
                if (runRecord != null)
                    return runRecord;
            }
            return (ICogRecord)null;
        }

        /// <summary>
        /// Returns false with no change when no record has the name. Otherwise it adds a
        /// non-mutable graphics record that uses annotation as both key and annotation.
        /// </summary>
        public bool AddGraphicToRunRecord(ICogGraphic graphic, ICogRecord baseRecord, string recordName, string annotation)
        {
            ICogRecord runRecord = this.FindRunRecord(baseRecord, recordName);
            if (runRecord == null)
                return false;
            CogRecord cogRecord = new CogRecord(annotation, ((object)graphic).GetType(), CogRecordUsageConstants.Graphics, false, (object)graphic, annotation);
            runRecord.SubRecords.Add((ICogRecord)cogRecord);
            return true;
        }

        /// <summary>
        /// Starts at Accept. With a script, GroupRun may run tools itself through RunTool and
        /// returns whether the normal loop should still run. Script exceptions are rethrown
        /// wrapped, with the line and column of their first stack frame; these are 0 when no debug
        /// information is available.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            CogToolResultConstants result = CogToolResultConstants.Accept;
            bool flag = true;
            if (this.mScriptObj != null)
            {
                try
                {
                    flag = this.mScriptObj.GroupRun(ref message, ref result);
                    // 2 is raised only after GroupRun returns normally.
                    this.OnChanged(2L);
                }
                catch (Exception ex)
                {
                    ex.Source = "User Script";
                    System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(ex, true);
                    System.Diagnostics.StackFrame frame = stackTrace.GetFrame(0);
                    int fileLineNumber = frame.GetFileLineNumber();
                    int fileColumnNumber = frame.GetFileColumnNumber();
                    string message1 = string.Format("User Script ({0}:{1}): {2}", (object)fileLineNumber, (object)fileColumnNumber, (object)ex.Message);
                    throw new Exception(message1, (Exception)ex);
                }
            }
            // Without a script flag stays true, so every tool runs in order through RunTool, which
            // skips disabled tools.
            if (flag)
            {
                for (int index = 0; index < this.Tools.Count; ++index)
                    this.RunTool(this.Tools[index], ref message, ref result);
            }
            return result;
        }

        /// <summary>
        /// Walks the exception chain and keeps the last non-null message, so the innermost
        /// exception's text wins. The status Message is used only when no exception gives text.
        /// Example: outer "Run failed" wrapping inner "Timeout" yields "Timeout".
        /// </summary>
        private string ExtractMessageFromRunStatus(ICogRunStatus curStatus)
        {
            string str1 = "";
            for (Exception exception = curStatus.Exception; exception != null; exception = exception.InnerException)
            {
                if (exception.Message != null)
                    str1 = exception.Message;
            }
            if (str1 == "" && curStatus.Message != null && curStatus.Message != "")
                str1 = curStatus.Message;
            return str1;
        }

        /// <summary>
        /// Runs one sub-tool unless it is disabled, builds a message from its result and status,
        /// and merges both into the caller's message and result; callers pass the same refs across
        /// calls so the worst outcome accumulates.
        /// </summary>
        public void RunTool(ICogTool subTool, ref string message, ref CogToolResultConstants result)
        {
            if (this._DisabledTools.Contains(subTool))
                return;
            subTool.Run();
            ICogRunStatus runStatus = subTool.RunStatus;
            // Time the sub-tool spent outside processing (total minus processing time) is
            // subtracted from this tool's adjustment.
            this.ProcessingTimeAdjustment_ -= runStatus.TotalTime - runStatus.ProcessingTime;
            CogToolResultConstants result1 = runStatus.Result;
            string str1 = "";
            // Accept leaves no prefix, so the message is only the status text.
            switch (result1)
            {
                case CogToolResultConstants.Warning:
                    str1 = "Tool \"" + subTool.Name + "\" warning.";
                    break;
                case CogToolResultConstants.Reject:
                    str1 = "Tool \"" + subTool.Name + "\" reject.";
                    break;
                case CogToolResultConstants.Error:
                    str1 = "Tool \"" + subTool.Name + "\" failed.";
                    break;
            }
            string str2 = this.ExtractMessageFromRunStatus(runStatus);
            string str3 = "";
            if (str1 != "" && str2 != "")
                str3 = " ";
            // Example: tool "Blob1" returns Reject with status text "No blobs", giving Tool
            // "Blob1" reject. No blobs.
            string str4 = str1 + str3 + str2;
            // Once the running result is Error, nothing replaces it. Otherwise a sub-tool Error
            // always replaces it, and any other result replaces it only when its enum value is
            // larger; each replacement also replaces the message.
            bool flag = false;
            if (result == CogToolResultConstants.Error)
            {
                flag = false;
            }
            else
            {
                if (result1 == CogToolResultConstants.Error)
                    flag = true;
                else if ((int)result1 > (int)result)
                    flag = true;
            }
            if (flag)
            {
                message = str4;
                result = result1;
            }
            // The abort check uses the sub-tool's own result. With abortRunOnToolFailure_ set, a
            // sub-tool Error throws even if the running result was already Error, and the thrown
            // text is the composed message.
            if (result1 != CogToolResultConstants.Error || !this.abortRunOnToolFailure_)
                return;
            throw new Exception(str4);
        }

        /// <summary>
        /// Unhooks Changed from every sub-tool before the collection empties, while the tools can
        /// still be enumerated.
        /// </summary>
        protected virtual void Tools_Clearing(object sender, EventArgs e)
        {
            foreach (ICogTool mTool in this.mTools)
                this.DisconnectToolEvents(mTool);
        }

        /// <summary>
        /// Clearing Tools also empties DisabledTools.
        /// </summary>
        private void Tools_Cleared(object sender, EventArgs e)
        {
            if (CogUserTool.GetSubTools((ICogTool)this) != null)
                this.OnChanged(2L);
            this.DisabledTools.Clear();
        }

        /// <summary>
        /// Rejects inserting this tool, or any tool that contains it, which would make the tree
        /// circular.
        /// </summary>
        private void Tools_InsertingItem(object sender, CogCollectionInsertEventArgs e)
        {
            if (CogUserTool.IsOrIsDescendentOf((ICogTool)this, e.Value as ICogTool))
                throw new ApplicationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkmTools_InsertingItem"));
        }

        /// <summary>
        /// The same circularity check for a replacement value.
        /// </summary>
        private void Tools_ReplacingItem(object sender, CogCollectionReplaceEventArgs e)
        {
            if (CogUserTool.IsOrIsDescendentOf((ICogTool)this, e.NewValue as ICogTool))
                throw new ApplicationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkmTools_ReplacingItem"));
        }

        /// <summary>
        /// Hooks Changed on the new tool; 2 is raised only when GetSubTools finds a public Tools
        /// property.
        /// </summary>
        private void Tools_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            this.ConnectToolEvents((ICogTool)e.Value);
            if (CogUserTool.GetSubTools((ICogTool)this) == null)
                return;
            this.OnChanged(2L);
        }

        /// <summary>
        /// A removed tool is also taken out of DisabledTools, so it is no longer skipped if it is
        /// added again.
        /// </summary>
        private void Tools_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            this.DisconnectToolEvents((ICogTool)e.Value);
            if (CogUserTool.GetSubTools((ICogTool)this) != null)
                this.OnChanged(2L);
            if (!this.DisabledTools.Contains((ICogTool)e.Value))
                return;
            this.DisabledTools.Remove((ICogTool)e.Value);
        }

        /// <summary>
        /// The outgoing tool is unhooked and leaves DisabledTools; the incoming tool starts
        /// enabled.
        /// </summary>
        private void Tools_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            this.DisconnectToolEvents((ICogTool)e.OldValue);
            this.ConnectToolEvents((ICogTool)e.NewValue);
            if (CogUserTool.GetSubTools((ICogTool)this) != null)
                this.OnChanged(2L);
            if (!this.DisabledTools.Contains((ICogTool)e.OldValue))
                return;
            this.DisabledTools.Remove((ICogTool)e.OldValue);
        }

        private void ConnectToolEvents(ICogTool tool)
        {
            tool.Changed += new CogChangedEventHandler(this.Tool_Changed);
        }

        private void DisconnectToolEvents(ICogTool tool)
        {
            tool.Changed -= new CogChangedEventHandler(this.Tool_Changed);
        }

        /// <summary>
        /// Forwards a sub-tool change only when it carries bit 2 and this tool exposes its tools
        /// through GetSubTools.
        /// </summary>
        protected virtual void Tool_Changed(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & 2L) == 0L || CogUserTool.GetSubTools((ICogTool)this) == null)
                return;
            this.OnChanged(2L);
        }

        /// <summary>
        /// Looks up a public parameterless property named Tools of type CogToolCollection through
        /// reflection. The Tools declared here is protected internal, so it is found only when a
        /// derived type exposes a public one; otherwise, and for tools that are not CogUserTool,
        /// the result is null.
        /// </summary>
        public static CogToolCollection GetSubTools(ICogTool tool)
        {
            CogUserTool cogUserTool = tool as CogUserTool;
            if (cogUserTool == null)
                return (CogToolCollection)null;
            PropertyInfo property = cogUserTool.GetType().GetProperty("Tools");
            if (property != (PropertyInfo)null && property.GetIndexParameters().Length == 0 && property.PropertyType == typeof(CogToolCollection))
                return (CogToolCollection)property.GetValue((object)cogUserTool, (object[])null);
            return (CogToolCollection)null;
        }

        /// <summary>
        /// Returns AllTools for a CogUserTool and null for any other tool.
        /// </summary>
        public static ICogTool[] GetAllTools(ICogTool tool)
        {
            CogUserTool cogUserTool = tool as CogUserTool;
            if (cogUserTool == null)
                return (ICogTool[])null;
            return cogUserTool.AllTools;
        }

        /// <summary>
        /// Same reflection rule as GetSubTools, for a public DisabledTools property.
        /// </summary>
        public static CogToolCollection GetDisabledSubTools(ICogTool tool)
        {
            CogUserTool cogUserTool = tool as CogUserTool;
            if (cogUserTool == null)
                return (CogToolCollection)null;
            PropertyInfo property = cogUserTool.GetType().GetProperty("DisabledTools");
            if (property != (PropertyInfo)null && property.GetIndexParameters().Length == 0 && property.PropertyType == typeof(CogToolCollection))
                return (CogToolCollection)property.GetValue((object)cogUserTool, (object[])null);
            return (CogToolCollection)null;
        }

        /// <summary>
        /// True when the two are the same tool or potentialDescendent lies anywhere below
        /// potentialAncestor. The search recurses through GetSubTools collections and, when
        /// allowed, through tool blocks and their inputs and outputs.
        /// </summary>
        public static bool IsOrIsDescendentOf(ICogTool potentialDescendent, ICogTool potentialAncestor, bool decendIntoToolBlocks)
        {
            if (potentialDescendent == potentialAncestor)
                return true;
            // A tool block's inputs and outputs count as descendants only when descending into
            // blocks.
            CogToolBlock cogToolBlock = potentialAncestor as CogToolBlock;
            if (cogToolBlock != null && decendIntoToolBlocks)
            {
                ICogTool inputs = (ICogTool)cogToolBlock.Inputs;
                if (CogUserTool.IsOrIsDescendentOf(potentialDescendent, inputs))
                    return true;
                ICogTool outputs = (ICogTool)cogToolBlock.Outputs;
                if (CogUserTool.IsOrIsDescendentOf(potentialDescendent, outputs))
                    return true;
            }
            CogToolCollection subTools = CogUserTool.GetSubTools(potentialAncestor);
            if (subTools != null)
            {
                foreach (ICogTool tool in subTools)
                {
                    // Nested tool blocks are searched only when decendIntoToolBlocks is true,
                    // though the ancestor itself is examined even if it is a block.
                    if (!(tool is CogToolBlock) || decendIntoToolBlocks)
                    {
                        if (CogUserTool.IsOrIsDescendentOf(potentialDescendent, tool))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The default search descends into tool blocks.
        /// </summary>
        public static bool IsOrIsDescendentOf(ICogTool potentialDescendent, ICogTool potentialAncestor)
        {
            return CogUserTool.IsOrIsDescendentOf(potentialDescendent, potentialAncestor, true);
        }

        /// <summary>
        /// True when the collection is the sub-tool collection of the ancestor or of any tool below
        /// it; a tool without reachable sub-tools gives false.
        /// </summary>
        public static bool IsOrIsDescendentOf(CogToolCollection potentialDescendentsScope, ICogTool potentialAncestor)
        {
            if (potentialDescendentsScope == CogUserTool.GetSubTools(potentialAncestor))
                return true;
            CogToolCollection subTools = CogUserTool.GetSubTools(potentialAncestor);
            if (subTools == null)
                return false;
            foreach (ICogTool potentialAncestor1 in subTools)
            {
                if (CogUserTool.IsOrIsDescendentOf(potentialDescendentsScope, potentialAncestor1))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Removes every binding on tool whose source is a tool outside scope, then recurses into
        /// its sub-tools. Bindings whose source is not an ICogTool are never touched.
        /// </summary>
        public static void RemoveAnonymousDatabindings(ICogTool tool, ICogTool[] scope)
        {
            if (tool == null || scope == null)
                throw new ArgumentNullException(tool == null ? "tool" : "scope");
            ArrayList arrayList = new ArrayList();
            foreach (CogDataBinding cogDataBinding in tool.DataBindings)
            {
                if (cogDataBinding.Source is ICogTool)
                {
                    bool flag = false;
                    foreach (ICogTool potentialAncestor in scope)
                    {
                        // A block in scope covers only bindings sourced from the block itself.
                        // Other scope entries cover themselves and their sub-tools without
                        // entering nested blocks.
                        if (potentialAncestor is CogToolBlock)
                        {
                            if (cogDataBinding.Source == potentialAncestor)
                                flag = true;
                        }
                        else if (CogUserTool.IsOrIsDescendentOf((ICogTool)cogDataBinding.Source, potentialAncestor, false))
                            flag = true;
                    }
                    if (!flag)
                        arrayList.Add((object)cogDataBinding);
                }
            }
            // Removal happens after the scan, so DataBindings is not changed while it is being
            // enumerated.
            foreach (CogDataBinding o in arrayList)
                tool.DataBindings.Remove(o);
            // A tool block starts a new scope made of its own tools, while any other tool passes
            // the current scope down to its sub-tools.
            CogToolBlock cogToolBlock = tool as CogToolBlock;
            if (cogToolBlock != null)
            {
                ICogTool[] allTools = CogUserTool.GetAllTools(tool);
                if (allTools != null)
                {
                    foreach (ICogTool tool1 in allTools)
                        CogUserTool.RemoveAnonymousDatabindings(tool1, allTools);
                }
            }
            else
            {
                CogToolCollection subTools = CogUserTool.GetSubTools(tool);
                if (subTools != null)
                {
                    foreach (ICogTool tool1 in subTools)
                        CogUserTool.RemoveAnonymousDatabindings(tool1, scope);
                }
            }
        }

        /// <summary>
        /// Uses the scope tool's AllTools, or an empty scope when it has none, in which case every
        /// tool-sourced binding on tool is removed.
        /// </summary>
        public static void RemoveAnonymousDatabindings(ICogTool tool, ICogTool scope)
        {
            ICogTool[] scope1 = CogUserTool.GetAllTools(scope);
            if (scope1 == null)
                scope1 = new ICogTool[0];
            CogUserTool.RemoveAnonymousDatabindings(tool, scope1);
        }

        /// <summary>
        /// Cleans each of scope's own tools against scope's tools; does nothing for a tool that is
        /// not a CogUserTool.
        /// </summary>
        public static void RemoveAnonymousDatabindings(ICogTool scope)
        {
            ICogTool[] allTools = CogUserTool.GetAllTools(scope);
            if (allTools == null)
                return;
            foreach (ICogTool tool in allTools)
                CogUserTool.RemoveAnonymousDatabindings(tool, scope);
        }

        /// <summary>
        /// Each tool in the array is cleaned against the whole array; null does nothing.
        /// </summary>
        public static void RemoveAnonymousDatabindings(ICogTool[] scope)
        {
            if (scope == null)
                return;
            foreach (ICogTool tool in scope)
                CogUserTool.RemoveAnonymousDatabindings(tool, scope);
        }

        /// <summary>
        /// Collects the bindings of every tool in scope's AllTools and recurses into tools that are
        /// not blocks. A nested block's own bindings are included but those inside it are not, and
        /// a scope that is not a CogUserTool gives an empty array.
        /// </summary>
        public static CogDataBinding[] GetContainedDataBindings(ICogTool scope)
        {
            List<CogDataBinding> cogDataBindingList = new List<CogDataBinding>();
            ICogTool[] allTools = CogUserTool.GetAllTools(scope);
            if (allTools != null)
            {
                foreach (ICogTool cogTool in allTools)
                {
                    foreach (CogDataBinding dataBinding in cogTool.DataBindings)
                        cogDataBindingList.Add(dataBinding);
                    if (!(cogTool is CogToolBlock))
                        cogDataBindingList.AddRange((IEnumerable<CogDataBinding>)CogUserTool.GetContainedDataBindings(cogTool));
                }
            }
            CogDataBinding[] array = new CogDataBinding[cogDataBindingList.Count];
            cogDataBindingList.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Same walk as above, keeping only bindings whose source is sourceTool, compared by
        /// reference.
        /// </summary>
        public static CogDataBinding[] GetContainedDataBindings(ICogTool scope, ICogTool sourceTool)
        {
            List<CogDataBinding> cogDataBindingList = new List<CogDataBinding>();
            ICogTool[] allTools = CogUserTool.GetAllTools(scope);
            if (allTools != null)
            {
                foreach (ICogTool cogTool in allTools)
                {
                    foreach (CogDataBinding dataBinding in cogTool.DataBindings)
                    {
                        if (dataBinding.Source == sourceTool)
                            cogDataBindingList.Add(dataBinding);
                    }
                    if (!(cogTool is CogToolBlock))
                        cogDataBindingList.AddRange((IEnumerable<CogDataBinding>)CogUserTool.GetContainedDataBindings(cogTool, sourceTool));
                }
            }
            CogDataBinding[] array = new CogDataBinding[cogDataBindingList.Count];
            cogDataBindingList.CopyTo(array, 0);
            return array;
        }

        /// <summary>
        /// Hooks every Tools collection event; called by both constructors that create new
        /// collections and by OnDeserialization.
        /// </summary>
        private void ConnectToolCollectionEvents()
        {
            this.mTools.Clearing += new EventHandler(this.Tools_Clearing);
            this.mTools.Cleared += new EventHandler(this.Tools_Cleared);
            this.mTools.InsertingItem += new CogCollectionInsertEventHandler(this.Tools_InsertingItem);
            this.mTools.InsertedItem += new CogCollectionInsertEventHandler(this.Tools_InsertedItem);
            this.mTools.RemovedItem += new CogCollectionRemoveEventHandler(this.Tools_RemovedItem);
            this.mTools.ReplacingItem += new CogCollectionReplaceEventHandler(this.Tools_ReplacingItem);
            this.mTools.ReplacedItem += new CogCollectionReplaceEventHandler(this.Tools_ReplacedItem);
        }

        /// <summary>
        /// Suspends Changed events until EndInit resumes and raises them.
        /// </summary>
        public void BeginInit()
        {
            this.SuspendChangedEvent();
        }

        public void EndInit()
        {
            this.ResumeAndRaiseChangedEvent();
        }

        /// <summary>
        /// Win32 INI reader using ANSI strings; a file name without a path is looked up in the
        /// Windows directory.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.LPStr)] string AppName, [MarshalAs(UnmanagedType.LPStr)] string KeyName, [MarshalAs(UnmanagedType.LPStr)] string dflt, System.Text.StringBuilder returned, int size, [MarshalAs(UnmanagedType.LPStr)] string fileName);

        /// <summary>
        /// Reads SerializationInitOrder from the CogScript section of VisionPro.INI once per
        /// process, defaulting to "Standard"; only the exact value "Legacy0" selects the legacy
        /// order.
        /// </summary>
        private static bool UseLegacyScriptInitOrder()
        {
            if (!CogUserTool.mLegacyScriptInitOrder.HasValue)
            {
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(20);
                CogUserTool.GetPrivateProfileString("CogScript", "SerializationInitOrder", "Standard", stringBuilder, stringBuilder.Capacity + 1, "VisionPro.INI");
                CogUserTool.mLegacyScriptInitOrder = new bool?(stringBuilder.ToString() == "Legacy0");
            }
            return CogUserTool.mLegacyScriptInitOrder.Value;
        }

        /// <summary>
        /// Finishes loading in a fixed order: restore the tools, wire events, restore UserData and
        /// terminals, then build the script. The script must come last because its Initialize reads
        /// and reconciles ScriptData and terminals.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            if (this.mDeserialized)
                return;
            this.mDeserialized = true;
            this.mTools.OnDeserialization(sender);
            // The legacy order only rewires Changed handlers and does not forward the callback to
            // sub-tools or ExtraTools. The standard order forwards it to each one before the
            // script is built.
            if (CogUserTool.UseLegacyScriptInitOrder())
            {
                foreach (ICogTool tool in this.mTools)
                    this.ConnectToolEvents(tool);
            }
            else
            {
                foreach (ICogTool tool in this.mTools)
                {
                    IDeserializationCallback deserializationCallback = tool as IDeserializationCallback;
                    if (deserializationCallback != null)
                        deserializationCallback.OnDeserialization(sender);
                    this.ConnectToolEvents(tool);
                }
                foreach (ICogTool tool in this.ExtraTools)
                {
                    IDeserializationCallback deserializationCallback = tool as IDeserializationCallback;
                    if (deserializationCallback != null)
                        deserializationCallback.OnDeserialization(sender);
                }
            }
            // Collection events are hooked only now, after the tools have been restored.
            this.ConnectToolCollectionEvents();
            this.UserData.OnDeserialization(sender);
            // The terminal helper runs for both flag values before BuildScript rebuilds terminals
            // from the script.
            CogToolTerminals.RemoveExtraAssemblyInfoFromTerminals((ICogTool)this, true);
            CogToolTerminals.RemoveExtraAssemblyInfoFromTerminals((ICogTool)this, false);
            this.GetScriptData().OnDeserialization(sender);
            // Build errors during loading show a message box.
            if (this.mScript != null)
                this.BuildScript(true);
            // Cleared last, so that loading, including the script build and terminal updates, does
            // not mark the tool as changed.
            this.HasChanged = false;
        }
    }
}
