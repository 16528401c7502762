namespace Cognex.VisionPro
{
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;
    using System.Text;
    using System.ComponentModel;
    // ****************************************************************

    /// <summary>
    /// Used with the CogObjectInsertedEvent and CogObjectRemovedEvent events.
    /// </summary>
    /// <remarks>For internal use only.</remarks>
    public class CogChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructs a CogChangedEventArgs from the state flags.
        /// </summary>
        /// <param name="stateFlags"></param>
        public CogChangedEventArgs(long stateFlags)
        {
            StateFlags = stateFlags;
        }

        /// <summary>
        /// The state flags associated with the state change.
        /// </summary>
        public readonly long StateFlags;

        /// <summary>
        /// Returns the corresponding names of the flags in the StateFlags property.
        /// An empty string is returned if there are no state flags.
        /// </summary>
        /// <remarks>
        /// This method should not be called very often since it uses reflection.
        /// The free functions are recommended.
        /// </remarks>
        /// <param name="sender">A pointer to the object that was changed.</param>
        /// <returns>A string containing the ORed flags in the string state flags that have been set.</returns>
        public string GetStateFlagNames(object sender)
        {
            // Uses the runtime type of sender, so flags declared by derived classes are included;
            // a null sender throws NullReferenceException.
            return GetStateFlagNames(sender.GetType(), this.StateFlags);
        }

        /// <summary>
        /// Returns the names of the state flags in the StateFlags property.
        /// An empty string is returned if there are no state flags.
        /// </summary>
        /// <remarks>
        /// This method should not be called very often since it uses reflection.
        /// The free functions are recommended.
        /// </remarks>
        /// <param name="senderType">System type of the object which was changed.</param>
        /// <param name="stateFlags">The state flags value for which the flag names are to be retrieved.</param>
        /// <returns>A string containing the ORed flags in the string state flags that have been set.</returns>
        public static string GetStateFlagNames(Type senderType, long stateFlags)
        {
            StringBuilder sb = new StringBuilder();
            // FlattenHierarchy brings in public static fields declared on base classes, so a
            // derived type's names include the flags of its ancestors. Private constants such as
            // Sf0 are never matched.
            FieldInfo[] myfields = senderType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            bool found = false;
            for (int i = 0; i < myfields.Length; i++)
            {
                FieldInfo fi = myfields[i];
                // look for fields in domain assembly whose name begins with "Sf" and of type long
                if (fi.Name.StartsWith("Sf") && (fi.FieldType == typeof(long)))
                {
                    long flags = (long)fi.GetValue(null);
                    // A flag is listed when it shares any bit with stateFlags. With the flags of
                    // CogFeatureCrsp, stateFlags = 5 yields "SfImageX|SfPhysicalX". A field whose
                    // value is 0 is never listed.
                    if ((stateFlags & flags) != 0)
                    {
                        // The separator goes only between names, so one match has no leading "|"
                        // and no match gives an empty string.
                        if (found)
                            sb.Append("|");
                        sb.Append(fi.Name);
                        found = true;
                    }
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Stores the state flags for a CogStateFlags object.
    /// </summary>
    /// <remarks>For internal development use only.</remarks>
    public class StateFlagsCollection : System.Collections.ICollection
    {
        private Hashtable _sf;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objType"></param>
        public StateFlagsCollection(Type objType)
        {
            _sf = new Hashtable(23);
            // Same lookup rules as GetStateFlagNames: public static long fields starting with
            // "Sf", including inherited ones.
            FieldInfo[] myfields = objType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
            foreach (FieldInfo fi in myfields)
            {
                // look for fields in domain assembly whose name begins with "Sf" and of type long
                if (fi.Name.StartsWith("Sf") && (fi.FieldType == typeof(long)))
                {
                    // add the state flag name (without the "Sf" prefix) and value to the hash table
                    _sf.Add(fi.Name.Substring(2), (long)fi.GetValue(null));
                }
            }
        }

        /// <summary>
        /// Gets the value of the flag specified by the string name.
        /// </summary>
        public long this[string statename]
        {
            get
            {
                object obj = _sf[statename];
                // An unknown name returns 0 rather than throwing, so 0 means both "no such flag"
                // and a flag whose value is zero.
                return obj != null ? (long)obj : (long)0;
            }
        }

        /// <summary>
        /// Gets the state flag names.
        /// </summary>
        public string[] Names
        {
            get
            {
                // Names and Flags each enumerate the same unchanged Hashtable, so corresponding
                // indexes pair a name with its value. Neither array follows declaration order.
                int n = _sf.Keys.Count;
                int i = 0;
                string[] names = new string[n];
                foreach (string name in _sf.Keys)
                    names[i++] = name;
                return names;
            }
        }

        /// <summary>
        /// Gets the state flag values.
        /// </summary>
        public long[] Flags
        {
            get
            {
                int n = _sf.Values.Count;
                int i = 0;
                long[] flags = new long[n];
                foreach (long flag in _sf.Values)
                    flags[i++] = flag;
                return flags;
            }
        }

        #region ICollection interface
        public bool IsSynchronized { get { return _sf.IsSynchronized; } }
        public int Count { get { return _sf.Count; } }
        /// <summary>
        /// Copies Hashtable entries, so the array receives DictionaryEntry items and not bare names
        /// or values.
        /// </summary>
        public void CopyTo(System.Array array, int index) { _sf.CopyTo(array, index); }
        public object SyncRoot { get { return _sf.SyncRoot; } }
        #endregion

        #region IEnumerable interface
        /// <summary>
        /// Enumerates DictionaryEntry items whose keys are names without the prefix and whose
        /// values are boxed longs.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator() { return _sf.GetEnumerator(); }
        #endregion
    }
}
namespace Cognex.VisionPro
{
    using System;

    // ****************************************************************
    // CogColor
    // ****************************************************************
    /// <summary>
    /// Represents an RGB or RGBA color in the range [0..1] for each color component
    /// represented by a float.
    /// </summary>
    /// <remarks>
    /// The struct is immutable: its components are exposed through read-only properties.
    ///
    /// While we could define CogColor4F to taken floats in the range 0..255, people would
    /// have different ides of what that means (some would think we actually meant 255 and
    /// others would think they entered 1.0
    /// </remarks>

    [Serializable]
    public struct CogColor4F
    {
        private float mAlpha;
        private float mRed;
        private float mGreen;
        private float mBlue;

        /// <summary>
        /// Gets the float alpha channel.
        /// </summary>
        public float Alpha { get { return mAlpha; } }

        /// <summary>
        /// Gets the float red channel.
        /// </summary>
        public float Red { get { return mRed; } }

        /// <summary>
        /// Gets the float blue channel.
        /// </summary>
        public float Blue { get { return mBlue; } }

        /// <summary>
        /// Gets the float green channel.
        /// </summary>
        public float Green { get { return mGreen; } }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="a">Float alpha value [0..1].</param>
        /// <param name="r">Float red value [0..1].</param>
        /// <param name="g">Float green value [0..1].</param>
        /// <param name="b">Float blue value [0..1].</param>
        public CogColor4F(float a, float r, float g, float b)
        {
            // A struct constructor has to assign every field before calling an instance method, so
            // the fields are set first and then overwritten by the clamped values.
            mAlpha = 1.0f;
            mRed = 1.0f;
            mGreen = 1.0f;
            mBlue = 1.0f;
            // Out-of-range inputs are clamped, not rejected: -0.5 becomes 0 and 1.5 becomes 1. NaN
            // fails both comparisons and passes through unchanged.
            mAlpha = checkRange(a);
            mRed = checkRange(r);
            mGreen = checkRange(g);
            mBlue = checkRange(b);
        }

        /// <summary>
        /// With these literal arguments, overload resolution picks the byte overload with alpha
        /// 255, giving a fully opaque colour.
        /// </summary>
        public CogColor4F(byte r, byte g, byte b) : this(255, r, g, b)
        {
        }

        public CogColor4F(byte a, byte r, byte g, byte b)
        {
            // Bytes always map into [0..1] without clamping. For example, 128 becomes about 0.502.
            mAlpha = a / 255.0f;
            mRed = r / 255.0f;
            mGreen = g / 255.0f;
            mBlue = b / 255.0f;
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="color">Color specified as a 32-bit integer: low order byte is red, 2nd low is green, 3rd low is blue, high order byte is ignored (use opacity instead).</param>
        /// <param name="opacity">Float (0..1) to be used for the alpha channel: default is 1 (fully opaque).</param>
        public CogColor4F(int color, float opacity = 1.0f)
        {
            // The cast to uint keeps the bit pattern, so a negative int such as 0xFF00FF00 still
            // unpacks its channels.
            uint c = (uint)color;
            // Red comes from the low byte. For 0x00336699: red 0x99 (153, about 0.6), green 0x66
            // (102, 0.4), blue 0x33 (51, 0.2). The high byte is discarded.
            mRed = (Byte)(c & 0xff);
            mGreen = (Byte)((c & 0xff00) >> 8);
            mBlue = (Byte)((c & 0xff0000) >> 16);
            mRed /= 255.0f;
            mGreen /= 255.0f;
            mBlue /= 255.0f;
            // Alpha must be assigned before checkRange is called as an instance method; the
            // opacity argument then replaces it.
            mAlpha = 1.0f;
            mAlpha = checkRange(opacity);
        }


        /// <summary>
        /// Prints float components. Color(1, 1, 0, 0) appears as "A:1, R:1, G:0, B:0".
        /// </summary>
        public override string ToString()
        {
            return string.Format("A:{0}, R:{1}, G:{2}, B:{3}", Alpha, Red, Green, Blue);
        }

        private float checkRange(float val)
        {
            if (val < 0)
                return 0;
            else if (val > 1)
                return 1;
            else
                return val;
        }

    }
}
namespace Cognex.VisionPro
{
    using System;
    using System.Reflection;
    using System.Collections;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;

    /// <summary>
    /// The CogFeatureCrsp class represents a point in imager coordinates and its corresponding
    /// point in physical coordinates. Objects of this type are generated by the CogCalibNPointToNPoint 
    /// class during calibration and are usually passed to at least one other object during this 
    /// calibration process before being stored. 
    /// </summary>
    [Serializable()]
    public class CogFeatureCrsp : CogSerializableChangedEventBase
    {
        private double mImageX;
        private double mImageY;
        private double mPhysicalX;
        private double mPhysicalY;

        // by convention, Sf0 is always 1; the flags are still contiguous
        private const long Sf0 = 1;
        /// <summary>
        /// Each flag is a distinct bit, so several changes can be ORed into a single value.
        /// SfImageX is 1, the same value as Sf0.
        /// </summary>
        public const long SfImageX = 1;
        public const long SfImageY = 2;
        public const long SfPhysicalX = 4;
        public const long SfPhysicalY = 8;

        // SfNextSf is used by derived classes to determine the
        // state flags that they will use
        protected const long SfNextSf = 16;

        /// <summary>
        /// Constructs a CogFeatureCrsp by setting all fields to zero. 
        /// </summary>
        public CogFeatureCrsp()
        {
            mImageX = 0;
            mImageY = 0;
            mPhysicalX = 0;
            mPhysicalY = 0;
        }


        /// <summary>
        /// Constructs a CogFeatureCrsp by setting it to input values.
        /// </summary>
        /// <param name="imageX">Imager X coordinate in imager coordinates.</param>
        /// <param name="imageY">Imager Y coordinate in imager coordinates.</param>
        /// <param name="physicalX">Calibrated X coordinate in physical coordinates.</param>
        /// <param name="physicalY">Calibrated Y coordinate in physical coordinates.</param>
        public CogFeatureCrsp(double imageX, double imageY, double physicalX, double physicalY)
        {
            mImageX = imageX;
            mImageY = imageY;
            mPhysicalX = physicalX;
            mPhysicalY = physicalY;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to be copied.</param>
        public CogFeatureCrsp(CogFeatureCrsp other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            mImageX = other.mImageX;
            mImageY = other.mImageY;
            mPhysicalX = other.mPhysicalX;
            mPhysicalY = other.mPhysicalY;
        }

        /// <summary>
        /// Gets and sets the imager X coordinate of the image feature point.
        /// </summary>
        public double ImageX
        {
            get { return mImageX; }
            set
            {
                // The event fires only on an actual change, so setting the same value raises
                // nothing. Because NaN never equals itself, assigning NaN raises Changed every
                // time.
                if (value != mImageX)
                {
                    mImageX = value;
                    OnChanged(SfImageX);
                }
            }
        }

        /// <summary>
        /// Gets and sets the imager Y coordinate of the image feature point.
        /// </summary>
        public double ImageY
        {
            get { return mImageY; }
            set
            {
                if (value != mImageY)
                {
                    mImageY = value;
                    OnChanged(SfImageY);
                }
            }
        }

        /// <summary>
        /// Gets and sets the calibrated physical X coordinate of the calibrated feature point.
        /// </summary>
        public double PhysicalX
        {
            get { return mPhysicalX; }
            set
            {
                if (value != mPhysicalX)
                {
                    mPhysicalX = value;
                    OnChanged(SfPhysicalX);
                }
            }
        }

        /// <summary>
        /// Gets and sets the calibrated physical Y coordinate of the calibrated feature point.
        /// </summary>
        public double PhysicalY
        {
            get { return mPhysicalY; }
            set
            {
                if (value != mPhysicalY)
                {
                    mPhysicalY = value;
                    OnChanged(SfPhysicalY);
                }
            }
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeatureCrsp(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
        }

        #endregion
    }
    [Serializable()]
    public class CogFeatureCrspsMCameras : CogSerializableCollectionBase<CogFeatureCrsps>
    {
        public CogFeatureCrspsMCameras()
        {
        }

        /// <summary>
        /// This is a deep copy: each inner CogFeatureCrsps is copied, so changes to the copy leave
        /// other untouched. Count is read once before the loop.
        /// </summary>
        public CogFeatureCrspsMCameras(CogFeatureCrspsMCameras other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeatureCrsps(other[i]));
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeatureCrspsMCameras(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }

        #endregion
    }


    [Serializable()]
    public class CogFeatureCrspsMCamerasNPoses : CogSerializableCollectionBase<CogFeatureCrspsMCameras>
    {
        public CogFeatureCrspsMCamerasNPoses()
        {
        }

        /// <summary>
        /// Copies each per-pose collection in depth through the per-camera copy constructor.
        /// </summary>
        public CogFeatureCrspsMCamerasNPoses(CogFeatureCrspsMCamerasNPoses other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeatureCrspsMCameras(other[i]));
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeatureCrspsMCamerasNPoses(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }

        #endregion
    }
    /// <summary>
    /// The CogFeaturePosition class specifies a (position) X value, (position) Y value
    /// and a boolean valid value that can specify the accuracy of the position.
    /// Objects of this type are produced by CogCalibrateGrid class during the 
    /// grid feature extraction process. This object exists only so that the
    /// independent library is able to report the feature positions that remain after
    /// clustering, but are declared as invalid during the pose optimization process.
    /// </summary>
    [Serializable()]
    public class CogFeaturePosition : CogSerializableChangedEventBase
    {
        private double mX;
        private double mY;
        private bool mValid;

        // by convention, Sf0 is always 1; the flags are still contiguous
        private const long Sf0 = 1;
        /// <summary>
        /// SfX has the same value as the private Sf0. SfNextSf (8) is the first bit available to
        /// derived classes.
        /// </summary>
        public const long SfX = 1;
        public const long SfY = 2;
        public const long SfValid = 4;

        // SfNextSf is used by derived classes to determine the
        // state flags that they will use
        protected const long SfNextSf = 8;


        /// <summary>
        /// Constructs the CogFeaturePosition by setting all values to zero.
        /// </summary>
        public CogFeaturePosition()
        {
            mX = 0;
            mY = 0;
            // A position built with the default constructor is not valid until Valid is set.
            mValid = false;
        }

        /// <summary>
        /// Constructs to feature position by setting to user values.
        /// </summary>
        /// <param name="X">X value assigned to X member of the feature position.</param>
        /// <param name="Y">Y value assigned to Y member of the feature position.</param>
        /// <param name="valid">The valid value assigned to the valid flag.</param>
        public CogFeaturePosition(double X, double Y, bool valid)
        {
            mX = X;
            mY = Y;
            mValid = valid;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other">The object to be copied.</param>
        public CogFeaturePosition(CogFeaturePosition other)
        {
            if (other == null)
                throw new ArgumentNullException("other");

            mX = other.mX;
            mY = other.mY;
            mValid = other.mValid;
        }

        /// <summary>
        /// Gets and sets the X position.
        /// </summary>
        public double X
        {
            get { return mX; }
            set
            {
                // Nothing is raised when the value is unchanged; NaN still counts as a change on
                // every assignment.
                if (value != mX)
                {
                    mX = value;
                    OnChanged(SfX);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Y position.
        /// </summary>
        public double Y
        {
            get { return mY; }
            set
            {
                if (value != mY)
                {
                    mY = value;
                    OnChanged(SfY);
                }
            }
        }

        /// <summary>
        /// Gets and sets the valid flag.
        /// </summary>
        public bool Valid
        {
            get { return mValid; }
            set
            {
                // Only a real toggle raises SfValid.
                if (value != mValid)
                {
                    mValid = value;
                    OnChanged(SfValid);
                }
            }
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeaturePosition(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
        }

        #endregion
    }


    [Serializable()]
    public class CogFeaturePositions : CogSerializableCollectionBase<CogFeaturePosition>
    {
        public CogFeaturePositions()
        {
        }

        /// <summary>
        /// Each CogFeaturePosition is copied through its copy constructor, so the new collection
        /// shares no elements with other.
        /// </summary>
        public CogFeaturePositions(CogFeaturePositions other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeaturePosition(other[i]));
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeaturePositions(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
        }

        #endregion
    }


    [Serializable()]
    public class CogFeaturePositionsMCameras : CogSerializableCollectionBase<CogFeaturePositions>
    {
        public CogFeaturePositionsMCameras()
        {
        }

        /// <summary>
        /// Deep copy per camera; an empty source produces an empty collection.
        /// </summary>
        public CogFeaturePositionsMCameras(CogFeaturePositionsMCameras other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeaturePositions(other[i]));
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeaturePositionsMCameras(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }

        #endregion
    }


    [Serializable()]
    public class CogFeaturePositionsMCamerasNPoses : CogSerializableCollectionBase<CogFeaturePositionsMCameras>
    {
        public CogFeaturePositionsMCamerasNPoses()
        {
        }

        /// <summary>
        /// Deep copy per pose, which in turn copies every camera and position below it.
        /// </summary>
        public CogFeaturePositionsMCamerasNPoses(CogFeaturePositionsMCamerasNPoses other)
        {
            if (other == null)
                throw new ArgumentNullException("other");
            int i, l;
            for (i = 0, l = other.Count; i < l; i++)
                Add(new CogFeaturePositionsMCameras(other[i]));
        }

        #region Implementation of ISerializable

        // constructor required by ISerializable (but can't be part of interface since it's protected).
        protected CogFeaturePositionsMCamerasNPoses(SerializationInfo Info, StreamingContext Ctxt)
            : base(Info, Ctxt)
        {
        }

        #endregion
    }
}
namespace Cognex.VisionPro
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// Provides data about the CogCoordinateAxes.SpaceNameChanged() event.
    /// </summary>
    public class CogSpaceAddedEventArgs : System.EventArgs
    {
        private string _newSpaceName;

        /// <summary>
        /// Constructs a new CogSpaceAddedEventArgs out of the given name.
        /// </summary>
        /// <param name="newSpaceName">The new space name.</param>
        public CogSpaceAddedEventArgs(string newSpaceName)
        {
            _newSpaceName = newSpaceName;
        }

        /// <summary>
        /// Gets the name of the space that was inserted.
        /// </summary>
        public string NewSpaceName
        {
            get { return _newSpaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogCoordinateAxes.TreeLoaded() event.
    /// </summary>
    public class CogTreeAddedEventArgs : System.EventArgs
    {
        private string _newSpaceName;

        /// <summary>
        /// Constructs a new CogTreeAddedEventArgs out of the given name.
        /// </summary>
        /// <param name="newSpaceName">The new tree name.</param>
        public CogTreeAddedEventArgs(string newSpaceName)
        {
            _newSpaceName = newSpaceName;
        }

        /// <summary>
        /// Gets the name of the space tree that was inserted.
        /// </summary>
        public string NewSpaceName
        {
            get { return _newSpaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogCoordinateAxes.SpaceNameChanged() event.
    /// </summary>
    public class CogNameChangedEventArgs : System.EventArgs
    {
        private string _oldSpaceName;
        private string _newSpaceName;

        /// <summary>
        /// Constructs a new CogNameChangedEventArgs out of the given names.
        /// </summary>
        /// <param name="oldSpaceName">The old space name.</param>
        /// <param name="newSpaceName">The new space name.</param>
        public CogNameChangedEventArgs(string oldSpaceName, string newSpaceName)
        {
            _oldSpaceName = oldSpaceName;
            _newSpaceName = newSpaceName;
        }

        /// <summary>
        /// Gets the old name of the space whose name was changed.
        /// </summary>
        public string OldSpaceName
        {
            get { return _oldSpaceName; }
        }

        /// <summary>
        /// Gets the new name of the space whose name was changed.
        /// </summary>
        public string NewSpaceName
        {
            get { return _newSpaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogCoordinateAxes.TransformChanged() event.
    /// </summary>
    public class CogTransformChangedEventArgs : System.EventArgs
    {
        private string _spaceName;

        /// <summary>
        /// Constructs a new CogTransformChangedEventArgs out of the given name.
        /// </summary>
        /// <param name="spaceName">The name of the space whose transform was changed.</param>
        public CogTransformChangedEventArgs(string spaceName)
        {
            _spaceName = spaceName;
        }

        /// <summary>
        /// Gets the name of the space whose transform was changed.
        /// </summary>
        public string SpaceName
        {
            get { return _spaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogCoordinateAxes.SubtreeDeleted() event.
    /// </summary>
    public class CogSubtreeDeletedEventArgs : System.EventArgs
    {
        private string _oldSpaceName;

        /// <summary>
        /// Constructs a new CogSubtreeDeletedEventArgs out of the given name.
        /// </summary>
        /// <param name="oldSpaceName">The name of the space at the root of the tree that was deleted.</param>
        public CogSubtreeDeletedEventArgs(string oldSpaceName)
        {
            _oldSpaceName = oldSpaceName;
        }

        /// <summary>
        /// Gets the name of the space at the root of the tree that was deleted.
        /// </summary>
        public string OldSpaceName
        {
            get { return _oldSpaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogCoordinateAxes.SubtreeMoved() event.
    /// </summary>
    public class CogSubtreeMovedEventArgs : System.EventArgs
    {
        private string _oldSpaceName;
        private string _newSpaceName;

        /// <summary>
        /// Constructs a new CogSubtreeMovedEventArgs out of the given names.
        /// </summary>
        /// <param name="oldSpaceName">The name of the space at the root of the tree before it was moved.</param>
        /// <param name="newSpaceName">The name of the space at the root of the tree after it was moved.</param>
        public CogSubtreeMovedEventArgs(string oldSpaceName, string newSpaceName)
        {
            _oldSpaceName = oldSpaceName;
            _newSpaceName = newSpaceName;
        }

        /// <summary>
        /// Gets the name of the space at the root of the tree before it was moved.
        /// </summary>
        public string OldSpaceName
        {
            get { return _oldSpaceName; }
        }

        /// <summary>
        /// Gets the name of the space at the root of the tree after it was moved.
        /// </summary>
        public string NewSpaceName
        {
            get { return _newSpaceName; }
        }
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.InsertedItem event.
    /// </summary>
    public class CogCollectionInsertEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public CogCollectionInsertEventArgs(int index, object value)
        {
            this.Index = index;
            this.Value = value;
        }

        /// <summary>
        /// The index into the container of the newly inserted item.
        /// </summary>
        public readonly int Index;

        /// <summary>
        /// The value of the newly inserted item.
        /// </summary>
        /// <remarks>
        /// This will be null if the collection was empty to begin with and the
        /// event was subsequently fired when the first element was inserted.
        /// </remarks>
        public readonly object Value;
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.RemovedItem event.
    /// </summary>
    public class CogCollectionRemoveEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        public CogCollectionRemoveEventArgs(int index, object value)
        {
            this.Index = index;
            this.Value = value;
        }

        /// <summary>
        /// The index into the collection of the item to be removed.
        /// </summary>
        public readonly int Index;

        /// <summary>
        /// The value of the item to be removed.
        /// </summary>
        public readonly object Value;
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.ReplacedItem event.
    /// </summary>
    public class CogCollectionReplaceEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public CogCollectionReplaceEventArgs(int index, object oldValue, object newValue)
        {
            this.Index = index;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        /// <summary>
        /// The index of the item to replace.
        /// </summary>
        public readonly int Index;

        /// <summary>
        /// The old value of the specified index.
        /// </summary>
        public readonly object OldValue;

        /// <summary>
        /// The new value of the specified index.
        /// </summary>
        public readonly object NewValue;
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.MovedItem event.
    /// </summary>
    public class CogCollectionMoveEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fromIndex"></param>
        /// <param name="toIndex"></param>
        public CogCollectionMoveEventArgs(int fromIndex, int toIndex)
        {
            this.FromIndex = fromIndex;
            this.ToIndex = toIndex;
        }

        /// <summary>
        /// The current index of the item.
        /// </summary>
        public readonly int FromIndex;

        /// <summary>
        /// The new index of the item within the collection.
        /// </summary>
        public readonly int ToIndex;
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.KeyChanged event.
    /// </summary>
    public class CogCollectionKeyChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldKey"></param>
        /// <param name="newKey"></param>
        public CogCollectionKeyChangeEventArgs(int index, object oldKey, object newKey)
        {
            this.Index = index;
            this.OldKey = oldKey;
            this.NewKey = newKey;
        }

        /// <summary>
        /// The index of the item to replace.
        /// </summary>
        public readonly int Index;

        /// <summary>
        /// The old value of the specified index.
        /// </summary>
        public readonly object OldKey;

        /// <summary>
        /// The new value of the specified index.
        /// </summary>
        public readonly object NewKey;
    }

    /// <summary>
    /// Provides data about the CogEnumerableCollection.Changing event.
    /// </summary>
    /// <typeparam name="T">The type of the data in the collection this event relates to.</typeparam>
    public class CogCancelChangingEventArgs<T> : System.ComponentModel.CancelEventArgs
    {
        private T mOldValue;
        private T mNewValue;
        /// <summary>
        /// Set by a handler that cancels the change, letting the caller throw this exception
        /// instead of failing silently.
        /// </summary>
        private System.Exception mEx;

        /// <summary>
        /// Constructor
        /// </summary>
        public CogCancelChangingEventArgs()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cancel"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        public CogCancelChangingEventArgs(bool cancel, T oldValue, T newValue)
            : base(cancel)
        {
            mOldValue = oldValue;
            mNewValue = newValue;
        }

        /// <summary>
        /// The old value within the collection that will be changed if the event is not cancelled.
        /// </summary>
        public T OldValue { get { return mOldValue; } }

        /// <summary>
        /// The new value that will be set if the event is not cancelled.
        /// </summary>
        public T NewValue { get { return mNewValue; } }

        /// <summary>
        /// An optional user exception to be thrown when the event is cancelled.
        /// </summary>
        public System.Exception Exception { get { return mEx; } set { mEx = value; } }
    }

    /// <summary>
    /// A base class for implementing enumerable collections.
    /// </summary>
    /// <typeparam name="T">The type of the items stored in the collection.</typeparam>
    [Serializable]
    public class CogEnumerableCollection<T> : CogSerializableChangedEventBase, System.Collections.Generic.IEnumerable<T>, ICogCollectionEvents
    {
        #region State flags
        // by convention, Sf0 is always 1; the flags are still contiguous
        private const long Sf0 = 1;

        /// <summary>
        /// There was a call to IEnumerable.GetEnumerator().
        /// </summary>
        public const long SfGetEnumerator = 1;

        // SfNextSf is used by derived classes to determine the
        // state flags that they will use
        /// <summary>
        /// Defines the beginning of next shift of flags used by derived classes.
        /// </summary>
        protected const long SfNextSf = 2;
        #endregion

        /// <summary>
        /// Readonly and assigned only in the wrapping constructor. The wrapper has no storage of
        /// its own: enumeration and the events all come from this one object.
        /// </summary>
        private readonly IEnumerable<T> mInnerCollection;
        private readonly ICogCollectionEvents mInnerEventSource;

        /// <summary>
        /// The item is about to be inserted into the collection.
        /// </summary>
        public event CogCollectionInsertEventHandler InsertingItem;

        /// <summary>
        /// The item has been inserted into the collection.
        /// </summary>
        public event CogCollectionInsertEventHandler InsertedItem;

        /// <summary>
        /// The item is about to be removed from the collection.
        /// </summary>
        public event CogCollectionRemoveEventHandler RemovingItem;

        /// <summary>
        /// The item has been removed from from the collection.
        /// </summary>
        public event CogCollectionRemoveEventHandler RemovedItem;

        /// <summary>
        /// The item is about to be replaced in the collection.
        /// </summary>
        public event CogCollectionReplaceEventHandler ReplacingItem;

        /// <summary>
        /// The item has been replaced in the collection.
        /// </summary>
        public event CogCollectionReplaceEventHandler ReplacedItem;

        /// <summary>
        /// The item is about to be moved within the container.
        /// </summary>
        public event CogCollectionMoveEventHandler MovingItem;

        /// <summary>
        /// The item has been moved within the container.
        /// </summary>
        public event CogCollectionMoveEventHandler MovedItem;

        /// <summary>
        /// The collection is about to be cleared.
        /// </summary>
        public event EventHandler Clearing;

        /// <summary>
        /// The collection has been cleared.
        /// </summary>
        public event EventHandler Cleared;

        /// <summary>
        /// Constructs a collection that wraps the given inner collection, which must also
        /// implement ICogCollectionEvents; its events are forwarded by this collection.
        /// </summary>
        protected CogEnumerableCollection(IEnumerable<T> inner)
        {
            if (inner == null) throw new ArgumentNullException("inner");
            // The inner collection serves as both the item source and the event source; rejecting
            // it here keeps the cast below from failing.
            if (!(inner is ICogCollectionEvents)) throw new NotSupportedException("inner must implement ICogCollectionEvents");
            mInnerCollection = inner;
            mInnerEventSource = (ICogCollectionEvents)inner;
            // Hooking happens once per construction; each wrapper adds its own handlers to the
            // inner source and never removes them, so the inner source keeps a reference to every
            // wrapper built over it.
            HookEvents(mInnerEventSource);
        }
        /// <summary>
        /// The constraint guarantees inner implements both interfaces, so the protected
        /// constructor's ICogCollectionEvents check always passes for values created this way.
        /// </summary>
        public static CogEnumerableCollection<T> CreateInstance<U>(U inner) where U : IEnumerable<T>, ICogCollectionEvents
        {
            return new CogEnumerableCollection<T>(inner as IEnumerable<T>);
        }
        /// <summary>
        /// Only the base deserialization constructor runs here; mInnerEventSource is readonly and
        /// not assigned in this constructor, so HookEvents receives whatever value the field holds
        /// at this point.
        /// </summary>
        protected CogEnumerableCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            HookEvents(mInnerEventSource);
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        public virtual IEnumerator<T> GetEnumerator()
        {
            // Enumeration goes straight to the inner collection, so changes made to it show up
            // here immediately.
            return mInnerCollection.GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator.
        /// </summary>
        /// <returns></returns>
        System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
        {
            return GetEnumerator();
        }

        #region IEnumerable interface
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic path skips the virtual GetEnumerator, so an override of that method
            // does not affect non-generic enumeration.
            return ((System.Collections.IEnumerable)mInnerCollection).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Returns a reference to the inner collection that this collection is wrapping.
        /// </summary>
        /// <returns></returns>
        protected IEnumerable<T> GetInner()
        {
            return mInnerCollection;
        }

        /// <summary>
        /// Raises the Clearing event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        protected virtual void OnClearing()
        {
            Clearing.Raise(this, new EventArgs());
        }

        /// <summary>
        /// Raises the Cleared event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        protected virtual void OnCleared()
        {
            Cleared.Raise(this, new EventArgs());
            // Every completed change (clear, insert, remove, replace, move) reports Sf0, the
            // private bit whose value is 1, the same as SfGetEnumerator. Listeners therefore see
            // bit 1 set after any content change.
            this.OnChanged(Sf0);
        }

        /// <summary>
        /// Raises the InsertingItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index into the collection of the item to insert.</param>
        /// <param name="value">The value of the item being inserted.</param>
        protected virtual void OnInsertingItem(int index, object value)
        {
            // Unlike the other raisers this checks for subscribers directly; either way, no
            // handlers means nothing is raised.
            if (InsertingItem != null)
                InsertingItem(this, new CogCollectionInsertEventArgs(index, value));
        }

        /// <summary>
        /// Raises the InsertedItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index into the collection of the newly inserted item.</param>
        /// <param name="value">The value of the newly inserted item.</param>
        protected virtual void OnInsertedItem(int index, object value)
        {
            InsertedItem.Raise(this, new CogCollectionInsertEventArgs(index, value));
            // The change notification comes after InsertedItem, so InsertedItem handlers run
            // before Changed listeners.
            this.OnChanged(Sf0);
        }

        /// <summary>
        /// Raises the RemovingItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index into the collection of the item to be removed.</param>
        /// <param name="value">The value of the item to be removed.</param>
        protected virtual void OnRemovingItem(int index, object value)
        {
            RemovingItem.Raise(this, new CogCollectionRemoveEventArgs(index, value));
        }

        /// <summary>
        /// Raises the RemovedItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index into the collection of the item previously removed.</param>
        /// <param name="value">The value of the item previously removed.</param>
        protected virtual void OnRemovedItem(int index, object value)
        {
            RemovedItem.Raise(this, new CogCollectionRemoveEventArgs(index, value));
            this.OnChanged(Sf0);
        }

        /// <summary>
        /// Raises the ReplacingItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index of the item to replace.</param>
        /// <param name="oldValue">The old value of the specified index.</param>
        /// <param name="newValue">The new value of the specified index.</param>
        protected virtual void OnReplacingItem(int index, object oldValue, object newValue)
        {
            ReplacingItem.Raise(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
        }

        /// <summary>
        /// Raises the ReplacedItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="index">The index of the newly replaced at the specified index.</param>
        /// <param name="oldValue">The old value of the specified index.</param>
        /// <param name="newValue">The new value of the specified index.</param>
        protected virtual void OnReplacedItem(int index, object oldValue, object newValue)
        {
            ReplacedItem.Raise(this, new CogCollectionReplaceEventArgs(index, oldValue, newValue));
            this.OnChanged(Sf0);
        }

        /// <summary>
        /// Raises the MovingItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="fromIndex">The current index of the item.</param>
        /// <param name="toIndex">The new index of the item within the collection.</param>
        protected virtual void OnMovingItem(int fromIndex, int toIndex)
        {
            MovingItem.Raise(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
        }

        /// <summary>
        /// Raises the MovedItem event.
        /// This method may be extended in derived classes to perform additional tasks.
        /// </summary>
        /// <param name="fromIndex">The previous index of the item.</param>
        /// <param name="toIndex">The new index of the item within the collection.</param>
        protected virtual void OnMovedItem(int fromIndex, int toIndex)
        {
            MovedItem.Raise(this, new CogCollectionMoveEventArgs(fromIndex, toIndex));
            this.OnChanged(Sf0);
        }
        /// <summary>
        /// Forwards every inner-collection event through the virtual On* methods so derived classes
        /// and subscribers here see them with this collection as sender. RemovingItem is
        /// subscribed as well, so inner removing notifications reach OnRemovingItem through this
        /// path.
        /// </summary>
        private void HookEvents(ICogCollectionEvents source)
        {
            source.InsertingItem += (sender, e) => OnInsertingItem(e.Index, e.Value);
            source.InsertedItem += (sender, e) => OnInsertedItem(e.Index, e.Value);
            source.RemovingItem += (sender, e) => OnRemovingItem(e.Index, e.Value);
            source.RemovedItem += (sender, e) => OnRemovedItem(e.Index, e.Value);
            source.ReplacingItem += (sender, e) => OnReplacingItem(e.Index, e.OldValue, e.NewValue);
            source.ReplacedItem += (sender, e) => OnReplacedItem(e.Index, e.OldValue, e.NewValue);
            source.MovingItem += (sender, e) => OnMovingItem(e.FromIndex, e.ToIndex);
            source.MovedItem += (sender, e) => OnMovedItem(e.FromIndex, e.ToIndex);
            source.Cleared += (sender, e) => OnCleared();
            source.Clearing += (sender, e) => OnClearing();
        }
    }
}
