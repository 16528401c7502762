/*
 * A string-keyed dictionary of CjsEditableNumber entries, serialized by data contract and
 * converted through its own type converter. ToString joins each value's text with ", " in the
 * dictionary's enumeration order; the keys are left out, and an empty collection gives "".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls;
using System.ComponentModel;



namespace Cognex.Designer.WebHMI.Controls
{
    [DataContract(Name = "CjsDisplayDataCollection")]
    [TypeName("CjsDisplayDataCollection")]
    [ExcludeFromIntellisense]
    [TypeConverter(typeof(CjsDisplayDataCollectionTypeConverter))]
    public class CjsDisplayDataCollection : Dictionary<string, CjsEditableNumber>
    {
        [ExcludeFromIntellisense]
        public override string ToString()
        {
            // For example, values printing "Gain : 2" and "Offset : 0.5" produce "Gain : 2, Offset
            // : 0.5".
            string result = "";

            foreach (var name in this.Keys)
            {
                if (result.Length != 0)
                    result = result + ", ";

                result = result + this[name].ToString();
            }

            return result;
        }
    }
}
