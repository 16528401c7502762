/*
 * Packs and unpacks a 16-bit type id. The constructors mask the group and number into their fields
 * and set the facility, array and exception flags, and the properties read those fields back the
 * same way. ToTypeId32 widens the id to a TelvarenTypeId, using the caller's facility when the
 * facility bit is set.
 */
namespace Cognex.Telvaren.Serialization
{
    // Represents a TELVAREN type ID, usually seen as a short (16 bit) value in binary serialized data
    // bits:
    //  0-4: type number
    //  5-11: type group
    // 12: facility
    // 13: must be clear
    // 14: array data type
    // 15: exception
    internal struct TelvarenTypeId16
    {
        public short Value;

        public const short ExceptionFlag = unchecked((short)0x8000);
        public const short NumberBits = 5;
        public const short GroupBits = 7;
        public const short ArrayFlag = unchecked((short)0x4000);

        public TelvarenTypeId16(short value) {
            Value = value;
        }

        public TelvarenTypeId16(bool exception, int facility, int group, int number) {
            Value = 0;
            if (exception) {
                // The exception flag is the sign bit, so exception ids are negative when viewed as
                // a short.
                Value = unchecked((short) ExceptionFlag);
            }
            if (facility != 0) {
                Value |= 0x1000;
            }
            // Out-of-range parts are truncated, not rejected: group 130 keeps 130 & 127 = 2, and
            // number 40 keeps 40 & 31 = 8. Group 3 with number 5 gives (3 << 5) | 5 = 101.
            Value |= (short) (((group & ((1 << GroupBits) - 1)) << NumberBits) | (number & ((1 << NumberBits) - 1)));
        }

        public TelvarenTypeId16(bool exception, int facility, int group, int number, bool isArray) : this(exception, facility, group, number)
        {
            if (isArray) {
                Value |= unchecked((short) ArrayFlag);
            }
        }

        public static bool IsValid(short value) {
            // The constructors never set this bit, but a raw short passed to the first constructor
            // may have it set.
            return (value & 0x2000) == 0;
        }

        public bool IsException
        {
            get {
                return (Value & ExceptionFlag) != 0;
            }
        }

        public bool IsArray
        {
            get {
                return (Value & ArrayFlag) != 0;
            }
        }

        public bool Facility
        {
            get {
                return (Value & 0x1000) != 0;
            }
        }

        public int Group
        {
            get {
                // Shifts and then masks, so the sign-extended bits of a negative Value are
                // dropped; for example, Value 101 gives group 3.
                return (Value >> NumberBits) & ((1 << GroupBits) - 1);
            }
        }

        public int Number
        {
            get {
                return Value & ((1 << NumberBits) - 1);
            }
        }

        public static int ToTypeId32(short value, int nominalFacility) {
            TelvarenTypeId16 typeId16 = new TelvarenTypeId16(value);
            return typeId16.ToTypeId32(nominalFacility);
        }

        public int ToTypeId32(int nominalFacility) {
            // The 16-bit form only records whether a facility applies, so nominalFacility supplies
            // the actual facility; without the bit, the facility is 0.
            return new TelvarenTypeId(IsException, Facility ? nominalFacility : 0, Group, Number, IsArray).Value;
        }
    }
}
