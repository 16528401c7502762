/*
 * A plain data record describing one editable number for the HMI: its value, display name,
 * precision, bounds, read-only flag, a type tag and a marker flag. The underscore-prefixed
 * DataMember names fix the field names used on the wire. Nothing here keeps Value between Min and
 * Max or applies Precision; the constructor only sets defaults.
 */
using System.ComponentModel;
using System.Dynamic;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.Properties;

namespace Cognex.Designer.WebHMI.Controls
{
    using Resources = Cognex.Designer.WebHMI.Controls.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [DataContract(Name = "CjsEditableNumber")]
    [TypeName("CjsEditableNumber")]
    [ExcludeFromIntellisense]
    [TypeConverter(typeof(CjsDisplayDataTypeConverter))]
    public class CjsEditableNumber
    {
        [DataMember(Name = "_isCjsEditableNumber")]
        public bool IsCjsEditableNumber { get; set; }

        [DataMember(Name = "_type")]
        public string Type { get; set; }

        [DataMember(Name = "_displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "_value")]
        public double Value { get; set; }

        [DataMember(Name = "_precision")]
        public double Precision { get; set; }

        [DataMember(Name = "_min")]
        public double Min { get; set; }

        [DataMember(Name = "_max")]
        public double Max { get; set; }

        [DataMember(Name = "_isReadonly")]
        public bool IsReadonly { get; set; }

        /// <summary>
        /// The defaults give an editable value of 0 in the range 0 to 100, with precision 3 and the
        /// localized Unnamed label. DataContractSerializer does not run constructors, so any member
        /// missing from incoming data keeps its CLR default (false, null or 0) instead.
        /// </summary>
        [ExcludeFromIntellisense]
        public CjsEditableNumber()
        {
            IsCjsEditableNumber = true;
            Type = "number";
            DisplayName = Resources.Unnamed;
            Value = 0;
            Precision = 3;
            Min = 0;
            Max = 100;
            IsReadonly = false;
        }

        public override string ToString()
        {
            // The value uses current-culture default formatting; for example, the name Gain with
            // value 2.5 gives "Gain : 2.5".
            return string.Format("{0} : {1}", DisplayName, Value);
        }
    }
}
