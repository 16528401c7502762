/*
 * Holds one named device feature as a string value, together with its feature type, and, when
 * built from a CustomPropertyAccess, the valid enum values and readable, writable and reserved
 * flags read from the device. Changes to Name, Type or Value raise a Changed event tagged with one
 * of the Sf bit constants, and only when the stored value actually changes. ToString renders the
 * property as one tab-separated line ("Command\tName" or "Write\tName\tValue"), ending in "\n\r".
 * CustomPropertyCollection splits that line format back into properties.
 */
using System;
using System.Collections.Generic;

using MivaNix;
using MivaNix.Acquisition;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
    internal class CustomProperty : ChangedEventBase
    {
        #region constructors
        /// <summary>
        /// Queries the device through access: type first, enum choices only for TypeEnum, then the
        /// flags. RawValue is fetched only when readable and otherwise stays "". With no device
        /// interface behind access, the IsReadable query throws.
        /// </summary>
        public CustomProperty(string name, CustomPropertyAccess access)
        {
            mName = name;
            mType = access.GetFeatureType(name);
            if (mType == CustomPropertyTypeConstants.TypeEnum)
            {
                ValidValues = new List<string>(access.GetValidEnumValues(name));
            }
            mReadable = access.IsReadable(name);
            mWriteable = access.IsWritable(name);
            mReserved = access.IsReserved(name);
            if (mReadable)
            {
                RawValue = access.GetFeature(name);
            }
        }
        /// <summary>
        /// Enum properties are rejected here because this path never sets ValidValues.
        /// </summary>
        public CustomProperty(CustomPropertyTypeConstants type, string name)
        {
            if (type == CustomPropertyTypeConstants.TypeEnum)
                throw new System.ArgumentException("Use other constructor for this typeSystem.Windows.Forms.");
            RawValue = "";
            mName = name;
            mType = type;
        }
        public CustomProperty(CustomPropertyTypeConstants type, string name, string value)
        {
            if (type == CustomPropertyTypeConstants.TypeEnum)
                throw new System.ArgumentException("Use other constructor for this type");
            RawValue = value;
            mName = name;
            mType = type;
        }
        public CustomProperty(string name, List<string> validValues)
        {
            RawValue = "";
            mName = name;
            mType = CustomPropertyTypeConstants.TypeEnum;
            ValidValues = validValues;
        }
        public CustomProperty(string name, List<string> validValues, string value)
        {
            RawValue = value;
            mName = name;
            mType = CustomPropertyTypeConstants.TypeEnum;
            ValidValues = validValues;
        }
        #endregion constructors

        #region public properties

        public string Name
        {
            get { return mName; }
            set
            {
              if (mName != value)
              {
                mName = value;
                OnChanged(new ChangedEventArgs(SfName));
              }
            }
        }
        /// <summary>
        /// The Sf constants are distinct bits (Value 1, Type 2, Name 4), so a listener can tell
        /// which member changed.
        /// </summary>
        public const long SfName = 4;
        private string mName = "";

        public CustomPropertyTypeConstants Type
        {
            get { return mType; }
            set
            {
                if (mType != value)
                {
                    mType = value;
                    OnChanged(new ChangedEventArgs(SfType));
                }
            }
        }
        public const long SfType = 2;
        private CustomPropertyTypeConstants mType;

        public string RawValue {get; private set;} = "";

        public List<string> ValidValues { get; set; }

        /// <summary>
        /// For booleans the device stores "0"/"1", but callers see "False"/"True"; any other raw
        /// text passes through unchanged.
        /// </summary>
        public string Value
        {
            get
            {
                if (mType == CustomPropertyTypeConstants.TypeBoolean)
                {
                    if (RawValue == "0") 
                        return "False";
                    else if (RawValue == "1") 
                        return "True";
                }
                return RawValue;
            }
            set
            {
                if (RawValue != value)
                {
                    string oldValue = RawValue;
                    // Mapping applies only when the current raw value is already "0" or "1". For
                    // example, with RawValue "1", setting "False" stores "0" and raises the event.
                    // Setting "yes" leaves "1" in place, and setting "True" maps back to "1"; in
                    // both cases nothing changed, so no event fires.
                    if ((mType == CustomPropertyTypeConstants.TypeBoolean) && ((RawValue == "0") || (RawValue == "1")))
                    {
                        if (value == "True")
                            RawValue = "1";
                        if (value == "False")
                            RawValue = "0";
                    }
                    else
                        RawValue = value;
                    if (RawValue != oldValue)
                        OnChanged(new ChangedEventArgs(SfValue));
                }
            }
        }
        public const long SfValue = 1;

        public override string ToString()
        {
            if (mType == CustomPropertyTypeConstants.TypeCommand)
                return "Command" + "\t" + Name + "\n\r";
            return "Write" + "\t" + Name + "\t" + RawValue + "\n\r";
        }

        private bool mReadable;
        private bool mWriteable;
        private bool mReserved;
        /// <summary>
        /// Sf0 &lt;&lt; 3 is 8, the next bit after SfName (4), for derived classes to use.
        /// </summary>
        protected const long SfNext = (Sf0 << 3);
        private const long Sf0 = 1;
        #endregion
    }
}
