/*
 * Wraps a deep-learning runtime workspace file so it can be opened, run on an image and saved by
 * its stream layout. CogDLRuntimeStreams holds an ordered list of stream wrappers built from a
 * workspace's streams. CogDLRuntime owns the loaded workspace: Open repopulates its Streams
 * collection, Close clears it, and InternalExecute runs the selected stream on an image.
 * Serializing or copying a CogDLRuntime keeps only the stream names. After deserialization or
 * copying, those names become a partial set that Open checks against the reloaded workspace.
 * CogDLRuntimeResults turns the markings dictionary of a processed sample into an ordered list of
 * named marking wrappers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

using ViDi2.Runtime;

namespace Cognex.VisionPro.DLRuntime
{
    /// <summary>
    /// Public callers can only read this collection. Only the internal Clear and Populate change
    /// the list, and only Clear raises a Changed event, with both SfCount and SfItem set.
    /// </summary>
    [Serializable()]
    public class CogDLRuntimeStreams : CogSerializableChangedEventBase, System.Collections.IEnumerable, IEnumerable<CogDLRuntimeStream>
    {

#region Construction
        // internal Constructor
        internal CogDLRuntimeStreams()
        {
            // Starts empty; Populate fills it later from a workspace.
            this.mList = new List<CogDLRuntimeStream>();
        }

        // internal Constructor
        internal CogDLRuntimeStreams(ViDi2.INameList<IStream> vstreams)
        {
            if (vstreams == null)
            {
                throw new ArgumentNullException("vstreams");
            }

            // This constructor does not allocate mList, so Populate creates it. Populate then adds
            // one wrapper per source stream, in source order.
            this.Populate(vstreams);
        }

        // Copy Constructor
        public CogDLRuntimeStreams(CogDLRuntimeStreams other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Copies the list but not the stream objects. Both collections then hold the same
            // CogDLRuntimeStream references, so IndexOf(stream) on the copy finds the same items.
            this.mList = new List<CogDLRuntimeStream>(other.mList);
        }
#endregion

#region Serialization
        // Deserialization Constructor
        protected CogDLRuntimeStreams(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }
#endregion

#region Public interface
        public int Count
        {
            get { return (this.mList.Count); }
        }

        public IEnumerator<CogDLRuntimeStream> GetEnumerator()
        {
            return this.mList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public void CopyTo(CogDLRuntimeStream[] array, int arrayIndex)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array");
            }

            // Rejects a start that leaves too little room. For example, with 3 streams and an
            // array of length 4, arrayIndex 1 passes (1 + 3 = 4) but 2 throws.
            if (arrayIndex < 0 || (arrayIndex + this.mList.Count > array.Length))
            {
                throw new ArgumentOutOfRangeException("arrayIndex");
            }

            this.mList.CopyTo(array, arrayIndex);
        }

        public CogDLRuntimeStream this[int index]
        {
            get
            {
                if ((index < 0) ||
                    (index >= this.mList.Count))
                {
                    throw (new ArgumentOutOfRangeException("index"));
                }

                return (this.mList[index]);
            }
        }

        public List<string> StreamNames
        {
            get
            {
                // Builds a new list on each call, in the same order as the integer indexer, so
                // callers can change it without touching the collection.
                List<string> names = new List<string>();
                foreach (CogDLRuntimeStream stream in this.mList)
                {
                    names.Add(stream.Name);
                }
                return (names);
            }
        }

        public List<CogDLRuntimeStream> StreamValues
        {
            // Returns a new list holding the same stream references; adding or removing entries in
            // it leaves this collection unchanged.
            get { return (new List<CogDLRuntimeStream>(this.mList)); }
        }

        public CogDLRuntimeStream this[string streamName]
        {
            get
            {
                if (String.IsNullOrEmpty(streamName))
                {
                    throw (new ArgumentException("streamName"));
                }

                // The name must match exactly (case-sensitive) through IndexOf. An unknown name
                // throws instead of returning null.
                int index = this.IndexOf(streamName);
                if (index < 0)
                {
                    throw (new ArgumentOutOfRangeException(streamName));
                }
                return (this.mList[index]);
            }
        }

        public int IndexOf(string streamName)
        {
            if (String.IsNullOrEmpty(streamName))
            {
                throw (new ArgumentException("streamName"));
            }

            // Linear scan that stops at the first match, so if two streams share a name, only the
            // earlier one is reachable by name. Returns -1 when none match.
            int count = this.mList.Count;
            int index = -1;
            for (int i = 0; i < count; ++i)
            {
                if (this.mList[i].Name == streamName)
                {
                    index = i;
                    break;
                }
            }
            return (index);
        }

        public int IndexOf(CogDLRuntimeStream stream)
        {
            if (stream == null)
            {
                throw (new ArgumentException("streamName"));
            }

            int count = this.mList.Count;
            int index = -1;
            for (int i = 0; i < count; ++i)
            {
                // Matches by reference identity, not by name, so a wrapper with the same name from
                // another collection returns -1.
                if (Object.ReferenceEquals(this.mList[i], stream))
                {
                    index = i;
                    break;
                }
            }
            return (index);
        }
#endregion

#region Private/internal implementation
        // Events
        private const long Sf0 = 1L;

        /// <summary>
        /// Bit flags passed to OnChanged. SfNextSf is the first bit left free for a subclass to
        /// extend the set.
        /// </summary>
        public const long SfCount = Sf0 << 0;   // = 1L
        public const long SfItem = Sf0 << 1;    // = 2L

        protected new const long SfNextSf = Sf0 << 2; //= 4L

        private List<CogDLRuntimeStream> mList;

        internal void Clear()
        {
            // An empty list returns without raising Changed, so clearing twice raises at most one
            // event.
            if (this.mList.Count < 1)
            {
                return;
            }
            this.mList.Clear();

            base.OnChanged(CogDLRuntimeStreams.SfCount | CogDLRuntimeStreams.SfItem);
            return;
        }

        internal void Populate(ViDi2.INameList<IStream> vstreams)
        {
            // mList is still null when called from the constructor that takes a name list.
            if (this.mList == null)
            {
                this.mList = new List<CogDLRuntimeStream>();
            }
            else
            {
                // Clearing here raises no Changed event, unlike Clear.
                this.mList.Clear();
            }

            // A null source leaves the collection empty instead of throwing. The constructor has
            // already rejected null before reaching here.
            if (vstreams == null)
            {
                // Don't think this is an error
                return;
            }

            foreach (IStream vs in vstreams)
            {
                // Only the stream name is kept; the wrapper holds no reference to the runtime
                // stream.
                this.mList.Add(new CogDLRuntimeStream(vs.Name));
            }
            return;
        }
#endregion
    }

    /// <summary>
    /// State comes from two fields: if mWorkspace is set, the state is Open; otherwise a non-null
    /// mPartial means Partial; otherwise Closed. mPartial is only ever null or non-empty, because
    /// every assignment that stores one first checks Count.
    /// </summary>
    [Serializable()]
    public class CogDLRuntime : CogSerializableChangedEventBase, IDeserializationCallback

    {
#region Construction
        public CogDLRuntime()
        {
            CogDLRuntimeCompatibility.Check();
        }

        ~CogDLRuntime()
        {
            // The finalizer releases the workspace without raising events. Any exception from the
            // discard is caught and written to the error stream.
            this.CloseWorkspaceQuietly();
        }

        public CogDLRuntime(CogDLRuntime other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            CogDLRuntimeStreams tmpPartial = null;

            // Prefers the other instance's unconsumed partial names and falls back to the names of
            // its loaded streams. The copy never shares the other's workspace object.
            if (other.mPartial != null && other.mPartial.Count > 0)
            {
                tmpPartial = new CogDLRuntimeStreams(other.mPartial);
            }
            else if (other.mStreams.Count > 0)
            {
                tmpPartial = new CogDLRuntimeStreams(other.mStreams);
            }

            this.mFileName = other.mFileName;
            this.mSelectedStreamName = other.mSelectedStreamName;

            this.mWorkspace = null;
            // Streams starts empty; Open fills it if this instance manages to load its own
            // workspace.
            this.mStreams = new CogDLRuntimeStreams();

            this.mPartial = tmpPartial == null || tmpPartial.Count < 1 ? null : tmpPartial;

            // The other instance had no stream names, so there is nothing to reload and the copy
            // stays Closed.
            if (this.mPartial == null)
            {
                return;
            }
            try
            {
                // Open loads the same file again and checks its names against mPartial. A failure
                // is written to the error stream and leaves the copy in the Partial state.
                this.Open();
            }
            catch (Exception x)
            {
                Console.Error.WriteLine("CogDLRuntime: " + x.Message);
            }
        }
#endregion

#region Serialization
        protected override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            CogDLRuntimeStreams tmpStreams = null;

            // Only stream names are saved, never the workspace. Unloaded partial names take
            // priority over loaded streams. With neither, null is stored under the key, and the
            // deserializing constructor then leaves mPartial null.
            if (this.mPartial != null && this.mPartial.Count > 0)
            {
                tmpStreams = this.mPartial;
            }
            else if (this.mStreams.Count > 0)
            {
                tmpStreams = this.mStreams;
            }

            info.AddValue(CogDLRuntimeParamsSerializationKey, tmpStreams);

            return;
        }

        private const string CogDLRuntimeParamsSerializationKey = "WorkspaceStreams";

        [NonSerialized()]
        private CogDLRuntimeStreams mPartial;           // Workspace streams if saved but a workspace has not been loded

        /// <summary>
        /// Leaves mWorkspace null and turns any saved names into mPartial. The workspace is loaded
        /// later, in OnDeserialization.
        /// </summary>
        private CogDLRuntime(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            this.mWorkspace = null;
            this.mStreams = new CogDLRuntimeStreams();

            CogDLRuntimeStreams tmpPartial = null;

            try
            {
                // A missing or unreadable entry is caught and logged, so deserialization carries
                // on with no partial names.
                tmpPartial = info.GetValue(CogDLRuntimeParamsSerializationKey, typeof(CogDLRuntimeStreams)) as CogDLRuntimeStreams;
            }
            catch (Exception x)
            {
                Console.Error.WriteLine("CogDLRuntime: " + x.Message);
            }

            this.mPartial = tmpPartial == null || tmpPartial.Count < 1 ? null : tmpPartial;
        }

        // This is necessary to handle the case where the IWorkspace object can't be deserialized correctly. This is normally because of
        // a VisionPro version control issue. In that case, I'm storing the serialized Streams so that they can be used to rebuild the Workspace.
        [NonSerialized()]
        private bool mDeserialized;

        public virtual void OnDeserialization(Object sender)
        {
            // The flag makes every callback after the first a no-op.
            if (this.mDeserialized)
            {
                return;
            }

            this.mDeserialized = true;

            if (this.mPartial == null)
            {
                // Everything was good with the Workspace object
                return;
            }

            try
            {
                // Open uses the deserialized file name. On failure the error is logged and the
                // object stays Partial, so a later Open can retry.
                this.Open();
            }
            catch (Exception x)
            {
                Console.Error.WriteLine("CogDLRuntime: " + x.Message);
            }
        }
#endregion

#region Public interface
        public CogDLRuntimeStateConstants State
        {
            get
            {
                if (this.mWorkspace != null)
                {
                    return (CogDLRuntimeStateConstants.Open);
                }
                else if (this.mPartial != null)
                {
                    return (CogDLRuntimeStateConstants.Partial);
                }
                else
                {
                    return (CogDLRuntimeStateConstants.Closed);
                }
            }
        }

        public string FileName
        {
            get { return (this.mFileName); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FileName");
                }
                if (value == "")
                {
                    throw new ArgumentException("FileName");
                }
                // Setting the same name is a no-op, so an open workspace is not closed for
                // nothing.
                if (value == this.mFileName)
                {
                    return;
                }

                // The suspender groups the SfState event from Close with the SfFileName event. The
                // new file is not loaded here; a separate Open call is needed.
                using (new CogChangedEventSuspender(this))
                {
                    if (this.mWorkspace != null)
                    {
                        this.Close();
                    }

                    this.mFileName = value;

                    this.OnChanged(CogDLRuntime.SfFileName);
                }
                return;
            }
        }


        public void Open()
        {
            // Already open means no reload. The FileName setter closes the workspace first, so a
            // changed name never reaches this early return.
            if (this.mWorkspace != null)
            {
                return;
            }

            // Every failure, including the file-not-found check, reaches the caller as an
            // ArgumentException that carries only the original message.
            try
            {
                // Environment variables are expanded before the path is resolved, so %TEMP%\a.vrws
                // becomes an absolute path under that folder. A relative name resolves against the
                // current directory.
                string fullPath =
                    Path.GetFullPath(Environment.ExpandEnvironmentVariables(this.mFileName));

                if (!File.Exists(fullPath))
                {
                    throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkDLRuntimeFileNotFound", fullPath));
                }

                ViDi2.Runtime.IWorkspace newWorkspace =
                    CogDLRuntimeControl.AddWorkspace(fullPath);
                // From here on, each failure path must discard the new workspace so it is not left
                // registered with CogDLRuntimeControl.
                if (newWorkspace == null ||
                    newWorkspace.Streams == null ||
                    newWorkspace.Streams.Count < 1)
                {
                    this.DiscardWorkspaceObject(newWorkspace);
                    throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkDLRuntimeLoadFailed", mFileName));
                }

                // With saved names, the new workspace must have the same stream names in the same
                // order. Once they are applied, mPartial is cleared so State can become Open.
                if (this.mPartial != null)
                {
                    if (!this.WorkspaceCompatibleWithParams(newWorkspace, mPartial))
                    {
                        this.DiscardWorkspaceObject(newWorkspace);
                        throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkDLRuntimeWorkspaceStructureMismatch"));
                    }
                    if (!this.CopyParamsToWorkspace(mPartial, newWorkspace))
                    {
                        this.DiscardWorkspaceObject(newWorkspace);
                        throw new ArgumentException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkDLRuntimeWorkspaceUpdateFailure"));
                    }
                    this.mPartial = null;
                }

                this.CloseWorkspaceQuietly();

                this.mWorkspace = newWorkspace;

                // Streams now mirrors the loaded workspace's stream names in order. SfState is
                // raised only after both mWorkspace and Streams are set.
                this.mStreams.Populate(this.mWorkspace.Streams);

                base.OnChanged(CogDLRuntime.SfState);
            }
            catch (Exception x)
            {
                // I don't know of any reason to add to the exception
                throw new ArgumentException(x.Message);
            }
            return;
        }

        public CogDLRuntimeStreams Streams
        {
            get { return (this.mStreams); }
        }

        public string SelectedStreamName
        {
            get { return (this.mSelectedStreamName); }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("SelectedStreamName");
                }
                if (value == "")
                {
                    throw new ArgumentException("SelectedStreamName");
                }
                if (value == this.mSelectedStreamName)
                {
                    return;
                }

                // The name is not checked against the loaded streams here; InternalExecute checks
                // it on each run.
                this.mSelectedStreamName = value;
                this.OnChanged(CogDLRuntime.SfSelectedStreamName);
                return;
            }
        }


        /// <summary>
        /// Returns whatever the selected stream's Process call produces. The callers shown cast it
        /// to ISample and dispose it themselves.
        /// </summary>
        internal object InternalExecute(ICogImage inputImage)
        {
            if (inputImage == null)
            {
                throw new ArgumentNullException("inputImage");
            }

            if (this.mWorkspace == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(Resources.CogResourceKeys), "RkDLRuntimeWorkspaceNotOpen"));
            }

            // Checked on every call, because SelectedStreamName accepts any non-empty text,
            // including a name the workspace lacks.
            if (!this.mWorkspace.Streams.Names.Contains(this.mSelectedStreamName))
            {
                throw new ArgumentException(CogLocalizer.FormatString(typeof(Resources.CogResourceKeys), "RkDLRuntimeStreamNameNotFound", this.mSelectedStreamName));
            }

            IStream nextStream = this.mWorkspace.Streams[this.mSelectedStreamName];
            // Wraps the VisionPro image in the runtime's image type before processing.
            ViDi2.VisionPro.Image im = new ViDi2.VisionPro.Image(inputImage);

            return nextStream.Process(im, "", null);
        }

        public CogDLRuntimeResults Execute(ICogImage inputImage)
        {
            CogDLRuntimeResults results = null;
            ViDi2.ISample resultSample = null;
            try
            {
                // Results are built while the sample is alive, because CogDLRuntimeResults wraps
                // each of its markings. The finally block then disposes the sample whether or not
                // building succeeded.
                resultSample = this.InternalExecute(inputImage) as ViDi2.ISample;
                results = new CogDLRuntimeResults(resultSample.Markings);
            }
            finally
            {
                if (resultSample != null)
                {
                    resultSample.Dispose();
                }
            }
            return (results);
        }

        public void Close()
        {
            // Don't bother to discard the unconsumed partial streams. We don't know
            // when a Workspace attempted to load a partial set of streams. So
            // it's not straightforward to bookkeep anyway and it's no real loss in
            // memory or performance.
            long changedSignals = this.CloseWorkspaceQuietly();
            // Raises SfState only when a workspace was actually open. Closing a Closed or Partial
            // object raises nothing.
            if (changedSignals != 0L)
            {
                this.OnChanged(changedSignals);
            }
            return;
        }
#endregion

#region Private add internal implementation
        // Events
        private const long Sf0 = 1L;

        public const long SfFileName = Sf0 << 0;            // = 1L
        public const long SfState = Sf0 << 1;               // = 2L
        public const long SfSelectedStreamName = Sf0 << 2;  // = 4L

        protected new const long SfNextSf = Sf0 << 3; //= 8L

        [NonSerialized()]
        private ViDi2.Runtime.IWorkspace mWorkspace = null;           // The loaded NI DLR workspace

        /// <summary>
        /// Defaults used until FileName or SelectedStreamName is set. The stream name is only
        /// checked when a run happens.
        /// </summary>
        private string mFileName = "sample.vrws";               // Workspace file to use
        private string mSelectedStreamName = "default";         // Name of the stream to Execute
        [NonSerialized()]
        private CogDLRuntimeStreams mStreams = new CogDLRuntimeStreams();

        private void DiscardWorkspaceObject(object workspaceObj)
        {
            // Anything that is not a workspace, including null, is ignored.
            ViDi2.Runtime.IWorkspace ws = workspaceObj as ViDi2.Runtime.IWorkspace;

            if (ws == null)
            {
                return;
            }
            try
            {
                // UniqueName is read before Close so the registry entry can still be removed
                // afterwards. Any exception is logged rather than rethrown, so cleanup never fails
                // its caller.
                string uniqueName = ws.UniqueName;
                ws.Close();
                CogDLRuntimeControl.RemoveWorkspace(uniqueName);
            }
            catch (Exception x)
            {
                Console.Error.WriteLine("CogDLRuntime: " + x.Message);
            }
        }

        // Updates streams. Then forcibly closes it without causing events or throwing exceptions
        private long CloseWorkspaceQuietly()
        {
            if (this.mWorkspace == null)
            {
                return (0L);
            }

            // Clearing the streams raises that collection's own Changed event, while the runtime's
            // event is left to the caller.
            this.mStreams.Clear();

            this.DiscardWorkspaceObject(this.mWorkspace);

            this.mWorkspace = null;

            // Returning the flag lets Close raise SfState, while the finalizer ignores the return
            // value.
            return (CogDLRuntime.SfState);
        }

        private bool WorkspaceCompatibleWithParams(object workspaceObj, CogDLRuntimeStreams aParams)
        {
            ViDi2.Runtime.IWorkspace ws = workspaceObj as ViDi2.Runtime.IWorkspace;

            if (ws == null || aParams == null)
            {
                return (false);
            }

            // Do the parameters have a stream for each stream in the loaded workspace?
            // Do the stream names match if they are the right length
            if (aParams.Count != ws.Streams.Count)
            {
                return (false);
            }

            // Compares names position by position. For example, saved names [a, b] match a
            // workspace with streams a then b, but not b then a; a alone already failed the count
            // check.
            int index = 0;
            foreach (IStream stream in ws.Streams)
            {
                if (stream.Name != aParams[index].Name)
                {
                    return (false);
                }
                ++index;
            }

            return (true);
        }

        private bool CopyParamsToWorkspace(CogDLRuntimeStreams aParams, object workspaceObj)
        {
            ViDi2.Runtime.IWorkspace ws = workspaceObj as ViDi2.Runtime.IWorkspace;

            if (ws == null || aParams == null)
            {
                return (false);
            }

            return (true);
        }

#endregion
    }

    /// <summary>
    /// Entries keep the enumeration order of the source dictionary. Dictionary keys are unique, so
    /// a name lookup finds at most one entry.
    /// </summary>
    [Serializable()]
    public class CogDLRuntimeResults
        : CogSerializableObjectBase, System.Collections.IEnumerable, IEnumerable<KeyValuePair<string, CogDLRuntimeMarking>>
    {
        public CogDLRuntimeResults(CogDLRuntimeResults other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            // Copies the pair list only, so the marking wrappers are shared with other.
            this.mList = new List<KeyValuePair<string, CogDLRuntimeMarking>>(other.mList);
        }

        public int Count
        {
            get { return (this.mList.Count); }
        }

        public CogDLRuntimeMarking this[string name]
        {
            get
            {
                if (String.IsNullOrEmpty(name))
                {
                    throw (new ArgumentException("name"));
                }

                // The indexer throws for null or empty names before IndexOf runs, and throws for
                // unknown names after it.
                int index = this.IndexOf(name);
                if (index < 0)
                {
                    throw (new ArgumentOutOfRangeException(name));
                }
                return (this.mList[index].Value);
            }
        }

        public CogDLRuntimeMarking this[int index]
        {
            get
            {
                if ((index < 0) || (index >= this.mList.Count))
                {
                    throw (new ArgumentOutOfRangeException("index"));
                }

                return (this.mList[index].Value);
            }
        }

        public List<string> Names
        {
            get
            {
                List<string> names = new List<string>();
                foreach (KeyValuePair<string, CogDLRuntimeMarking> entry in this.mList)
                {
                    names.Add(entry.Key);
                }
                return (names);
            }
        }

        public List<CogDLRuntimeMarking> Markings
        {
            get
            {
                List<CogDLRuntimeMarking> markings = new List<CogDLRuntimeMarking>();
                foreach (KeyValuePair<string, CogDLRuntimeMarking> entry in this.mList)
                {
                    markings.Add(entry.Value);
                }
                return (markings);
            }
        }

        private int IndexOf(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                // Null or empty returns -1 instead of throwing, so ContainsName returns false and
                // TryGetMarking reports not found for such names.
                return (-1);
            }

            int count = this.mList.Count;
            int index = -1;
            for (int i = 0; i < count; ++i)
            {
                if (name == this.mList[i].Key)
                {
                    index = i;
                    break;
                }
            }
            return (index);
        }

        public bool ContainsName(string name)
        {
            return (this.IndexOf(name) >= 0);
        }

        public bool TryGetMarking(string name, out CogDLRuntimeMarking marking)
        {
            marking = null;
            int index = this.IndexOf(name);
            if (index < 0)
            {
                return (false);
            }

            marking = this.mList[index].Value;
            return (true);
        }
        
        public void CopyTo(KeyValuePair<string, CogDLRuntimeMarking>[] array, int arrayIndex)
        {
            // No checks of its own; List.CopyTo throws for a null array, a negative index or too
            // little room.
            this.mList.CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<string, CogDLRuntimeMarking>> GetEnumerator()
        {
            return (this.mList.GetEnumerator());
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return (this.GetEnumerator());
        }

        // Deserialization Constructor
        protected CogDLRuntimeResults(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        // Internal -- private to namespace -- Constructor
        internal CogDLRuntimeResults()
        {
            CogDLRuntimeCompatibility.Check();
            this.mList = new List<KeyValuePair<string, CogDLRuntimeMarking>>();
        }

        /// <summary>
        /// Each runtime marking is wrapped once, here. Execute and the tool build these results
        /// before they dispose the sample.
        /// </summary>
        internal CogDLRuntimeResults(Dictionary<string, ViDi2.IMarking> vmrks)
        {
            if (vmrks == null)
            {
                throw new ArgumentNullException("vmrks");
            }

            this.mList = new List<KeyValuePair<string, CogDLRuntimeMarking>>();

            foreach(KeyValuePair<string, ViDi2.IMarking> entry in vmrks)
            {
                this.mList.Add(new KeyValuePair<string,CogDLRuntimeMarking>(entry.Key, new CogDLRuntimeMarking(entry.Value)));
            }
        }

        private List<KeyValuePair<string, CogDLRuntimeMarking>> mList;
    }
}
