/*
 * Defines a tool group that owns two terminal collections, Inputs and Outputs, and keeps data
 * bindings and terminal lists in step with them. When either collection raises Changed with any of
 * the low three state flag bits set, its handler collects bindings whose terminal names are gone,
 * removes them, and republishes terminal strings to the block and to the collection. Running wraps
 * the base group run in forced change notifications on output terminals and can throw afterwards
 * if output bindings are invalid. Script generation builds source from descriptor options and
 * gathers assembly references from fixed assemblies, terminal value types and contained tools.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ToolGroup;
using Cognex.VisionPro.Implementation.Internal;
using System.Windows.Forms; 


namespace Cognex.VisionPro.ToolBlock
{
    /// <summary>
    /// A tool group whose Inputs and Outputs collections act as extra tools beside Tools. Both
    /// constructors subscribe to the collections' Changed events, and Dispose unsubscribes.
    /// </summary>
    [Serializable]
    [Editor("Cognex.VisionPro.ToolBlock.CogToolBlockEditV2, Cognex.VisionPro.ToolGroup.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogToolNode(@"Cognex.VisionPro.ToolBlock.Implementation.Internal.CogToolBlockNode, Cognex.VisionPro.ToolGroup.Controls, Version=91.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
    [CogToolOwnsTerminals]
    public class CogToolBlock : CogToolGroup
    {
        /// <summary>
        /// Makes OnDeserialization run its work once per instance. As a NonSerialized field with an
        /// initializer, it starts false on every newly built or deserialized instance.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized = false;
        /// <summary>
        /// Set once Dispose has run, so a second Dispose call neither unhooks handlers again nor
        /// calls base.Dispose twice.
        /// </summary>
        private bool mDisposed = false;
        /// <summary>
        /// The default constructor creates both collections. The serialization constructor only
        /// subscribes to them, so by then they must already be set by base deserialization, or the
        /// subscription throws.
        /// </summary>
        private CogToolBlockTerminalCollection mInputs;
        private CogToolBlockTerminalCollection mOutputs;

        /// <summary>
        /// Default constructor for this class
        /// </summary>
        public CogToolBlock()
        {
            // Each collection is created, named and parented before any handler is attached, so
            // setup itself cannot trigger the rebinding handlers.
            mInputs = new CogToolBlockTerminalCollection();
            mOutputs = new CogToolBlockTerminalCollection();
            mInputs.Name = "ToolBlockInputs";
            mOutputs.Name = "ToolBlockOutputs";
            // Makes this block the parent of each collection. OnDeserialization repeats this
            // because a restored collection needs its parent set again.
            mInputs.SetNewParent(this);
            mOutputs.SetNewParent(this);

            // From here on, every qualifying change to a collection prunes bindings and refreshes
            // terminal strings.
            mInputs.Changed += mInputs_Changed;
            mOutputs.Changed += mOutputs_Changed;
        }

        /// <summary>
        /// Called by the CLR after Serializable Deserialization takes place
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected CogToolBlock(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // Reattaches handlers on the restored instance; parent links are set later, in
            // OnDeserialization.
            mInputs.Changed += mInputs_Changed;
            mOutputs.Changed += mOutputs_Changed;
        }

        /// <summary>
        /// Performs initialization tasks after all members of the user tool are deserialized.  This is called on all
        /// ICogSerializable objects after their member variables have been deserialized.  Tasks that should
        /// be done here are initializing anything not serialized, setting up parent relationships,
        /// and consistency checks on member data.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            // Later calls return at once, so the collections are not deserialized or reparented a
            // second time.
            if (mDeserialized) return;
            mDeserialized = true;

            // Each collection completes its own deserialization and gets this block as parent
            // before base.OnDeserialization runs, so base work sees fully restored collections.
            mInputs.OnDeserialization(sender);
            mInputs.SetNewParent(this);

            mOutputs.OnDeserialization(sender);
            mOutputs.SetNewParent(this);

            base.OnDeserialization(sender);
        }

        /// <summary>
        /// Standard dispose pattern: handlers are removed only when disposing is true, and the
        /// finally block ensures base.Dispose runs even if unhooking throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                try
                {
                    if (disposing)
                    {
                        mInputs.Changed -= mInputs_Changed;
                        mOutputs.Changed -= mOutputs_Changed;
                    }

                    mDisposed = true;
                }
                finally
                {
                    // This call must occur last.
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Builds the copy with the library serializer instead of a member-wise copy, using three
        /// option flags combined with bitwise OR.
        /// </summary>
        protected override object Clone()
        {
            return CogSerializer.DeepCopyObject(this, CogSerializationOptionsConstants.EnableBackwardCompatibilitySupport | CogSerializationOptionsConstants.MinimizeSerializationSize | CogSerializationOptionsConstants.DoNotTestForSharedReferences);
        }

        /// <summary>
        /// Reacts to changes in Inputs. It collects bindings that refer to input terminals that no
        /// longer exist, removes them, then republishes the input terminal strings.
        /// </summary>
        private void mInputs_Changed(object sender, CogChangedEventArgs e)
        {
            // Acts only when any of the lowest three flag bits is set; for example a value of 8
            // does nothing, and 1 or 5 does.
            if ((e.StateFlags & 7L) > 0)
            {
                // Bindings are gathered first and removed after both loops, so no binding
                // collection changes while it is being enumerated.
                List<CogDataBinding> bindingsToRemove = new List<CogDataBinding>();
                // First remove bindings we know we want to remove
                foreach (CogDataBinding binding in DataBindings)
                {
                    // Gets the terminal name behind a binding on this block, relative to the
                    // "Inputs." prefix; a null result means no input terminal could be found.
                    string tbTerminalName = CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromDataBinding("Inputs.", binding);

                    // No match, should not be here
                    if (tbTerminalName == null)
                    {
                        // A binding that yields no input terminal name is removed outright.
                        bindingsToRemove.Add(binding);
                    }
                    // 2nd match, term name matches key, remove them if not input, inputs are ok
                    else if (!mInputs.Contains(tbTerminalName))
                    {
                        // The binding names an input terminal, but Inputs no longer holds that
                        // key, as after a rename or delete, so the binding is removed.
                        bindingsToRemove.Add(binding);
                    }
                }

                // Now remove bindings we can't know generically
                // For example, CogToolBlock.Inputs.Set("UserScalar", ... ) is fine = no filtering
                // but CogToolBlock.Inputs.Set("UserScalar", CogToolBlock.Tools["Fixture"].InputImage) = filtering bc source is internal

                CogDataBinding[] containedBindings = CogUserTool.GetContainedDataBindings(this, mInputs);

                // Here the terminal name comes from the binding's source path with an empty
                // prefix. If Inputs lacks that name, the binding is dropped like the others.
                foreach (CogDataBinding binding in containedBindings)
                {
                    // A binding can be added by both loops; RemoveBindings then just tries to
                    // remove it again from the destination's list.
                    string tbTerminalName = CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("", binding.SourcePath);
                    if (!mInputs.Contains(tbTerminalName))
                    {
                        bindingsToRemove.Add(binding);
                    }
                }
                // Removal happens only on bindings whose destination is a tool; see
                // RemoveBindings.
                RemoveBindings(bindingsToRemove);

                // The block receives the terminal strings prefixed with "Inputs." and the
                // collection receives them unprefixed. The boolean arguments here are the reverse
                // of those in the outputs handler.
                CogToolTerminals.SetToolTerminals(this, true, mInputs.GetFormattedTerminalStrings("Inputs."));
                CogToolTerminals.SetToolTerminals(mInputs, false, mInputs.GetFormattedTerminalStrings());
            }
        }

        /// <summary>
        /// Mirrors the inputs handler for Outputs, but checks only bindings found on this block, by
        /// source path under the "Outputs." prefix.
        /// </summary>
        private void mOutputs_Changed(object sender, CogChangedEventArgs e)
        {
            // Same flag test as for inputs: any of the lowest three bits.
            if ((e.StateFlags & 7L) > 0)
            {
                List<CogDataBinding> bindingsToRemove = new List<CogDataBinding>();
                
                // Bindings are fetched into an array and removed later, so the loop never
                // enumerates a collection that is changing.
                CogDataBinding[] toolBlockBindings = CogDataBinding.FindDataBindings(this);
                foreach (CogDataBinding binding in toolBlockBindings)
                {
                    // No match or bad match
                    string tbTerminalName = CogToolBlockTerminalUtil.GetToolBlockTerminalIDFromTerminalPath("Outputs.", binding.SourcePath);
                    // Any binding whose source does not resolve to an existing output key is
                    // removed. This covers both a missing name and one that was renamed or
                    // deleted.
                    if (!mOutputs.Contains(tbTerminalName))
                    {
                        bindingsToRemove.Add(binding);
                    }
                }

                // Removes the bindings collected above from their destination tools.
                RemoveBindings(bindingsToRemove);

                // Republishes output terminal strings, prefixed for the block and unprefixed for
                // the collection, with boolean flags opposite to the inputs case.
                CogToolTerminals.SetToolTerminals(this, false, mOutputs.GetFormattedTerminalStrings("Outputs.")); // pass only outputs
                CogToolTerminals.SetToolTerminals(mOutputs, true, mOutputs.GetFormattedTerminalStrings()); // pass only outputs
            }
        }

        /// <summary>
        /// Contains all the tools used by this <c>CogToolGroup</c>.
        /// </summary>
        [Browsable(true)]
        [CogFilterThreshold(CogFilterThresholdConstants.AllExceptSet), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CogToolCollection Tools
        {
            // Hides the base property only to add its own attributes; it returns the same
            // collection as base.Tools.
            get { return base.Tools; }
        }

        protected override ICogTool[] ExtraTools
        {
            // Builds a new array on each access, with Inputs at index 0 and Outputs at index 1.
            get { return new ICogTool[] { mInputs, mOutputs }; }
        }

        /// <summary>
        /// Combines the extra tools and the regular tools into one new array, extras first.
        /// </summary>
        protected override ICogTool[] AllTools
        {
            get
            {
                ICogTool[] extra = ExtraTools;
                // With three tools, the array has length 5: index 0 is Inputs, index 1 is Outputs,
                // and indices 2 to 4 hold the tools in collection order.
                ICogTool[] all = new ICogTool[Tools.Count + extra.Length];
                extra.CopyTo(all, 0);
                Tools.CopyTo(all, extra.Length);
                return all;
            }
        }

        /// <summary>
        /// Inputs are constants, or terminals external to this tool block, that go into the tool block
        /// </summary>
        [Browsable(true)]
        [CogFilterThreshold(CogFilterThresholdConstants.AllExceptSet)]
        public CogToolBlockTerminalCollection Inputs
        {
            get { return mInputs; }
        }

        /// <summary>
        /// Results of execution that go to other tools
        /// </summary>
        [Browsable(true)]
        [CogFilterThreshold(CogFilterThresholdConstants.AllExceptSet)]
        public CogToolBlockTerminalCollection Outputs
        {
            get { return mOutputs; }
        }

        /// <summary>
        /// Called by CogToolBlock.Run().  Derived tools should override this method
        /// to implement their run-time behavior.  This method should return a
        /// CogToolResultConstants.Accept or a CogToolResultConstants.Reject indicating whether
        /// the results from running the tool should be accepted or not.
        /// </summary>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            // The try/finally pairs every BeginForceChangedEvent with an EndForceChangedEvent,
            // even if the base run or the binding check throws.
            try
            {
                CogToolResultConstants runResult = CogToolResultConstants.Accept;
                // Null checks guard the loops, although both constructors paths expect the
                // collections to be set.
                if (mOutputs != null)
                {
                    foreach (CogToolBlockTerminal terminal in mOutputs)
                    {
                        // Only terminals with ForceChangedEvent set take part. The same test is
                        // used in the finally block to choose which terminals to end.
                        if (terminal.ForceChangedEvent)
                        {
                            terminal.BeginForceChangedEvent(4L);
                        }
                    }
                }
                // The group run itself happens between the begin and end calls, so output changes
                // made during the run fall inside that window.
                runResult = base.InternalRun(ref message);
                // if Outputs have bindings that are invalid
                if ((mOutputs != null) && mOutputs.FailOnInvalidDataBinding)
                {
                    // A non-null exception stands for invalid output bindings; it is thrown as is,
                    // not wrapped.
                    Exception ex = CogToolHelpers.GetExceptionForInvalidDataBindings(mOutputs.DataBindings);
                    if (ex != null)
                        throw ex;
                }

                return runResult;
            }
            finally
            {
                if (mOutputs != null)
                {
                    foreach (CogToolBlockTerminal terminal in mOutputs)
                    {
                        if (terminal.ForceChangedEvent)
                        {
                            terminal.EndForceChangedEvent(4L);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores tool block state in the record to be used to train other machines of this type
        /// to behave similarly
        /// </summary>
        /// <param name="newRecord">The record being constructed.  Some
        /// implementations will store state info in this record to use to
        /// train other machines.</param>
        /// <param name="currentRecordEnable">Enum CogToolRecordConstants.  Optional values of the tool to store.  By default, everything considered "vital" is stored.</param>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            // Adds nothing of its own; the base records the group state, including the contained
            // tools.
            base.InternalCreateCurrentRecord(newRecord, currentRecordEnable);
        }


        /// <summary>
        /// Stores tool block last run results for display or debugging
        /// </summary>
        /// <param name="newRecord">The record being constructed.</param>
        /// <param name="lastRunRecordEnable">Optional last run results of the tool to store.  By default, the basic items that the tool would want to display are considered "vital"</param>
        /// <param name="lastRunRecordDiagEnable">Optional diagnostic results of the last run to store.</param>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            // Delegates completely to the base group; no block-specific last-run data is added
            // here.
            base.InternalCreateLastRunRecord(newRecord, lastRunRecordEnable, lastRunRecordDiagEnable);
        }

        [Obsolete("This API is obsolete, CogToolBlock does not support Script Only Terminals. Use CogToolBlock.Inputs and CogToolBlock.Outputs collections instead.", true)]
#pragma warning disable 809 // Obsolete member overrides non-obsolete member. https://docs.microsoft.com/en-us/dotnet/csharp/programming-guide/interfaces/how-to-hide-interface-methods#warning-cs0809
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool DefineScriptTerminal(string desiredType, Object thing, string key, bool isInput)
        {
            // The isInput flag picks the collection. A key already present returns false, so
            // nothing is replaced.
            if (isInput)
            {
                if (Inputs.Contains(key))
                {
                    return false; // terminal already exists
                }
                // The type comes from the desiredType string through CogTypeResolveUtils, not from
                // the type of thing.
                CogToolBlockTerminal terminal = new CogToolBlockTerminal(key, thing, CogTypeResolveUtils.ResolveType(desiredType));
                Inputs.Add(terminal);
            }
            else
            {
                if (Outputs.Contains(key))
                {
                    return false; // terminal already exists
                }
                CogToolBlockTerminal terminal = new CogToolBlockTerminal(key, thing, CogTypeResolveUtils.ResolveType(desiredType));
                Outputs.Add(terminal);
            }
            return true;
        }

        [Obsolete("This API is obsolete, CogToolBlock does not support Script Only Terminals. Use CogToolBlock.Inputs and CogToolBlock.Outputs collections instead.", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool DefineScriptTerminal(Object obj, string key, bool isInput)
        {
            // Uses the object's full type name with strong-name details removed, then resolves it
            // again in the overload above.
            return DefineScriptTerminal(CogTypeResolveUtils.RemoveStrongNameDetails(obj.GetType().FullName), obj, key, isInput);
        }


        [Obsolete("This API is obsolete, CogToolBlock does not support Script Only Terminals. Use CogToolBlock.Inputs and CogToolBlock.Outputs collections instead.", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override object GetScriptTerminalData(string key)
        {
            // Inputs is checked first, so a key present in both collections returns the input
            // value. A null result cannot tell a missing key from a terminal whose value is null.
            if (mInputs.Contains(key))
            {
                return mInputs[key].Value;
            }
            if (mOutputs.Contains(key))
            {
                return mOutputs[key].Value;
            }
            return null;
        }

        [Obsolete("This API is obsolete, CogToolBlock does not support Script Only Terminals. Use CogToolBlock.Inputs and CogToolBlock.Outputs collections instead.", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool GetScriptTerminalData(string key, ref object item)
        {
            // Unlike the overload above, this one tells a missing key (false, item unchanged)
            // apart from a null value (true, item set to null).
            if (mInputs.Contains(key))
            {
                item = mInputs[key].Value;
                return true;
            }
            if (mOutputs.Contains(key))
            {
                item = mOutputs[key].Value;
                return true;
            }

            return false;
        }

        [Obsolete("This API is obsolete, CogToolBlock does not support Script Only Terminals. Use CogToolBlock.Inputs and CogToolBlock.Outputs collections instead.", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool SetScriptTerminalData(string key, Object data)
        {
            // Both collections are checked separately, so a key in both receives data twice. The
            // result is true if either collection held the key.
            bool retVal = false;
            if (mInputs.Contains(key))
            {
                mInputs[key].Value = data;
                retVal = true;
            }
            if (mOutputs.Contains(key))
            {
                mOutputs[key].Value = data;
                retVal = true;
            }
            return retVal;
        }
#pragma warning restore 809

        /// <summary>
        /// The single-argument overload always produces the Advanced script type.
        /// </summary>
        public override void CreateNewScript(CogScriptLanguageConstants lang)
        {
            CreateNewScript(lang, CogToolBlockScriptTypeConstants.Advanced);
        }

        public void CreateNewScript(CogScriptLanguageConstants lang, CogToolBlockScriptTypeConstants type)
        {
            string scriptClassString;

            // A type that is neither Advanced nor Simple falls through both branches and leaves
            // Script unchanged.
            if (type == CogToolBlockScriptTypeConstants.Advanced)
            {
                CogToolBlockScriptDescrition desc = new CogToolBlockScriptDescrition();
                desc.mainClassName = "CogToolBlockAdvancedScript";
                desc.mainClassBaseName = "CogToolBlockAdvancedScriptBase";
                desc.language = lang;
                // Advanced scripts override the run and both record hooks, expose the block
                // reference and run the group loop, but include no adapter classes.
                desc.options = CogScriptGenOptionConstants.IncludeMainScriptClass |
                                CogScriptGenOptionConstants.OverrideGroupRun |
                                CogScriptGenOptionConstants.OverrideModifyCurrentRunRecord |
                                CogScriptGenOptionConstants.OverrideModifyLastRunRecord |
                                CogScriptGenOptionConstants.OverrideInitialize |
                                CogScriptGenOptionConstants.ExposeToolBlockReference |
                                CogScriptGenOptionConstants.PreceedWithNamespaceImports |
                                CogScriptGenOptionConstants.PreecedWithHeaderComment |
                                CogScriptGenOptionConstants.GroupRunIncludesLoop;
                scriptClassString = CogScriptGen.CreateScript(this, desc);

                // The script is built from the generated source and a new reference list from
                // GetReferences.
                Script = new CogScriptSupport(scriptClassString, GetReferences(), lang, false);
            }
            else if (type == CogToolBlockScriptTypeConstants.Simple)
            {
                // The Simple type builds two classes: a simple class derived from the advanced
                // class, plus the advanced class with adapters that derives from
                // CogToolBlockAdvancedScriptBase.
                CogToolBlockScriptDescrition simpleScriptDesc = new CogToolBlockScriptDescrition();
                CogToolBlockScriptDescrition advancedScriptDesc = new CogToolBlockScriptDescrition();

                simpleScriptDesc.mainClassName = "CogToolBlockSimpleScript";
                simpleScriptDesc.mainClassBaseName = "CogToolBlockAdvancedScript";
                simpleScriptDesc.language = lang;
                simpleScriptDesc.options = CogScriptGenOptionConstants.IncludeMainScriptClass |
                                            CogScriptGenOptionConstants.OverrideGroupRun |
                                            CogScriptGenOptionConstants.OverrideInitialize |
                                            CogScriptGenOptionConstants.PreceedWithNamespaceImports |
                                            CogScriptGenOptionConstants.PreecedWithHeaderComment |
                                            CogScriptGenOptionConstants.GroupRunIncludesLoop;

                // These options match those used in ScriptRefeshRequested, so a refresh rebuilds
                // the same advanced section.
                advancedScriptDesc.mainClassName = "CogToolBlockAdvancedScript";
                advancedScriptDesc.mainClassBaseName = "CogToolBlockAdvancedScriptBase";
                advancedScriptDesc.language = lang;
                advancedScriptDesc.options = CogScriptGenOptionConstants.IncludeMainScriptClass |
                                            CogScriptGenOptionConstants.OverrideGroupRun |
                                            CogScriptGenOptionConstants.OverrideInitialize |
                                            CogScriptGenOptionConstants.IncludeInputsAdapterClass |
                                            CogScriptGenOptionConstants.IncludeOutputsAdapterClass |
                                            CogScriptGenOptionConstants.IncludeToolsAdapterClass |
                                            CogScriptGenOptionConstants.ExposeToolBlockReference |
                                            CogScriptGenOptionConstants.PlaceInAutoGeneratedRegion |
                                            CogScriptGenOptionConstants.AdapterClassIsEnumerable |
                                            CogScriptGenOptionConstants.IncludeRunToolFunction;
                string simpleScriptString = CogScriptGen.CreateScript(this, simpleScriptDesc);
                string advancedScriptString = CogScriptGen.CreateScript(this, advancedScriptDesc);

                // Both generated sources are joined with a newline, simple class first, and passed
                // with the final argument true, whereas the advanced path passes false.
                Script = new CogScriptSupport(simpleScriptString + System.Environment.NewLine + advancedScriptString, GetReferences(), lang, true);
            }
        }

        /// <summary>
        /// Rebuilds the generated part of an existing script, for example after terminals or tools
        /// change, while keeping the user-written part.
        /// </summary>
        protected internal override void ScriptRefeshRequested(object sender, EventArgs e)
        {
            // no current script, just return
            if (Script == null || Script.References == null || Script.Source == null)
                return;

            // The descriptor repeats the options of the advanced class in the Simple script, using
            // the current script language.
            CogToolBlockScriptDescrition advancedScriptDesc = new CogToolBlockScriptDescrition();

            advancedScriptDesc.mainClassName = "CogToolBlockAdvancedScript";
            advancedScriptDesc.mainClassBaseName = "CogToolBlockAdvancedScriptBase";
            advancedScriptDesc.language = Script.Language;
            advancedScriptDesc.options = CogScriptGenOptionConstants.IncludeMainScriptClass |
                                        CogScriptGenOptionConstants.OverrideGroupRun |
                                        CogScriptGenOptionConstants.OverrideInitialize |
                                        CogScriptGenOptionConstants.IncludeInputsAdapterClass |
                                        CogScriptGenOptionConstants.IncludeOutputsAdapterClass |
                                        CogScriptGenOptionConstants.IncludeToolsAdapterClass |
                                        CogScriptGenOptionConstants.ExposeToolBlockReference |
                                        CogScriptGenOptionConstants.PlaceInAutoGeneratedRegion |
                                        CogScriptGenOptionConstants.AdapterClassIsEnumerable |
                                        CogScriptGenOptionConstants.IncludeRunToolFunction;
            // regenerate the AUTO GENERATED part of the script
            string advancedScriptString = CogScriptGen.CreateScript(this, advancedScriptDesc);

            // the auto-generated region is always placed immediately after the region
            // insert marker, which is inside the scriptuser region
            Script.Source = Script.UserSource + System.Environment.NewLine + advancedScriptString;

            // Adds references to the script's existing list instead of replacing it, so entries
            // already present stay and new terminal or tool assemblies are added.
            MergeReferences(Script.References);
        }

        /// <summary>
        /// Starts from an empty list and fills it with the same merge used when refreshing.
        /// </summary>
        private System.Collections.ArrayList GetReferences()
        {
            ArrayList references = new ArrayList();

            MergeReferences(references);

            return references;
        }

        /// <summary>
        /// Adds fixed framework and library assemblies, then the assemblies of every input and
        /// output value type and every contained tool. The dedup in MergeReference keeps one entry
        /// per name.
        /// </summary>
        private void MergeReferences(ArrayList references)
        {
            MergeReference(references, new CogReferencedAssembly("mscorlib.dll", null, CogReferencedAssemblyPathConstants.FrameworkDir));
            MergeReference(references, new CogReferencedAssembly("System.dll", null, CogReferencedAssemblyPathConstants.FrameworkDir));
            MergeReference(references, new CogReferencedAssembly("System.Drawing.dll", null, CogReferencedAssemblyPathConstants.FrameworkDir));
            MergeReference(references, new CogReferencedAssembly("System.Windows.Forms.dll", null, CogReferencedAssemblyPathConstants.FrameworkDir));

            MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
            MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro3D.Core.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
            MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.Core.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
            MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.Interop.Core.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
			MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.CorePlus.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
			MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro3D.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
			MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.ToolGroup.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));

            // Collects the interop class names reported by CogScriptGen for the terminal and tool
            // types; this set drives the conditional references below.
            HashSet<string> usedInteropClasses = new HashSet<string>();

            // Each terminal's ValueType assembly is added, so a script can use the types that flow
            // through the terminals.
            foreach (CogToolBlockTerminal t in Inputs)
            {
                MergeReference(references, new CogReferencedAssembly(t.ValueType.Assembly));
                CogScriptGen.UsesVisionInterop(t.ValueType.FullName, ref usedInteropClasses);
            }

            foreach (CogToolBlockTerminal t in Outputs)
            {
                MergeReference(references, new CogReferencedAssembly(t.ValueType.Assembly));
                CogScriptGen.UsesVisionInterop(t.ValueType.FullName, ref usedInteropClasses);
            }

            // Tools only; the Inputs and Outputs collections are not passed through this loop.
            foreach (ICogTool tool in Tools)
            {
                Type toolType = tool.GetType();
                MergeReference(references, new CogReferencedAssembly(toolType.Assembly));
                CogScriptGen.UsesVisionInterop(toolType.FullName, ref usedInteropClasses);
            }

            // Each flag checks for one specific name in the set, while usesInterop is true if any
            // name was recorded, even one not listed here.
            bool positReferenced = usedInteropClasses.Contains("Classify");
            bool ocrReferenced = usedInteropClasses.Contains("OCR");
            bool segmentReferenced = usedInteropClasses.Contains("Segment");
            bool smartLineReferenced = usedInteropClasses.Contains("SmartLine");
            bool usesInterop = usedInteropClasses.Count > 0;
            // When no interop class is used, none of the extra assemblies below are referenced.
            if (usesInterop)
            {
                MergeReference(references, new CogReferencedAssembly("Cognex.VisionPro.VisionInterop.dll", null, CogReferencedAssemblyPathConstants.VisionProDir));
                MergeReference(references, new CogReferencedAssembly("netstandard.dll", null, CogReferencedAssemblyPathConstants.FrameworkDir));

                // Built as a raw path string from the placeholder root and "bin", and passed with
                // RawPath rather than a known directory constant.
                string vidiDir = Path.Combine("%VPRO_ROOT%", "bin");

                MergeReference(references, new CogReferencedAssembly("MivaNix.Core.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
                MergeReference(references, new CogReferencedAssembly("Cognex.Rbbt.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
                
                // Each optional assembly is added only when its matching name was found in the
                // set.
                if (positReferenced)
                    MergeReference(references, new CogReferencedAssembly("MivaNix.EvmeVio.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
                if (ocrReferenced)
                    MergeReference(references, new CogReferencedAssembly("MivaNix.DraraRex.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
                if (segmentReferenced)
                    MergeReference(references, new CogReferencedAssembly("MivaNix.GalsaVo.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
                if (smartLineReferenced)
                    MergeReference(references, new CogReferencedAssembly("MivaNix.SmartLine.Net.dll", vidiDir, CogReferencedAssemblyPathConstants.RawPath));
            }
        }

        /// <summary>
        /// Appends the reference only when no entry with the same name exists, so the first entry
        /// for a name wins.
        /// </summary>
        private void MergeReference(ArrayList list, CogReferencedAssembly reference)
        {
            if (!ContainsReference(list, reference))
            {
                list.Add(reference);
            }
        }

        private bool ContainsReference(ArrayList list, CogReferencedAssembly reference)
        {
            foreach (CogReferencedAssembly r in list)
            {
                // Compares names only, ignoring case with invariant culture, so "system.dll"
                // matches "System.dll". Paths and path kinds are not compared.
                if (r.Name.Equals(reference.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        // This method removes bindings that we know to be bad --> anything pointing to a var that is not defined
        private void RemoveBindings(List<CogDataBinding> bindingsToRemove)
        {
            // A binding whose Destination is not an ICogTool is skipped and stays in place.
            foreach (CogDataBinding bindingToRemove in bindingsToRemove)
            {
                ICogTool tool = bindingToRemove.Destination as ICogTool;
                // Removes the binding from the destination tool's own DataBindings, which is where
                // the binding is registered.
                if  (tool != null)
                    tool.DataBindings.Remove(bindingToRemove);
            }
        }

    }
}
