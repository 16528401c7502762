/*
 * Holds one editable numeric value for the web HMI, with its label, type tag, precision, range and
 * read-only flag. Each public property wraps a private auto-property and is serialized under that
 * private name. The data contract keys therefore match the keys CjsDisplayDataTypeConverter reads
 * back from dynamic input. The constructor fills every property, so the number is usable before
 * any input is applied.
 */
using Cognex.Designer.WebHMI.Controls.Properties;
using System;
using System.Dynamic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Cognex.Designer.WebHMI.Controls
{
    [ExcludeFromIntellisense]
    [TypeConverter(typeof(CjsDisplayDataTypeConverter))]
    
    [TypeName("CjsEditableNumber")]
    [DataContract(Name = "CjsEditableNumber")]
    public class CjsEditableNumber
    {
		private bool _isCjsEditableNumber { get; set; }

		/// <summary>
		/// The serialized name keeps the leading underscore, and renaming it here breaks the
		/// converter's matching dynamic lookups.
		/// </summary>
		[DataMember(Name = "_isCjsEditableNumber")]
		public bool IsCjsEditableNumber
		{
			get
			{
				return this._isCjsEditableNumber;
			}
			set
			{
				this._isCjsEditableNumber = value;
			}
		}
		
		private string _type { get; set; }

		[DataMember(Name = "_type")]
		public string Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}
		
		private string _displayName { get; set; }

		[DataMember(Name = "_displayName")]
		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				this._displayName = value;
			}
		}
		
		private double _value { get; set; }

		[DataMember(Name = "_value")]
		public double Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}
		
		private double _precision { get; set; }

		[DataMember(Name = "_precision")]
		public double Precision
		{
			get
			{
				return this._precision;
			}
			set
			{
				this._precision = value;
			}
		}
		
		private double _min { get; set; }

		[DataMember(Name = "_min")]
		public double Min
		{
			get
			{
				return this._min;
			}
			set
			{
				this._min = value;
			}
		}
		
		private double _max { get; set; }

		[DataMember(Name = "_max")]
		public double Max
		{
			get
			{
				return this._max;
			}
			set
			{
				this._max = value;
			}
		}
		
		private bool _isReadonly { get; set; }

		[DataMember(Name = "_isReadonly")]
		public bool IsReadonly
		{
			get
			{
				return this._isReadonly;
			}
			set
			{
				this._isReadonly = value;
			}
		}
		
		[ExcludeFromIntellisense]
		public CjsEditableNumber()
        {
            this.IsCjsEditableNumber = true;
            this.Type = "Number";
            this.DisplayName = Resources.Unnamed;
            this.Value = 0;
            this.Precision = 3;
            this.Min = 0;
            this.Max = 100;
            this.IsReadonly = false;
        }
        
        /// <summary>
        /// Formats with the current culture. For example, DisplayName "Gain" and Value 2.5 give
        /// "Gain=2.5", or "Gain=2,5" where a comma is the decimal separator.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}={1}", this.DisplayName, this.Value);
        }
    }
}
