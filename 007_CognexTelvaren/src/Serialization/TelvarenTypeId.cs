namespace Cognex.Telvaren.Serialization
{
    /// <summary>
    /// Builds a TELVAREN 32-bit type ID.
    /// <para>
    /// TELVAREN 32-bit type IDs follow the following format:
    /// </para>
    /// <list type="bullet">
    /// <item>bit 31: true if Exception object</item>
    /// <item>bit 30: true if object is an array of the specified type</item>
    /// <item>bit 29: true for custom type</item>
    /// <item>bits 26-16: a 11 bit number identifying the nominal module    
    /// (equal to the facility in the HRESULT format)</item>
    /// <item>bits 15-5: an 11 bit number identifying the group of types
    /// managed by the module specified in bits 26-16</item>
    /// <item>bits 4-0: the 5 bit number specifying the type inside the group
    /// specified in bits 15-5</item>
    /// </list>
    /// </summary>
    internal struct TelvarenTypeId
    {
        public TelvarenTypeId(int value)
        {
            Value = value;
        }

        public TelvarenTypeId(bool exception, int facility, int group, int number)
        {
            // Every built ID has the custom bit set, and an exception ID also has the
            // exception flag set.
            Value = CustomFlag;
            if (exception)
                Value |= ExceptionFlag;
            // Fields are masked to their widths, so larger values wrap instead of spilling into
            // neighbouring fields. For example, facility 1, group 2, number 3 gives 0x20010043.
            Value |= (facility & 0x7FF) << (NumberBits + GroupBits) |
                      (group & 0x7FF) << NumberBits |
                       number & 0x1F;
        }

        public TelvarenTypeId(bool exception, int facility, int group, int number,
                         bool isArray)
            : this(exception, facility, group, number)
        {
            if (isArray)
                Value |= ArrayFlag;
        }

        public const int ExceptionFlag = unchecked((int)0x80000000),
                         ArrayFlag = 0x40000000,
                         CustomFlag = 0x20000000;
        public const int NumberBits = 5,
                         GroupBits = 11,
                         FacilityBits = 11;

        public int Value;

        public override int GetHashCode()
        {
            return Value;
        }

        public override bool Equals(object obj)
        {
            if (obj is TelvarenTypeId)
                return (((TelvarenTypeId)obj).Value == Value);
            else
                return false;
        }

        public override string ToString()
        {
            return ((TelvarenCoreTypeId)Value).ToString();
        }

        public bool IsException
        {
            get { return (Value & ExceptionFlag) != 0; }
        }
        public bool IsArray
        {
            get { return (Value & ArrayFlag) != 0; }
        }

        public int Facility
        {
            get { return (Value >> (NumberBits + GroupBits)) & 0x7FF; }
        }

        public int Group
        {
            get { return (Value >> NumberBits) & 0x7FF; }
        }

        public int Number
        {
            get { return (Value) & 0x1F; }
        }

        public static bool IsValid(int value)
        {
            // Checks bits 29 through 27. The custom bit must be set and bits 28 and 27 must be
            // clear. The exception and array bits are ignored.
            return (value & 0x38000000) == CustomFlag;
        }

        /// <summary>
        /// nominalFacility is unused here. The 16-bit form keeps only whether the facility is
        /// non-zero.
        /// </summary>
        public short ToTypeId16(int nominalFacility)
        {
            var id16 = new TelvarenTypeId16(IsException, Facility, Group,
                                        Number, IsArray);
            return id16.Value;
        }

        public static short ToTypeId16(int value, int nominalFacility)
        {
            var id = new TelvarenTypeId(value);
            return id.ToTypeId16(nominalFacility);
        }
    }
}
