using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using Cognex.Telvaren.Data.Implementation;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren;
using System.Text;
using Cognex.Telvaren.Platform;
using System.Windows.Forms;
using Cognex.InSight.Resources;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// SolmetorCellTransferable clipboard data.  Used for clipboard functionality of
    /// cells.  This protects other application data from being pasted in the
    /// spreadsheet and prevents unintended pasting into documents.
    /// </summary>
    [ComVisible(false), Serializable]
    public sealed class SolmetorCellTransferable : ISolmetorCellClipboard
    {
        ///////////////////////////////////////////////////////////////////////
        // Constructor
        ///////////////////////////////////////////////////////////////////////

        // A hidden internal constructor to prevent the user from creating
        // an empty clipboard data

        private SolmetorCellTransferable(byte[] rawData)
        {
            mRawData = rawData;
        }

        ///////////////////////////////////////////////////////////////////////
        // Identification
        ///////////////////////////////////////////////////////////////////////

        // Is there a valid clipboard on the system for the current instance
        // of data from SOLMETOR Studio.

        /// <summary>
        /// True if this clipboard instance is the top item on the 
        /// system clipboard, false otherwise.
        /// </summary>
        public bool IsDataOnClipboard
        {
            get
            {
                byte[] buffer = GetClipboard();
                // Compares content byte for byte, because the clipboard hands back a deserialized
                // copy, never this same array.
                if (buffer == null || mRawData == null || buffer.Length != mRawData.Length)
                {
                    return false;
                }

                for (int i = 0; i < buffer.Length; i++)
                {
                    if (buffer[i] != mRawData[i])
                    {
                        return false;
                    }
                }
                return true;

            }
        }


        ///////////////////////////////////////////////////////////////////////
        // Clipboard Methods
        ///////////////////////////////////////////////////////////////////////

        // Get the raw data from the clipboard if it exists from this version
        // of SOLMETOR Studio.

        /// <summary>
        /// Get the binary data from the clipboard that is present at the
        /// time of calling.
        /// </summary>
        /// <returns>A byte array if data is present, null otherwise</returns>
        public static byte[] GetClipboard()
        {
            byte[] result = null;
            IDataObject data;
            try
            {
                // Clipboard access can throw when another process holds it open; failure is
                // treated as no data.
                data = Clipboard.GetDataObject();
            }
            catch
            {
                data = null;
            }

            if (data != null)
            {
                if (data.GetDataPresent(typeof(SolmetorCellTransferable)))
                {
                    object obj = data.GetData(typeof(SolmetorCellTransferable));
                    if (obj is SolmetorCellTransferable)
                    {
                        SolmetorCellTransferable trans = (SolmetorCellTransferable)obj;
                        result = trans.mRawData;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the cell range from the data on the clipboard at the time
        /// of calling.  Assumes that the data is already stored on the 
        /// clipboard.
        /// </summary>
        /// <returns>A treated cell range</returns>
        public static SolmetorCellRange GetCellRange()
        {
            SolmetorCellRange range = SolmetorCellRange.Empty;
            Stream s = null;
            try
            {
                byte[] clipData = GetClipboard();
                if (clipData != null)
                {
                    s = new MemoryStream(clipData);
                    range = Snippet.GetCellRange(s, true);
                }
            }
            catch
            {
                // Do Nothing
            }
            finally
            {
                if (s != null)
                {
                    s.Close();
                }
            }
            return range;
        }

        /// <summary>
        /// Copy the bytes to the clipboard
        /// </summary>
        /// <param name="buffer">The bytes in a serialized representation of the cell data</param>
        /// <returns>the privately constructed clipboard object that represents the object
        /// sent to and referenced with the system clipboard</returns>
        public static SolmetorCellTransferable SetClipboard(byte[] buffer)
        {
            SolmetorCellTransferable data = null;

            if (buffer != null)
            {
                data = new SolmetorCellTransferable(buffer);
                IDataObject ido = new DataObject(data);
                ido.SetData(DataFormats.UnicodeText, "1  2 3");
                try
                {
                    Clipboard.SetDataObject(ido);
                }
                catch
                {
                    // Do nothing
                }
            }
            return data;
        }

        /// <summary>
        /// Copy the bytes to the clip board using the supplied bytes as the serialized representing
        /// data and cellData as the cell text representation
        /// </summary>
        /// <param name="buffer">The bytes representing the cell clipboard</param>
        /// <param name="cellData">Cell text</param>
        /// <returns>the privately constructed clipboard object that represents the object
        /// sent to and referenced with the system clipboard</returns>
        public static SolmetorCellTransferable SetClipboard(byte[] buffer, string cellData)
        {
            SolmetorCellTransferable data = null;

            if (buffer != null)
            {
                data = new SolmetorCellTransferable(buffer);
                IDataObject ido = new DataObject(data);
                ido.SetData(DataFormats.UnicodeText, cellData);
                try
                {
                    Clipboard.SetDataObject(ido);
                }
                catch
                {
                    // Do nothing
                }
            }
            return data;
        }


        ///////////////////////////////////////////////////////////////////////
        // Static
        ///////////////////////////////////////////////////////////////////////
        
        // Is the clipboard data available? Once data is placed on the clipboard
        // in a given format, it is considered present.

        public static bool ClipboardDataPresent
        {
            get
            {
                IDataObject data;
                try
                {
                    data = Clipboard.GetDataObject();
                }
                catch
                {
                    data = null;
                }
                return data != null && data.GetDataPresent(typeof(SolmetorCellTransferable));
            }
        }

        ///////////////////////////////////////////////////////////////////////
        // Data Fields
        ///////////////////////////////////////////////////////////////////////

        // Raw blob of internal format data for connecting to the input.document
        // object.  The blob is used to add or remove the same objects from a
        // document.

        private readonly byte[] mRawData;

    }

    /// <summary>
    /// SolmetorCellCuttable, an instance of ISolmetorCellClipboard that is intended to be used to 
    /// indicate a clipboard action instance between spreadsheet cells
    /// </summary>
    [ComVisible(false), Serializable]
    public class SolmetorCellCuttable : ISolmetorCellClipboard
    {
        private readonly string mHostName;
        private readonly SolmetorCellRange mCellRange;

        ///////////////////////////////////////////////////////////////////////
        // Constructors
        ///////////////////////////////////////////////////////////////////////

        // Cut and paste clipboard. No binary data is needed since this is a
        // paste within a spreadsheet instance.

        /// <summary>
        /// Sole constructor for a copyable/cuttable object. Only return true
        /// on the correct machine since pasting is only intended to happen
        /// in the same host spreadsheet.
        /// </summary>
        /// <param name="hostName">The name of the host machine that the data wants to exist on</param>
        /// <param name="range">The range of cells that are being acted on</param>
        public SolmetorCellCuttable(string hostName, SolmetorCellRange range)
        {
            mHostName = hostName;
            mCellRange = range;
        }


        ///////////////////////////////////////////////////////////////////////
        // Clipboard Tracking
        ///////////////////////////////////////////////////////////////////////

        internal static SolmetorCellCuttable FromClipboard(string hostName)
        {
            try
            {
                IDataObject idata = Clipboard.GetDataObject();
                if (idata == null)
                {
                    return null;
                }

                if (!idata.GetDataPresent(typeof(SolmetorCellCuttable)))
                {
                    return null;
                }

                SolmetorCellCuttable hostVar = idata.GetData(typeof(SolmetorCellCuttable)) as SolmetorCellCuttable;
                if (hostVar == null)
                {
                    return null;
                }

                // A null host name accepts a cut from any host; otherwise the host must match
                // exactly, so a paste from another machine is ignored.
                if (hostName != null && hostName != hostVar.HostName)
                {
                    return null;
                }

                return hostVar;
            }
            catch (Exception e)
            {
                TelvarenTrace.OS.Message.TraceException(e);
                return null;
            }
        }


        internal static SolmetorCellCuttable FromClipboard()
        {
            return FromClipboard(null);
        }


        /// <summary>
        /// True when this instance has data on the system clipboard, false otherwise
        /// </summary>
        public bool IsDataOnClipboard
        {
            get
            {
                SolmetorCellCuttable hostVar = FromClipboard(this.mHostName);
                return (hostVar != null);
            }
        }


        /// <summary>
        /// The SolmetorCellRange encapsulated as part of this clipboard
        /// </summary>
        public SolmetorCellRange CellRange
        {
            get { return mCellRange; }
        }

        /// <summary>
        /// The HostName encapsulated as part of this clipboard
        /// </summary>
        public string HostName
        {
            get { return mHostName; }
        }
    }

    /// <summary>
    /// A comment is used to attach textual information to one or more spreadsheet cells.
    /// The SolmetorComment can exist without a flag attachement to a cell.
    /// </summary>
    [ComVisible(false), Serializable]
    public sealed class SolmetorComment : ISolmetorTagData, ICloneable
    {
        const string TagKey = "CMT";

        const string TextKey = "TXT";
        const string FlagColorKey = "FC";

        /// <summary>
        /// Convert a cell tag into a SolmetorComment
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static SolmetorComment FromTag(SolmetorTag tag)
        {
            if (tag == null)
            {
                return null;
            }

            object data = tag[TagKey];
            if (data == null)
            {
                return null;
            }

            if (data is SolmetorComment)
            {
                return (SolmetorComment)data;
            }

            // A tag read from storage first holds a raw reader; it is parsed once and replaced in
            // the tag, so later calls return the same SolmetorComment.
            if (data is SolmetorTagReader)
            {
                SolmetorComment comment = new SolmetorComment((SolmetorTagReader)data);
                tag[TagKey] = comment;
                return comment;
            }

            return null;
        }


        /// <summary>
        /// Create a tag based on a comment component
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="comment"></param>
        public static void ToTag(SolmetorTag tag, SolmetorComment comment)
        {
            tag[TagKey] = comment;
        }



        /// <summary>
        /// SolmetorCellComment is copied by value here, so the copy constructor and Clone give
        /// independent comments.
        /// </summary>
        private SolmetorCellComment mComment = SolmetorCellComment.Empty;

        /// <summary>
        /// Default constructor
        /// </summary>
        public SolmetorComment()
        {
        }

        /// <summary>
        /// Create a SolmetorComment based on a pre-constructed comment structure.
        /// </summary>
        public SolmetorComment(SolmetorCellComment comment)
        {
            mComment = comment;
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">The original comment</param>
        public SolmetorComment(SolmetorComment other)
            : this(other.mComment)
        {
        }

        /// <summary>
        /// Create a comment component based on a tag reader
        /// </summary>
        /// <param name="reader"></param>
        public SolmetorComment(SolmetorTagReader reader)
        {
            string key;
            object val;

            while ((key = reader.Next(out val)) != null)
            {
                switch (key)
                {
                    case SolmetorComment.TextKey:
                        Text = val as string;
                        break;

                    case SolmetorComment.FlagColorKey:
                        // Direct cast: a flag-color entry that is not a Color throws here.
                        FlagColor = (Color)val;
                        break;
                }
            }
        }

        #region ISolmetorTagData Members

        bool ISolmetorTagData.ShouldWrite
        {
            // A comment with no text is not written at all, so a flag color alone is lost unless
            // Text is at least an empty string.
            get { return Text != null; }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            if (Text != null)
            {
                writer.Write(TextKey, Text);
            }

            // The default color is omitted, so reading back without this key leaves the default in
            // place.
            if (FlagColor != SolmetorCellComment.DefaultFlagColor)
            {
                writer.Write(FlagColorKey, FlagColor);
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// Get or set the text associated with the comment.  
        /// 
        /// Set an empty (but non-null) string to use this comment's flag color without any text
        /// </summary>
        public string Text
        {
            get { return mComment.Text; }
            set { mComment.Text = value; }
        }

        /// <summary>
        /// The color associated with the flag.  If this is Empty then there is 
        /// no 
        /// flag
        /// </summary>
        public Color FlagColor
        {
            get { return mComment.FlagColor; }
            set { mComment.FlagColor = value; }
        }
        #endregion

        /// <summary>
        /// Extract the cellComment from this instance
        /// </summary>
        /// <param name="comment">The comment instance to drill into</param>
        /// <returns>The embedded cell comment</returns>
        public static explicit operator SolmetorCellComment(SolmetorComment comment)
        {
            if (comment == null)
            {
                return SolmetorCellComment.Empty;
            }

            return comment.mComment;
        }

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return new SolmetorComment(this);
        }

        #endregion

    }


    /// <summary>
    /// A dictionary from strings to objects. Can be used as tag data, and
    /// can read and write itself from a tag.
    /// </summary>
    [ComVisible(false), Guid("7EF19993-517E-450B-A4BE-BCA3C11790B8"), Serializable]
    public class SolmetorDictionary : MarshalByRefObject, IEnumerable, ISerializable, ISolmetorTagData, ICloneable
    {
        private readonly List<KeyValuePair> mKeyValuePairs = new List<KeyValuePair>(1);

        /// <summary>
        /// Shared across all dictionaries so that repeated keys read from tags reuse one string
        /// instance. It is static, locked on itself and only grows.
        /// </summary>
        private static readonly List<string> _stringCache = new List<string>(10);

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SolmetorDictionary()
        {
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other">The original dictionary to copy from</param>
        public SolmetorDictionary(SolmetorDictionary other)
        {
            foreach (DictionaryEntry pair in other)
            {
                if (pair.Value is ICloneable)
                {
                    // Cloneable values are cloned, and all others are shared by reference with the
                    // source.
                    Add((string)pair.Key, ((ICloneable)pair.Value).Clone());
                }
                else
                {
                    Add((string)pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Create this dictionary component based on a tag reader.  Which rebuilds the key value pairs
        /// with the supplied tag.
        /// </summary>
        /// <param name="reader">The dictionary input</param>
        public SolmetorDictionary(SolmetorTagReader reader)
        {
            ReadValues(reader);
        }

        private static string GetFromCache(string key)
        {
            lock (_stringCache)
            {
                string cacheKey = _stringCache.Find(s => s == key);
                if (cacheKey == null)
                {
                    _stringCache.Add(key);
                    cacheKey = key;
                }

                return cacheKey;
            }
        }

        /// <summary>
        /// Rebuild the pair cache based on tag read
        /// </summary>
        /// <param name="reader"></param>
        protected virtual void ReadValues(SolmetorTagReader reader)
        {
            string k;
            object v;
            while ((k = reader.Next(out v)) != null)
            {
                Add(GetFromCache(k), v);
            }
        }

        #region ISerializable Members

        /// <summary>
        /// Restore the dictionary data from serialized data
        /// </summary>
        protected SolmetorDictionary(SerializationInfo info, StreamingContext context)
        {
            SerializationInfoEnumerator enu = info.GetEnumerator();
            while (enu.MoveNext())
            {
                SerializationEntry e = enu.Current;
                // Entries whose names start with a double underscore are skipped, so keys with
                // that prefix do not survive serialization.
                if (!e.Name.StartsWith("__"))
                {
                    Add(e.Name, e.Value);
                }
            }
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Serialize the dictionary data
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (DictionaryEntry pair in this)
            {
                info.AddValue((string)pair.Key, pair.Value);
            }
        }

        #endregion

        #region Accessing Key/Value Pairs
        /// <summary>
        /// Gets or Sets the value for a key in the dictionary. Retrieving
        /// a value for a key that does not exist in the dictionary will
        /// return null. Setting a value to null for a key that does not
        /// exist in the dictionary will have no effect.;
        /// </summary>
        [DispId(-1)]
        public object this[string key]
        {
            get
            {
                // Linear search; with the initial capacity of one, dictionaries are expected to
                // stay small.
                KeyValuePair keyValuePair = mKeyValuePairs.Find(p => p.Key == key);
                if (keyValuePair != null)
                {
                    return keyValuePair.Value;
                }

                return null;
            }
            set
            {
                if (value == null)
                {
                    // Removing an element
                    Remove(key);
                }
                else
                {
                    var keyValuePair = mKeyValuePairs.Find(p => p.Key == key);
                    if (keyValuePair != null)
                    {
                        // Retrieve key/value pair and set the value
                        keyValuePair.Value = value;
                    }
                    else
                    {
                        // Creating an element
                        mKeyValuePairs.Add(new KeyValuePair(key, value));
                    }
                }

                OnChanged();
            }
        }

        /// <summary>
        /// Add a value with an associated key.
        /// </summary>
        /// <param name="key">The key to associate with the value.
        /// There must not already exist a key in the dictionary
        /// that is equal to this key.</param>
        /// <param name="value">The value to associate with the key.</param>
        public void Add(string key, object value)
        {
            // Add does not check for duplicates. A repeated key gets a second entry that the
            // indexer never reaches, and Remove deletes both.
            mKeyValuePairs.Add(new KeyValuePair(key, value));
            OnChanged();
        }

        /// <summary>
        /// Determines if a key already exists in the dictionary.
        /// </summary>
        /// <param name="key">The key to check.</param>
        /// <returns>True if the key exists; false if not.</returns>
        public bool Contains(string key)
        {
            return mKeyValuePairs.Find(p => p.Key == key) != null;
        }

        /// <summary>
        /// Determines if a value already exists in the dictionary.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>True if the value exists; false if not.</returns>
        public bool ContainsValue(object value)
        {
            // Compares by reference, so an equal but separate boxed value is not found.
            return mKeyValuePairs.Find(p => p.Value == value) != null;
        }

        #endregion

        #region Removing items and enumeration
        /// <summary>
        /// Remove a value from the dictionary.
        /// </summary>
        /// <param name="key">The key of the value to remove.</param>
        public void Remove(string key)
        {
            mKeyValuePairs.RemoveAll(p => p.Key == key);
            OnChanged();
        }

        /// <summary>
        /// Retrieve an enumerator over the data in the dictionary.
        /// </summary>
        /// <returns>An enumerator.</returns>
        public IDictionaryEnumerator GetEnumerator()
        {
            return new KeyValuePairListDictionaryEnumerator(mKeyValuePairs);
        }

        /// <summary>
        /// Clears the dictionary (removes all entries).
        /// </summary>
        public void Clear()
        {
            mKeyValuePairs.Clear();
            OnChanged();
        }

        /// <summary>
        /// The number of key/value pairs stored in the dictionary.
        /// </summary>
        public int Count
        {
            get
            {
                return mKeyValuePairs.Count;
            }
        }

        /// <summary>
        /// Notifies subclasses that the contents of the dictionary
        /// have been changed.
        /// </summary>
        protected virtual void OnChanged()
        {
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // This non-generic enumerator yields DictionaryEntry values, the same as the public
            // GetEnumerator.
            return GetEnumerator();
        }

        #endregion

        #region ISolmetorTagData Members

        /// <summary>
        /// Indicates whether the contents of the dictionary should be 
        /// written to a tag. Subclasses can override this to avoid writing the
        /// tag for "empty" dictionaries.
        /// </summary>
        protected virtual bool ShouldWrite
        {
            get { return Count > 0; }
        }

        bool ISolmetorTagData.ShouldWrite
        {
            get { return ShouldWrite; }
        }

        /// <summary>
        /// Writes the contents of the dictionary to a tag using the specified
        /// writer.
        /// </summary>
        protected virtual void Write(SolmetorTagWriter writer)
        {
            foreach (KeyValuePair pair in mKeyValuePairs)
            {
                writer.WriteObject(pair.Key, pair.Value);
            }
        }

        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            Write(writer);
        }


        #endregion


        #region ICloneable Members

        /// <summary>
        /// Clone the dictionary contents.
        /// </summary>
        /// <returns>A new instance of the same dictionary type, with
        /// a deep copy of the existing contents.</returns>
        /// <remarks>All objects stored in the dictionary that
        /// implement ICloneable will be cloned as well (calling
        /// Clone on the object).</remarks>
        public virtual object Clone()
        {
            return new SolmetorDictionary(this);
        }

        #endregion
        
        private sealed class KeyValuePair
        {
            public KeyValuePair(string key, object value)
            {
                Key = key;
                Value = value;
            }

            public string Key
            {
                get;
                private set;
            }

            public object Value
            {
                get;
                set;
            }
        }

        private sealed class KeyValuePairListDictionaryEnumerator : IDictionaryEnumerator
        {
            private readonly List<KeyValuePair> mList;
            private int mIndex;

            internal KeyValuePairListDictionaryEnumerator(List<KeyValuePair> list)
            {
                mList = list;
                mIndex = -1;
            }

            public bool MoveNext()
            {
                mIndex++;
                return mIndex < mList.Count;
            }

            public void Reset()
            {
                mIndex = -1;
            }

            public object Current
            {
                get
                {
                    return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value);
                }
            }

            public DictionaryEntry Entry
            {
                get
                {
                    return new DictionaryEntry(mList[mIndex].Key, mList[mIndex].Value);
                }
            }

            public object Key
            {
                get
                {
                    return mList[mIndex].Key;
                }
            }

            public object Value
            {
                get
                {
                    return mList[mIndex].Value;
                }
            }
        }
    }


    /// <summary>
    /// A logical expression written into a cell.
    /// </summary>
    [ComVisible(false), Guid("0891841F-0078-4C0a-A6A0-EFAB0721827A"), Serializable]
    public sealed class SolmetorExpression
    {
        private SolmetorCellLocation mLocation;
        private readonly string mExpression;
        private readonly string mCellState;

        /// <summary>
        /// Supplies a hash code for this specific instance
        /// </summary>
        /// <returns>The hash code to use</returns>
        public override int GetHashCode()
        {
            // Equal locations give equal hash codes, and the expression collection looks items up
            // by this hash, so two expressions at one location collide there.
            return mLocation.GetHashCode();
        }

        /// <summary>
        /// The owning cell.
        /// </summary>
        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        /// <summary>
        /// The logical expression as a string.
        /// </summary>
        public string Expression
        {
            get { return mExpression; }
        }

        /// <summary>
        /// True if the expression is enabled.  A cell can disable an expression
        /// and replace it with a simple text string without losing the original
        /// expression as long as it remains in the cell.
        /// </summary>
        public bool Enabled
        {
            // Any state other than "0", including empty, counts as enabled.
            get { return mCellState != "0"; }
        }

        /// <summary>
        /// If the cell is disabled (Enabled is false) then the cell can contain a 
        /// cell reference that designates where the value of the expression will be
        /// placed.
        /// </summary>
        public string CellReference
        {
            get
            {
                // "0", "1" and empty are plain states; any other state string is the target cell
                // reference itself.
                if (mCellState == "0" || mCellState == "1" || mCellState == "")
                {
                    return null;
                }

                return mCellState;
            }
        }

        internal string CellState
        {
            get { return mCellState; }
        }


        internal SolmetorExpression(IspReader br)
        {
            Stream s = br.BaseStream;

            // Two bytes before and after the location are skipped unread. The stream must be
            // positioned at the start of an expression record.
            s.Position += 2;
            mLocation = br.ReadLocation();
            s.Position += 2;

            int labelSize = br.ReadInt16();
            mExpression = br.ReadLabel();

            mCellState = "";
            // The state label is present only when the size word is positive; otherwise the state
            // stays empty, which counts as enabled with no cell reference.
            if (labelSize > 0)
            {
                mCellState = br.ReadLabel();
            }
        }
    }


    /// <summary>
    /// Collection of expressions for the module
    /// </summary>
    [ComVisible(false), Guid("34B7B6D9-3AF4-4AC0-B066-1DEC3206258B"), Serializable]
    internal sealed class SolmetorExpressionCollection : IEnumerable
    {
        private readonly TelvarenHashArray mExpressions;

        /// <summary>
        /// Create an expression collection object
        /// </summary>
        public SolmetorExpressionCollection()
        {
            mExpressions = new TelvarenHashArray();
        }

        /// <summary>
        /// The number of available items in the collection
        /// </summary>
        public int Count
        {
            get { return mExpressions.Count; }
        }

        /// <summary>
        /// Retrieve an expression by index
        /// </summary>
        public SolmetorExpression this[int index]
        {
            get { return (SolmetorExpression)mExpressions[index]; }
        }

        /// <summary>
        /// Retrieve an expression by location
        /// </summary>
        public SolmetorExpression this[SolmetorCellLocation location]
        {
            get
            {
                // Lookup uses only the location hash, so it depends on SolmetorExpression hashing its
                // location the same way.
                return (SolmetorExpression)mExpressions.GetItem(location.GetHashCode());
            }
        }


        /// <summary>
        /// Retrieve an enumerator
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return mExpressions.GetEnumerator();
        }

        /// <summary>
        /// Add an item to the collection
        /// </summary>
        /// <param name="expression"></param>
        internal void StoreItem(SolmetorExpression expression)
        {
            mExpressions.StoreItem(expression);
        }

        /// <summary>
        /// Remove an expression at a given location
        /// </summary>
        /// <param name="location">The location to remove</param>
        internal void Remove(SolmetorCellLocation location)
        {
            mExpressions.RemoveAll(location.GetHashCode());
        }

        /// <summary>
        /// Retrieve an item based on a hash code - primarily from a serialized source where
        /// the hash code had been saved
        /// </summary>
        internal SolmetorExpression GetItem(int hashCode)
        {
            return (SolmetorExpression)mExpressions.GetItem(hashCode);
        }

    }


    /// <summary>
    /// A function in the Mivanix system.  The functions provide all the information
    /// available for a function except for the actual executable vision code.
    /// </summary>
    [ComVisible(false), Serializable]
    public sealed class SolmetorFunction
    {
        private readonly SolmetorResourceText m_Resources;

        private Int32 m_NumParams;
        private UInt32 m_Flags;
        private Int32 m_DividerNameID;
        private Int16 m_HelpID;
        private string m_EnglishName;
        private string m_Name;
        private Byte m_VarArgDefault;
        private Byte m_VarArgMax;
        private SolmetorFunctionArg[] m_Arguments;
        private SolmetorFunctionGraphic[] m_Graphics;
        private int m_Index;

        private static readonly Hashtable sEditDialogs = new Hashtable();

        internal SolmetorFunction(SolmetorResourceText resources)
        {
            m_Resources = resources;
        }


        ///////////////////////////////////////////////////////////////////////
        // Binary Deserialization Routine
        ///////////////////////////////////////////////////////////////////////
        internal void ReadBinary(IspReader br)
        {
            m_NumParams = br.ReadInt32();
            m_Flags = br.ReadUInt32();
            m_DividerNameID = br.ReadInt32();
            m_HelpID = br.ReadInt16();
            m_VarArgDefault = br.ReadByte();
            m_VarArgMax = br.ReadByte();
            Int16 numArgs = br.ReadInt16();
            Int16 numGraphics = br.ReadInt16();
            m_EnglishName = m_Name = br.ReadLabel();
            // Dividers may show a localized name from resources; an empty resource string keeps
            // the English name. EnglishName always keeps the name read from the stream.
            if (this.Divider)
            {
                string divName = m_Resources.GetString(m_DividerNameID);
                if (divName.Length != 0)
                {
                    m_Name = divName;
                }
            }

            // The padding must be consumed before the argument records, or every following
            // argument and graphic would be read from the wrong offset.
            br.ReadPadding();
            if (numArgs > 0)
            {
                m_Arguments = new SolmetorFunctionArg[numArgs];
                for (int i = 0; i < m_Arguments.Length; i++)
                {
                    m_Arguments[i] = new SolmetorFunctionArg(i, m_Resources);
                    m_Arguments[i].ReadBinary(br);
                }
            }

            if (numGraphics > 0)
            {
                m_Graphics = new SolmetorFunctionGraphic[numGraphics];
                for (int i = 0; i < m_Graphics.Length; i++)
                {
                    m_Graphics[i] = new SolmetorFunctionGraphic(i);
                    m_Graphics[i].ReadBinary(br);
                }
            }
        }

        internal int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        /////////////////////////////////////////////////////////////////////////
        // Identity
        /////////////////////////////////////////////////////////////////////////

        private const UInt32 FF_STRUCT = 0x00000001;
        private const UInt32 FF_NOLIST = 0x00000002;
        private const UInt32 FF_ALLOCED = 0x00000008;
        private const UInt32 FF_CIRCULAR = 0x00000010;
        private const UInt32 FF_NOPROPSHEET = 0x00000020;
        private const UInt32 FF_NOEDIT = 0x00000040;
        private const UInt32 FF_DIVIDER = 0x00000080;
        private const UInt32 FF_STRFUNC = 0x00000100;
        private const UInt32 FF_OVERLOAD = 0x00000200;
        private const UInt32 FF_ERROK = 0x00000400;
        private const UInt32 FF_DISABLE = 0x00000800;
        private const UInt32 FF_CLOCKED = 0x00001000;
        private const UInt32 FF_ERRFREE = 0x00004000;
        private const UInt32 FF_DLGM = 0x00040000;
        private const UInt32 FF_DEL = 0x00080000;
        private const UInt32 FF_BUTTON = 0x00100000;
        private const UInt32 FF_SET = 0x00400000;
        private const UInt32 FF_WHITE_BAL = 0x00800000;
        private const UInt32 FF_TRAIN = 0x01000000;
        private const UInt32 FF_VARIANT = 0x04000000;
        private const UInt32 FF_LOW = 0x08000000;
        private const UInt32 FF_HIGH = 0x10000000;
        private const UInt32 FF_OUTPUT = 0x20000000;
        private const UInt32 FF_EVENT = 0x40000000;
        private const UInt32 FF_CTRL = 0x80000000;
        private const UInt32 FF_NONDIV = 0xFFFFFF77;
        private const UInt32 FF_END = 0xFFFFFF78;

        /// <summary>
        /// The evaluator name of this function.
        /// </summary>
        public String Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// The English language (original) name of the function.  This
        /// provides an identity that is more stable than the user visible / localized
        /// name
        /// </summary>
        public String EnglishName
        {
            get { return m_EnglishName; }
        }

        /// <summary>
        /// The name shown to the user (the evaluator name, localized where the function has one).
        /// </summary>
        public String DisplayName
        {
            get { return m_Name; }
        }

        /// <summary>
        /// Get the help keyword for this function
        /// </summary>
        public string HelpKeyword
        {
            get
            {
                string keyword = this.EnglishName;
                // Names starting with a comparison sign share one operators help keyword.
                if (keyword.StartsWith("<") || keyword.StartsWith(">") || keyword.StartsWith("="))
                {
                    keyword = InSight.Resources.InSight.Function_Operators;
                }
                else
                {
                    keyword = keyword.Replace('/', '_');
                    keyword = keyword.Replace(' ', '_');
                }

                string str = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    string.Format(InSight.Resources.InSight.Function_HelpKeyword, keyword));

                return str;
            }
        }


        /// <summary>
        /// Get the name of the function
        /// </summary>
        /// <returns>the friendly name of the function</returns>
        public override string ToString()
        {
            return this.Name;
        }

        /////////////////////////////////////////////////////////////////////////
        // Control / Status
        /////////////////////////////////////////////////////////////////////////

        internal int NumberOfParams
        {
            get { return m_NumParams; }
        }

        /// <summary>
        /// The number of function arguments associated with this function
        /// </summary>
        public int NumberOfArgs
        {
            get
            {
                int n = 0;
                if (m_Arguments != null)
                {
                    n = m_Arguments.Length;
                }

                return n;
            }
        }

        /// <summary>
        /// The maximum number of variable arguments this function accepts.
        /// </summary>
        public int MaxNumberOfArgs
        {
            get { return m_VarArgMax; }
        }

        /// <summary>
        /// True if it takes a variable number of args AND all following
        /// args must be the same type.
        /// </summary>
        public bool VariableArgumentList
        {
            get { return (this.NumberOfParams < 0); }
        }


        /// <summary>
        /// The number of graphic elements that can be associated with this function
        /// </summary>
        public int NumberOfGraphics
        {
            get
            {
                int g = 0;
                if (m_Graphics != null)
                {
                    g = m_Graphics.Length;
                }

                return g;
            }
        }

        /// <summary>
        /// True if this is a train function
        /// </summary>
        public bool Train
        {
            get { return (m_Flags & FF_TRAIN) != 0; }
        }

        /// <summary>
        /// True if this is a white balance function
        /// </summary>
        public bool WhiteBalance
        {
            get { return (m_Flags & FF_WHITE_BAL) != 0; }
        }

        /// <summary>
        /// True if the function has a friendly user interface, typically a
        /// dialog box.
        /// </summary>
        public bool Button
        {
            get { return (m_Flags & FF_BUTTON) != 0; }
        }

        /// <summary>
        /// True if this is the special acquisition function
        /// </summary>
        public bool AcquireImage
        {
            get { return (this.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals("acquireimage")); }
        }

        /// <summary>
        /// True if this is a function operator
        /// </summary>
        public bool Operator
        {
            get
            {
                // Throws on an empty name.
                char firstChar = m_Name[0];

                // Function names start with a letter or an underscore; anything else is an operator.
                if (char.IsLetter(firstChar) || firstChar == '_')
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// True if the function takes string values as input (such as search.trainPattern)
        /// </summary>
        public bool StringFunction
        {
            get { return (m_Flags & FF_STRFUNC) != 0; }
        }

        /// <summary>
        /// True if this is a compound structure / complex value.
        /// </summary>
        public bool Structure
        {
            get { return (m_Flags & FF_STRUCT) != 0; }
        }


        internal bool ErrFree
        {
            get { return (m_Flags & FF_ERRFREE) != 0; }
        }

        /// <summary>
        /// True if this function is allowed in a dialog
        /// </summary>
        public bool AllowedInDialog
        {
            get { return (m_Flags & FF_DLGM) != 0; }
        }

        internal bool SheetOnly
        {
            get { return !this.AllowedInDialog; }
        }


        /// <summary>
        /// True if this function only produces a named output and has little intrinsic value
        /// </summary>
        public bool Divider
        {
            get { return (m_Flags & FF_DIVIDER) != 0; }
        }

        /// <summary>
        /// True if the function can be seen in the spreadsheet user interface
        /// </summary>
        public bool Listed
        {
            get { return ((m_Flags & FF_NOLIST) == 0); }
        }

        /// <summary>
        /// True if the function is available for the current sensor
        /// </summary>
        public bool Enabled
        {
            // Disabled only when all four of these flags are set together; any one of them alone
            // still leaves the function enabled.
            get { return !((m_Flags & (FF_NOLIST | FF_NOPROPSHEET | FF_NOEDIT | FF_DISABLE)) == (FF_NOLIST | FF_NOPROPSHEET | FF_NOEDIT | FF_DISABLE)); }
        }


        /// <summary>
        /// True if this function can be accessed with a property sheet when only
        /// selecting the function name.
        /// </summary>
        public bool PropertySheetEdit
        {
            get
            {
                Type editDialog = this.EditDialog;
                if (editDialog != null)
                {
                    return true;
                }
                else
                {
                    return (((m_Flags & FF_NOPROPSHEET) == 0) && (this.NumberOfArgs > 0));
                }
            }
        }

        /// <summary>
        /// The property sheet dialog that should open for this function
        /// </summary>
        public Type EditDialog
        {
            // Names are lower-cased both here and in AddEditDialog, so the lookup ignores case.
            // The registry is static and shared by all functions.
            get { return (Type)sEditDialogs[Name.ToLower()]; }
        }

        /// <summary>
        /// Associate the Type for a dialog with a given function by name
        /// </summary>
        /// <param name="functionName"></param>
        /// <param name="type"></param>
        public static void AddEditDialog(string functionName, System.Type type)
        {
            string name = functionName.ToLower();
            if (sEditDialogs.Contains(name))
            {
                sEditDialogs[name] = type;
            }
            else
            {
                sEditDialogs.Add(name, type);
            }
        }


        /////////////////////////////////////////////////////////////////////////
        // Function Help
        /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Get help on this function
        /// </summary>
        public String Help
        {
            get { return m_Resources.GetString(m_HelpID); }
        }

        /// <summary>
        /// The HelpID associated with the function help
        /// </summary>
        internal short HelpID
        {
            get { return m_HelpID; }
        }

        /////////////////////////////////////////////////////////////////////////
        // Arguments
        /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Get an argument for help by index
        /// </summary>
        /// <param name="index">The index (0 based) of the argument to get</param>
        /// <returns>The function argument at the specified index</returns>
        public SolmetorFunctionArg GetArg(int index)
        {
            SolmetorFunctionArg arg = null;

            if (m_Arguments != null && index >= 0)
            {
                // Remap the index if the function has unlimited arguments
                if (m_NumParams < 0)
                {
                    // A negative parameter count marks a variable argument list; its magnitude is
                    // the number of fixed leading arguments. With -3, indexes 0 to 2 are fixed and
                    // index 3 onward falls into the variable range.
                    int paramOffset = -m_NumParams;

                    if (index >= paramOffset)
                    {
                        // Unbounded arguments
                        if (m_VarArgDefault > 0)
                        {
                            // A non-zero variable-argument default redirects every variable index
                            // to that one argument description. With a default of 4, indexes 3, 9
                            // and 50 all return argument 4.
                            index = m_VarArgDefault;
                        }
                        else if (m_VarArgMax <= 0 || index >= m_VarArgMax)
                        {
                            // With no maximum, or an index at or past the maximum, the index is
                            // clamped to the last fixed argument. With -3 and no maximum, index 7
                            // returns argument 2.
                            index = paramOffset - 1;
                        }
                        // else we have an explicit max value and its less than the paramOffset or we do not
                        // have an explicit max value and the index is before the var args range.
                    }
                }

                // This bound check still applies after remapping, so a default or offset beyond
                // the stored arguments yields null instead of throwing.
                if (index < this.NumberOfArgs)
                {
                    arg = m_Arguments[index];
                }
            }

            return arg;
        }

        /// <summary>
        /// Retrieve the collection of arguments for this function
        /// </summary>
        public IEnumerable<SolmetorFunctionArg> Arguments
        {
            get
            {
                if (m_Arguments != null)
                {
                    foreach (SolmetorFunctionArg arg in m_Arguments)
                    {
                        yield return arg;
                    }
                }
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Graphic Help
        /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Get a function graphic by index
        /// </summary>
        /// <param name="index">The index of the graphic (0) based to get</param>
        /// <returns>The function graphic at the specified index</returns>
        public SolmetorFunctionGraphic GetGraphic(int index)
        {
            if (m_Graphics != null && index >= 0 && index < this.NumberOfGraphics)
            {
                return m_Graphics[index];
            }
            else
            {
                return null;
            }
        }

    }


    /// <summary>
    /// An individual argument into a function which facilitates pulling the argument type
    /// and binding limitations
    /// </summary>
    [ComVisible(false), Serializable]
    public sealed class SolmetorFunctionArg
    {
        private readonly SolmetorResourceText m_Resources;
        private readonly int m_Index;
        private Int32 m_DefaultVal;
        private float m_MinVal;
        private float m_MaxVal;
        private Int32 m_NameID;
        private int m_Flags;
        private int m_HelpID;
        private SolmetorFunctionArgEnum[] m_Enums;


        ///////////////////////////////////////////////////////////////////////
        // Construction
        ///////////////////////////////////////////////////////////////////////

        internal SolmetorFunctionArg(int index, SolmetorResourceText resources)
        {
            m_Index = index;
            m_Resources = resources;
        }


        ///////////////////////////////////////////////////////////////////////
        // Deserialization
        ///////////////////////////////////////////////////////////////////////

        internal void ReadBinary(IspReader br)
        {
            m_DefaultVal = br.ReadInt32();
            m_MinVal = br.ReadSingle();
            m_MaxVal = br.ReadSingle();
            m_NameID = br.ReadInt32();
            m_Flags = br.ReadInt32();
            m_HelpID = br.ReadInt32();

            // String arguments carry an inline label in the stream. It is read and discarded only
            // to keep the reader aligned.
            if (this.StringArg)
            {
                string s = br.ReadLabel();
#pragma warning disable 0219
                br.ReadPadding();
#pragma warning restore 0219
            }

            if (this.EnumArg)
            {
                int enums = br.ReadInt32();
                if (enums > 0)
                {
                    m_Enums = new SolmetorFunctionArgEnum[enums];
                    for (int i = 0; i < m_Enums.Length; i++)
                    {
                        m_Enums[i] = new SolmetorFunctionArgEnum(m_Resources);
                        m_Enums[i].ReadBinary(br);
                    }
                }

#pragma warning disable 0219
                // These two words follow the enum table in the stream and are read only to advance
                // past it.
                int shouldMatch = br.ReadInt32();
                int pad = br.ReadInt32();
#pragma warning restore 0219
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Identity
        /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets the enumeration information when this is an enum type 
        /// argument.
        /// </summary>
        public SolmetorFunctionArgEnum[] Enums
        {
            get { return m_Enums; }
        }

        /// <summary>
        /// Get the index of this argument (0 based).
        /// </summary>
        public int Index
        {
            get { return m_Index; }
        }

        /// <summary>
        /// The type of argument 
        /// </summary>
        public SolmetorFunctionArgTypes Type
        {
            get { return (SolmetorFunctionArgTypes)(m_Flags & C_ARG_TYPE_MASK); }
        }

        internal bool StringArg
        {
            get { return this.Type == SolmetorFunctionArgTypes.String; }
        }

        internal bool EnumArg
        {
            get { return this.Type == SolmetorFunctionArgTypes.Enum; }
        }

        /// <summary>
        /// The default value of the argument
        /// </summary>
        public Int32 DefaultValue
        {
            get { return m_DefaultVal; }
        }

        internal bool AllowStringFunction
        {
            get { return (m_Flags & C_ARG_STRFUNC) != 0; }
        }

        internal bool AllowCellRange
        {
            get { return (m_Flags & C_ARG_CELLRANGE) != 0; }
        }

        internal bool AllowVarArgs
        {
            get { return (m_Flags & C_ARG_VAR_ARGS) != 0; }
        }

        internal bool AllowZero
        {
            get { return (m_Flags & C_ARG_ALLOW0) != 0; }
        }

        internal bool AllowReference
        {
            get
            {
                bool allow = false;
                if (!this.Constant)
                {
                    allow = true;
                }

                return allow;
            }
        }

        internal bool AbsoluteReferenceByDefault
        {
            get
            {
                bool result = false;
                switch (this.Type)
                {
                    // Image arguments always default to an absolute reference, whatever the
                    // absolute flag says.
                    case SolmetorFunctionArgTypes.Image:
                        // Image acquisition functions
                        result = true;
                        break;
                    case SolmetorFunctionArgTypes.Model:
                    default:
                        result = this.AbsoluteReference;
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// If true, this value is constant and must be fixed. 
        /// </summary>
        public bool Constant
        {
            get { return (m_Flags & C_ARG_CONST) != 0; }
        }


        /// <summary>
        /// If true, this value cannot be a constant and must be a reference
        /// </summary>
        public bool CanOnlyBeReference
        {
            get { return this.Type == SolmetorFunctionArgTypes.Image || this.Type == SolmetorFunctionArgTypes.Model || this.Type == SolmetorFunctionArgTypes.Cell; }
        }

        private bool AbsoluteReference
        {
            get { return (m_Flags & C_ARG_ABS) != 0; }
        }

        /// <summary>
        /// True if this is an enumeration type argument and the evaluator must look up the 
        /// enumerations for friendly names as opposed to reading them jointly with this function.
        /// </summary>
        public bool SystemEnum
        {
            get { return (m_Flags & C_ARG_SYS_ENUM) != 0; }
        }

        /// <summary>
        /// True if this is the first argument in a structure.
        /// </summary>
        public bool FirstChild
        {
            get { return (m_Flags & C_ARG_FIRST) != 0; }
        }

        /// <summary>
        /// True if the user interface associated with this argument should use a dialog button.
        /// This is especially useful for complex arguments that are color models
        /// or threshold parameter lists.
        /// </summary>
        public bool UseButton
        {
            get { return (m_Flags & C_ARG_USE_BUTTON) != 0; }
        }

        /// <summary>
        /// True if this is last argument of a structure / varargs set.
        /// </summary>
        public bool LastChild
        {
            get { return (m_Flags & C_ARG_LAST) != 0; }
        }

        /// <summary>
        /// True if this argument is a password
        /// </summary>
        public bool Password
        {
            get { return (m_Flags & C_ARG_PASSWORD) != 0; }
        }


        /// <summary>
        /// Gets the localized name of the argument.
        /// </summary>
        public String Name
        {
            get
            {
                string argName = m_Resources.GetString(m_NameID);
                if (this.FirstChild)
                {
                    // For a first child, the name resource holds "summary<TAB>name"; only the part
                    // after the tab is shown here, and SummaryName returns the part before it.
                    int nameTrim = argName.IndexOf("\t");
                    if (nameTrim != -1)
                    {
                        argName = argName.Substring(nameTrim + 1);
                    }
                }

                return argName;
            }
        }

        /// <summary>
        /// Gets the resource ID of the argument's name.
        /// </summary>
        public int NameID
        {
            get { return m_NameID; }
        }


        /// <summary>
        /// Gets the help for the argument.
        /// </summary>
        public String Help
        {
            // The low 16 bits hold the per-argument help resource ID, and the high 16 bits hold
            // the summary help ID that SummaryHelp reads. For 0x00050012, help is resource 0x12
            // and summary help is resource 5.
            get { return m_Resources.GetString(m_HelpID & 0xFFFF); }
        }

        /// <summary>
        /// Gets the resource ID of the argument's help.
        /// </summary>
        public int HelpID
        {
            get { return m_HelpID; }
        }

        /// <summary>
        /// Gets the localized summary name of the argument if there is 
        /// a summary name.  This is used in threshold summary displays.
        /// </summary>
        public String SummaryName
        {
            get
            {
                string argName = null;
                if (this.FirstChild)
                {
                    argName = m_Resources.GetString(m_NameID);
                    int nameTrim = argName.IndexOf("\t");
                    if (nameTrim != -1)
                    {
                        argName = argName.Substring(0, nameTrim);
                    }
                }
                return argName;
            }
        }


        /// <summary>
        /// Gets the summary help of the argument if there a summary help.  This is help without a specific
        /// threshold association.
        /// </summary>
        public String SummaryHelp
        {
            get
            {
                string argHelp = null;
                if (this.FirstChild)
                {
                    // The shift is arithmetic on a signed int, so a help ID with the top bit set
                    // gives a negative resource ID.
                    argHelp = m_Resources.GetString(m_HelpID >> 16);
                }
                return argHelp;
            }
        }


        /////////////////////////////////////////////////////////////////////////
        // Bounds
        /////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// The minimum value for this argument
        /// </summary>
        public float MinVal
        {
            get { return m_MinVal; }
        }

        /// <summary>
        /// The maximum value for this argument
        /// </summary>
        public float MaxVal
        {
            get { return m_MaxVal; }
        }

        /////////////////////////////////////////////////////////////////////////
        // Constant Values
        /////////////////////////////////////////////////////////////////////////

        // Data type
        private const Int32 C_ARG_TYPE_MASK = (0x000000FF);
        private const Int32 C_ARG_RC = (0x00000100);
        private const Int32 C_ARG_CONST = (0x00040000);
        private const Int32 C_ARG_CELLRANGE = (0x00080000);

        // Sub argument additional info
        private const Int32 C_ARG_FIRST = (0x00010000);
        private const Int32 C_ARG_LAST = (0x00020000);

        // Restrictions for references
        private const Int32 C_ARG_REL = (0x00100000);
        private const Int32 C_ARG_ABS = (0x00200000);
        private const Int32 C_ARG_GRAPH = (0x00400000);
        private const Int32 C_ARG_STRFUNC = (0x00800000);
        private const Int32 C_ARG_USE_BUTTON = (0x01000000);
        private const Int32 C_ARG_FILENAME = (0x02000000);
        private const Int32 C_ARG_VAR_ARGS = (0x04000000);
        private const Int32 C_ARG_SYS_ENUM = (0x08000000);
        private const Int32 C_ARG_PASSWORD = (0x20000000);
        private const Int32 C_ARG_ALLOW0 = (0x40000000);
    }
}
