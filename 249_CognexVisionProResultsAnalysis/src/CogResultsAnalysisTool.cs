/*
 * Wraps a CogResultsAnalysisRunParams collection as a tool: a run evaluates the collection, keeps
 * the CogResultsAnalysisResult and returns its decision. The tool also keeps its input and output
 * terminal lists in step with the collection's row names. It does this by listening to four
 * collection events, subscribed through sinkRunParams in the constructor, after deserialization
 * and whenever RunParams is reassigned. Inserting an input row adds an input terminal, while
 * removing or renaming a row removes or renames the matching terminal. For input terminals, data
 * bindings aimed at the old path are moved or dropped as well. Clone copies the tool by a binary
 * serialization round trip and then re-adds data bindings to the copy.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ResultsAnalysis {
    /// <summary>
    /// The CogResultsAnalysisTool object is the end user object for evaluating 
    /// a series of expressions and outputting a result.  
    /// </summary>
    [
    Serializable(),
    CogToolOwnsTerminals(),
    Editor("Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisEdit, Cognex.VisionPro.ResultsAnalysis.Controls, Version=87.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
    ]
    public class CogResultsAnalysisTool : CogToolBase, IDeserializationCallback {
        #region Ctor

        /// <summary>
        /// The tool's change flags continue the bit sequence from CogToolBase.SfNextSf, each one
        /// bit above the previous. SfNextSf is left for derived classes.
        /// </summary>
        private const long Sf0 = CogToolBase.SfNextSf;

        /// <exclude/>
        public const long SfRunParams = Sf0;
        /// <exclude/>
        public const long SfResult = SfRunParams << 1; // 64
        /// <exclude/>
        protected const long SfNextSf = SfResult << 1; // 128

        /// <exclude/>
        public CogResultsAnalysisTool() {
            // A new tool starts with a collection that holds only the result row and subscribes to
            // it at once, so later edits update the terminals.
            _runParams = new CogResultsAnalysisRunParams();
            sinkRunParams(_runParams, true);
        }
        #endregion
        #region Serialization

        /// <exclude/>
        protected CogResultsAnalysisTool(
            SerializationInfo info,
            StreamingContext context) :
            base(info, context) {
        }
        #endregion
        #region IDeserializationCallback Members

        /// <exclude/>
        [
        NonSerialized // not persisted itself, but internal state
        ]
        protected bool mDeserialized;

        /// <exclude/>
        public override void OnDeserialization(object sender) {
            // Subscription happens here rather than in the deserialization constructor, and the
            // flag stops repeated callbacks from adding the handlers twice. mDeserialized is
            // NonSerialized, so each loaded instance starts with it false.
            if (mDeserialized)
                return;
            mDeserialized = true;

            sinkRunParams(_runParams, true);
        }
        #endregion
        #region CogToolBase members

        /// <summary>
        /// These are terminal paths, with {0} replaced by a row key. Inputs point at the Value of
        /// the named input row, and vector inputs also cast that Value to ICollection. Outputs
        /// point at the evaluated value of the named row in the current Result.
        /// </summary>
        private const string inputTermFmt =
            "RunParams.Item[\"{0}\"].(" +
            "Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisInputExpression).Value";
        private const string inputVectorTermFmt =
            "RunParams.Item[\"{0}\"].(" +
            "Cognex.VisionPro.ResultsAnalysis.CogResultsAnalysisVectorInputExpression).Value.(" +
            "System.Collections.ICollection)";
        private const string outputTermFmt = "Result.EvaluatedExpressions.Item[\"{0}\"].Value";

        private CogResultsAnalysisRunParams _runParams;
        private CogResultsAnalysisResult _result;

        /// <summary>
        /// Specifies all of the parameters that guide the calculations performed by the tool.
        /// </summary>
        [
        CogFilterThreshold(CogFilterThresholdConstants.Execution)
        ]
        public CogResultsAnalysisRunParams RunParams {
            get {
                return _runParams;
            }
            set {
                setRunParams(value);
            }
        }

        /// <summary>
        /// The result of running the tool.
        /// </summary>
        [
        CogFilterThreshold(CogFilterThresholdConstants.ContentAnalysis)
        ]
        public CogResultsAnalysisResult Result {
            get {
                return _result;
            }
        }

        /// <exclude /> 
        protected override void InternalCreateCurrentRecord(ICogRecord rec, int f) {
        }

        /// <exclude /> 
        protected override void InternalCreateLastRunRecord(ICogRecord rec, int f, int g) {
        }

        /// <exclude /> 
        protected override CogToolResultConstants InternalRun(ref string message) {
            // Result is replaced on each run, and OnChanged(SfResult) tells listeners.
            _result = _runParams.Execute();

            OnChanged(SfResult);

            // message is written only for Reject and Warning. Other decisions leave the caller's
            // text as it came in.
            if (_result.Decision == CogToolResultConstants.Reject) {
                message = CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Resources.CogResourceKeys), "RkRejectLevelResult");
            }
            else if (_result.Decision == CogToolResultConstants.Warning) {
                message = CogLocalizer.GetString(typeof(Cognex.VisionPro.ResultsAnalysis.Resources.CogResourceKeys), "RkWarnLevelResult");
            }

            return _result.Decision;
        }

        /// <exclude /> 
        protected override object Clone() {
            CogResultsAnalysisTool tool = null;
            // Cloning goes through a full binary serialization round trip that keeps instance
            // data, so the copy gets its own RunParams object graph.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
                CogSerializer.SaveObjectToStream(this, ms,
                    typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter),
                    CogSerializationOptionsConstants.PreserveInstanceData);
                ms.Flush();

                // The stream must be rewound after writing, or loading would start at its end.
                ms.Position = 0;
                // The as cast yields null when the loaded object is not a CogResultsAnalysisTool,
                // and null is then returned.
                tool = CogSerializer.LoadObjectFromStream(ms,
                    typeof(System.Runtime.Serialization.Formatters.Binary.BinaryFormatter),
                    CogSerializationOptionsConstants.PreserveInstanceData) as CogResultsAnalysisTool;
            }

            if (tool != null) {
                // these are the terminals created by the Result Analysis Tool itself
                CogDataBindingsCollection dbc = new CogDataBindingsCollection(tool, DataBindings);
                if (dbc != null) {
                    // Each binding in dbc is re-added to the copy with the same destination path,
                    // source object and source path.
                    foreach (CogDataBinding dt in dbc) {
                        tool.DataBindings.Add(dt.DestinationPath, dt.Source,
                            dt.SourcePath);
                    }
                }
            }

            return tool;
        }

        /// <summary>
        /// Called whenever a new RunParams object is assigned, so that we
        /// can register for events, or remove ourselves from the event
        /// lists.
        /// </summary>
        /// <param name="rp"></param>
        /// <param name="attach"></param>
        protected void sinkRunParams(CogResultsAnalysisRunParams rp, bool attach) {
            // Only four events are used. InsertedItem comes after an insert, so the new key can be
            // read at its index. RemovingItem and Clearing come before rows vanish, so their key
            // and type can still be read. KeyChanged comes after a rename, so the row is found
            // under its new name. A null collection is skipped.
            if (rp != null) {
                if (attach) {
                    rp.InsertedItem += new CogCollectionInsertEventHandler(this._runParams_InsertedItem);
                    rp.RemovingItem += new CogCollectionRemoveEventHandler(this._runParams_RemovingItem);
                    rp.KeyChanged += new CogCollectionKeyChangeEventHandler(this._runParams_KeyChanged);
                    rp.Clearing += new EventHandler(this._runParams_Clearing);
                }
                else {
                    rp.InsertedItem -= new CogCollectionInsertEventHandler(this._runParams_InsertedItem);
                    rp.RemovingItem -= new CogCollectionRemoveEventHandler(this._runParams_RemovingItem);
                    rp.KeyChanged -= new CogCollectionKeyChangeEventHandler(this._runParams_KeyChanged);
                    rp.Clearing -= new EventHandler(this._runParams_Clearing);
                }
            }
        }

        /// <summary>
        /// RunParams are handled as a whole, but they track changes within them.  This is
        /// the hook that keeps the tool properly connected.
        /// </summary>
        /// <param name="newParams"></param>
        protected void setRunParams(CogResultsAnalysisRunParams newParams) {
            // Assigning the same object does nothing. Otherwise the old collection loses the
            // handlers before the new one gets them, so events from a replaced collection no
            // longer reach this tool.
            if (newParams != _runParams) {
                sinkRunParams(_runParams, false);
                _runParams = newParams;
                sinkRunParams(_runParams, true);

                OnChanged(SfRunParams);
            }
        }

        /// <summary>
        /// Insert an input from a user into a terminal position.
        /// </summary>
        /// <param name="sender">RunParams collection object.</param>
        /// <param name="e">Event Argument.  e.Index is where to insert.</param>
        private void _runParams_InsertedItem(object sender, CogCollectionInsertEventArgs e) {
            // is it an input object?
            if (!(e.Value is CogResultsAnalysisInputExpression)) {
                // Only input rows get a terminal here, and computed rows add none.
                return;
            }

            // The event fires after insertion, so e.Index already holds the new key.
            string key = _runParams.GetKey(e.Index);
            int len = 1;

            // The new list is one longer than the existing input terminals, or a single entry when
            // there are none.
            string[] inTerms = CogToolTerminals.GetToolInputTerminals(this);
            if (inTerms != null)
                len += inTerms.Length;

            string[] newTerms = new string[len];
            string tpath =
                String.Format(e.Value is CogResultsAnalysisVectorInputExpression ? inputVectorTermFmt : inputTermFmt, key);
            string newEntry = CogToolTerminals.FormatTerminal(key, tpath);

            // Example: with existing terminals [A, B] and e.Index 1, A is copied, the new entry
            // goes at 1 and B shifts to 2, giving [A, New, B]. If e.Index exceeds the terminal
            // count, say 5 with [A, B], offset stops at 2 and the new entry goes last.
            int i = 0, offset = 0;
            for (i = 0; i < e.Index; ++i) {
                // Only existing terminals before the index are copied.
                if (inTerms != null && i < inTerms.Length) {
                    newTerms[i] = inTerms[i];
                    ++offset;
                }
            }

            i = offset;
            newTerms[i++] = newEntry;

            // The remaining terminals shift one place right by reading inTerms[i - 1]. With no
            // existing terminals len is 1 and this loop does not run.
            for (; i < len; ++i) {
                newTerms[i] = inTerms[i - 1];
            }

            CogToolTerminals.SetToolInputTerminals(this, newTerms);
        }

        private void removeTerminal(string ekey) {
            if (_runParams == null) return;

            // must avoid calling base.method within this method, because fields etc may be in an incosistent state during this method's update.

            ICogTool iabs = (ICogTool)this;

            // The row must still be in RunParams, because its type decides whether the input or
            // the output terminal list is filtered. RemovingItem and Clearing both call this
            // before the row is gone.
            if (_runParams[ekey] is CogResultsAnalysisInputExpression) {
                string[] inputTerms = CogToolTerminals.GetToolInputTerminals(this);
                if (inputTerms == null) return;

                // The filtered list is one shorter. Example: [A, B] minus A copies only B and
                // gives [B]. [A, B] minus C copies A, then B falls into the else branch because
                // the array is full, so bRemoved ends false and nothing is written back.
                int newlen = inputTerms.Length == 0 ? 0 : (inputTerms.Length - 1);
                string[] newTerms = new string[newlen];

                int insertIdx = 0;
                bool bRemoved = false;
                string path = "";
                foreach (string ii in inputTerms) {
                    string a = CogToolTerminals.GetTerminalName(ii);

                    if (a != ekey && insertIdx < newlen) {
                        newTerms[insertIdx++] = ii;
                    }
                    else {
                        bRemoved = a == ekey;
                        if (bRemoved) {
                            path = CogToolTerminals.GetTerminalPath(ii);
                        }
                    }
                }
                // Data bindings whose destination is the removed terminal's path are dropped along
                // with the terminal.
                if (bRemoved) {
                    if (iabs.DataBindings != null) {
                        for (int i = 0; i < iabs.DataBindings.Count; i++) {
                            CogDataBinding db = iabs.DataBindings[i];
                            if (db.DestinationPath == path) { // found an ancillary output, remove it.
                                iabs.DataBindings.Remove(db);
                            }
                        }
                    }

                    CogToolTerminals.SetToolInputTerminals(this, newTerms);
                }
            }
            else {
                // Output terminals are filtered the same way, with no bindings to clean up.
                string[] outputTerms = CogToolTerminals.GetToolOutputTerminals(this);
                if (outputTerms == null) return;

                int newlen = outputTerms.Length == 0 ? 0 : (outputTerms.Length - 1);
                string[] newTerms = new string[newlen];

                int insertIdx = 0;
                bool bRemoved = false;
                foreach (string oo in outputTerms) {
                    string a = CogToolTerminals.GetTerminalName(oo);

                    if (a != ekey && insertIdx < newlen) {
                        newTerms[insertIdx++] = oo;
                    }
                    else {
                        bRemoved = a == ekey;
                    }
                }

                if (bRemoved) {
                    CogToolTerminals.SetToolOutputTerminals(this, newTerms);
                }
            }
        }

        private void renameTerminal(string oldkey, string newkey) {
            // This runs after the key change, so the row is found under newkey, and its type
            // decides whether input or output terminals are rewritten. Only the first terminal
            // named oldkey is changed.
            if (_runParams == null) return;
            ICogTool iabs = (ICogTool)this;
            if (iabs == null) return;

            // Now prepare for the data bindings.

            if (_runParams[newkey] is CogResultsAnalysisInputExpression) {

                string[] inTerms = CogToolTerminals.GetToolInputTerminals(this);
                if (inTerms == null) return;

                bool bFound = false;
                string oldPath = "";

                for (int i = 0; i < inTerms.Length; ++i) {
                    if (CogToolTerminals.GetTerminalName(inTerms[i]) != oldkey)
                        continue;

                    // The old path is kept to find bindings that targeted it. The terminal gets
                    // both the new name and a path built from the new key.
                    oldPath = CogToolTerminals.GetTerminalPath(inTerms[i]);
                    string tpath =
                        String.Format(
                            (_runParams[newkey] is CogResultsAnalysisVectorInputExpression) ?
                                inputVectorTermFmt : inputTermFmt,
                            newkey);
                    inTerms[i] = CogToolTerminals.FormatTerminal(newkey, tpath);
                    bFound = true;
                    break;
                }

                if (bFound) {
                    if (iabs.DataBindings != null) {
                        // Each binding aimed at the old path is removed and re-added at the new
                        // path with the same source object and source path.
                        for (int i = 0; i < iabs.DataBindings.Count; i++) {
                            CogDataBinding db = iabs.DataBindings[i];
                            if (db.DestinationPath == oldPath) { // found a binding to the old path, move it to the new one.
                                object s = db.Source;
                                string sp = db.SourcePath;
                                iabs.DataBindings.Remove(db);
                                iabs.DataBindings.Add(
                                    String.Format(
                                        (_runParams[newkey] is CogResultsAnalysisVectorInputExpression) ?
                                        inputVectorTermFmt : inputTermFmt,
                                    newkey), s, sp);
                            }
                        }
                    }
                    // The list is written back only when a terminal was renamed.
                    CogToolTerminals.SetToolInputTerminals(this, inTerms);
                }
            }
            else {
                string[] outTerms = CogToolTerminals.GetToolOutputTerminals(this);
                if (outTerms == null) return;

                bool bFound = false;

                for (int i = 0; i < outTerms.Length; ++i) {
                    if (CogToolTerminals.GetTerminalName(outTerms[i]) != oldkey)
                        continue;

                    // An output terminal needs only a new name and a Result path built from the
                    // new key.
                    string tpath =
                        String.Format(outputTermFmt, newkey);
                    outTerms[i] = CogToolTerminals.FormatTerminal(newkey, tpath);
                    bFound = true;
                    break;
                }

                if (bFound) {
                    CogToolTerminals.SetToolOutputTerminals(this, outTerms);
                }
            }
        }

        private void _runParams_RemovingItem(object sender, CogCollectionRemoveEventArgs e) {
            // The event fires before removal, so the index still maps to the departing key.
            string key = _runParams.GetKey(e.Index);
            removeTerminal(key);
        }

        private void _runParams_KeyChanged(object sender, CogCollectionKeyChangeEventArgs e) {
            // The event's keys are cast to string, matching the strings SetKey passes.
            renameTerminal((string)e.OldKey, (string)e.NewKey);
        }

        private void _runParams_Clearing(object sender, System.EventArgs e) {
            // Clearing fires before keys_ is emptied, so every row, the result row included, can
            // still be looked up. removeTerminal does not change keys_ during this loop.
            foreach (string key in _runParams.Keys) {
                removeTerminal(key);
            }
        }
        #endregion
    }
}
