using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Newtonsoft.Json;

namespace Cognex.Designer.Devices.IO.Helpers
{
    /// <summary>
    /// Wrapper class around Enum type to hold the value of an enum type
    /// </summary>
    [DataContract(Name = "EnumWrapper")]
    public class EnumWrapper
    {
        private Type enumType;
        private object value;
        
        /// <summary>
        /// Both arguments arrive as strings; enumType must be resolved first because the Value
        /// setter parses against it.
        /// </summary>
        [JsonConstructor]
        private EnumWrapper(string enumType, string value)
        {
            this.enumType = SystemTypeResolver.TypeFromName(enumType);
            Value = Enum.Parse(this.enumType, value);
        }

        /// <summary>
        /// Construct EnumWrapper with enumType and no value
        /// </summary>
        /// <param name="enumType"> Enum related type</param>  
        /// <exception cref="NotSupportedException">Type not supported</exception>
        public EnumWrapper(Type enumType)
        {
            if (!enumType.IsEnum)
            {
                // A null enumType fails before this point with a NullReferenceException.
                throw new NotSupportedException("Error: not enum type or undefined");
            }

            // Set object type 
            this.enumType = enumType;
            // Set default value of the enum type
            this.Value = TypeExtensions.GetDefault(enumType);
        }

        /// <summary>
        /// Get Value of the current Enum type and value
        /// </summary>
        [DataMember(Order = 2)]
        public object Value 
        { 
            get => value;
            // The assigned value is turned into text and parsed again as enumType. A boxed member,
            // its name or its numeric text all give the same boxed member, and text that matches
            // nothing throws. enumType must already be set.
            private set => this.value = Enum.Parse(enumType, value.ToString());
        }

        /// <summary>
        /// Get EnumType property
        /// </summary>
        [DataMember(Order = 1)]
        public Type EnumType 
        { 
            get => enumType;
            set => enumType = value;
        }

        /// <summary>
        /// ToString method to get value as string
        /// </summary>
        /// <returns> current enum value as a string</returns>
        public override string ToString()
        {
            return Value.ToString();
        }        

        public override int GetHashCode()
        {
            // Includes the enum type, so equal numeric values from different enums usually hash
            // apart, matching Equals.
            return Value.GetHashCode() ^ enumType.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var other = obj as EnumWrapper;

            if (ReferenceEquals(other, null)) // comparing against null or wrong type
                return false;

            // Values of different enum types never compare equal, even if their numbers match.
            if (enumType == other.enumType)
                return Value.Equals(other.Value);

            return false;
        }

        /// <summary>
        /// Equality operator overload
        /// </summary>
        /// <param name="a"> EnumWrapper object </param>
        /// <param name="b"> EnumWrapper comparison object</param>
        /// <returns> boolean value of comparison </returns>
        public static bool operator ==(EnumWrapper a, EnumWrapper b)
        {
            if (ReferenceEquals(a, b)) // same instance or both null
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) // comparing against null object
            {
                return false;
            }

            if (a.enumType == b.enumType)
                return a.Value.Equals(b.Value);

            return false;
        }

        /// <summary>
        /// Inequality operator overload
        /// </summary>
        /// <param name="a"> EnumWrapper object </param>
        /// <param name="b"> EnumWrapper comparison object</param>
        /// <returns> boolean value of comparison </returns>
        public static bool operator !=(EnumWrapper a, EnumWrapper b)
        {
            return !(a == b);
        }
    }
}
