/*
 * Holds one named device feature as a string value with its type and, for enumerations, its list
 * of allowed values, and raises Changed with a flag naming whether Value, Type or Name changed. It
 * is either filled by querying a CogCustomPropertyAccess or built from given values. Boolean
 * values are stored as "0"/"1" but read back as "False"/"True", and ToString writes the
 * tab-separated line that CogCustomPropertyCollection parses back.
 */
using Cognex.VisionPro.Implementation;
using System;
using System.Collections.Generic;
namespace Cognex.VisionPro
{
	internal class CogCustomProperty : CogChangedEventBase
	{
		/// <summary>
		/// Queries type, access rights and, when the feature is readable, its current value; a
		/// feature that is not readable keeps the empty value.
		/// </summary>
		public CogCustomProperty(string name, CogCustomPropertyAccess access)
		{
			mName = name;
			mType = access.GetFeatureType(name);
			if (mType == CogCustomPropertyTypeConstants.Enumeration)
			{
                CogStringCollection temp = access.GetValidEnumValues(name);
				String[] validValueArray = new string[temp.Count];
				temp.CopyTo(validValueArray, 0);
                mValidValues = new List<string>(validValueArray);
				
			}
			mReadable = access.IsReadable(name);
			mWriteable = access.IsWritable(name);
			mReserved = access.IsReserved(name);
			if (mReadable)
				mValue = access.GetFeature(name);
		}

		public CogCustomProperty(CogCustomPropertyTypeConstants type, string name)
		{
			if (type == CogCustomPropertyTypeConstants.Enumeration)
			{
				// Enumerations need a valid-values list, which only the list-taking constructor
				// supplies.
				throw new ArgumentException("Use other constructor for this type");
			}

			mValue = "";
			mName = name;
			mType = type;
		}

		public CogCustomProperty(CogCustomPropertyTypeConstants type, string name, string value)
		{
			if (type == CogCustomPropertyTypeConstants.Enumeration)
			{
				throw new ArgumentException("Use other constructor for this type");
			}
			mValue = value;
			mName = name;
            mType = type;
		}

		public CogCustomProperty(string name, List<string> validValues, string value = "")
		{
			mValue = value;
			mName = name;
			mType = CogCustomPropertyTypeConstants.Enumeration;
			// The caller's list is stored as given, so later edits to it show through ValidValues.
			mValidValues = validValues;
		}

		public List<string> ValidValues
		{
			get { return mValidValues; }
			set { mValidValues = value; }
		}

		public string RawValue
		{
			get
			{
				return mValue;
			}
		}

		public string Value
		{
			get
			{
				// Maps "0" to "False" and "1" to "True"; any other stored text is returned
				// unchanged.
				if (this.mType == CogCustomPropertyTypeConstants.Boolean)
				{
					if (mValue == "0")
					{
						return "False";
					}
					if (mValue == "1")
					{
						return "True";
					}
				}
				return mValue;
			}

			set
			{

				if (mValue != value)
				{
					string oldValue = mValue;
					if (mType == CogCustomPropertyTypeConstants.Boolean)
					{
						// With a stored "0" or "1", only "True" or "False" are accepted: setting
						// "1" over "0" leaves the value at "0" and raises no event.
						if (mValue == "0" || mValue == "1")
						{
							if (value == "True")
								mValue = "1";
							if (value == "False")
								mValue = "0";


						}
						else
						{
							mValue = value;
						}
					}
					else
						mValue = value;

					// The event fires only when the stored text actually changed, not merely when
					// the input differed.
					if (mValue != oldValue)
						OnChanged(new CogChangedEventArgs(SfValue));
				}
			}
		}

		public string Name
		{
			get
			{
				return mName;
			}

			set
			{

				if (mName != value)
				{
					mName = value;

					OnChanged(new CogChangedEventArgs(SfName));
				}
			}
		}

		public CogCustomPropertyTypeConstants Type
		{
			get
			{
				return mType;
			}

			set
			{

				if (mType != value)
				{
					mType = value;
					OnChanged(new CogChangedEventArgs(SfType));
				}
			}
		}

		public override string ToString()
		{
			// Uses RawValue, so a Boolean is written as "Write\tName\t1\n\r"; a command line has
			// no value field.
			if (mType == CogCustomPropertyTypeConstants.Command)
				return "Command" + "\t" + this.Name + "\n\r";
			else
				return "Write" + "\t" + this.Name + "\t" + this.RawValue + "\n\r";
		}

		/// <summary>
		/// The flags are distinct bits (1, 2, 4) so they can be combined, and SfNext is the next
		/// unused bit, 8.
		/// </summary>
		private const long Sf0 = 1L;

		public const long SfValue = Sf0 * 1L;

		public const long SfType = Sf0 * 2L;

		public const long SfName = Sf0 * 4L;

		protected new const long SfNext = Sf0 * 8L;



		private CogCustomPropertyTypeConstants mType;

		private bool mReadable;

		private bool mWriteable;

		private bool mReserved;

		private List<string> mValidValues;

		

		private string mValue = "";

		private string mName = "";
	}
}
