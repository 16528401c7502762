/*
 * Describes a numeric-entry control for the designer as a set of editable, bindable, saved
 * properties built on the font-aware base proxy. Each property keeps its value in a private field,
 * and every setter follows one pattern: compare the new value with the stored one, store it only
 * when it differs, then call NotifyChange with the property's name. No setter checks its value
 * against another property, so Min, Max, Step, MaxDecimals and Value are stored as given and in
 * any order.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls
{
	[Category("Controls")]
	[Description(typeof(ControlResources), nameof(ControlResources.CjsNumericEntryProxy_Description))]
	[DefaultComponentName("NumericEntry")]
	[TypeName("CjsNumericEntry")]
	[DisplayName("Numeric Entry")]
	public class CjsNumericEntryProxy : CjsControlWithFontProxy
	{
		/// <summary>
		/// These backing fields are read and written only through the properties below, so every
		/// change in this class goes through the compare-then-notify step.
		/// </summary>
		private CjsColor _backgroundColor;
		private CjsBorderStyle _borderStyle;
		private int _borderSize;
		private int _fontSize;
		private CjsTextAlignment _textAlignment;
		private double _step;
		private int _maxDecimals;
		private double _min;
		private double _max;
		private double _value;

		/// <summary>
		/// Does no setup of its own, so each field keeps its type's default value until its
		/// property is assigned.
		/// </summary>
		public CjsNumericEntryProxy()
			: base()
		{
		}

		[DisplayName("Background Color")]
		[Bindable]
		[Saved]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BackgroundColor_Category")]
		[Editable]
		public CjsColor BackgroundColor 
		{ 
			get { return _backgroundColor; }
			set
			{
				// Static object.Equals boxes both values and compares them, so assigning the
				// current colour again returns early and raises no change notice.
				if (!Equals(value, _backgroundColor))
				{
					_backgroundColor = value;
					// The interpolated string is just the property name, "BackgroundColor", so
					// listeners receive the name of the property that changed.
					NotifyChange($"{nameof(BackgroundColor)}");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderStyle_Category")]
		[Editable]
		[Bindable]
		[DisplayName("Border Style")]
		[Saved]
		public CjsBorderStyle BorderStyle 
		{ 
			get { return _borderStyle; }
			set
			{
				if (!Equals(value, _borderStyle))
				{
					_borderStyle = value;
					NotifyChange($"{nameof(BorderStyle)}");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_BorderSize_Category")]
		[DisplayName("Border Size")]
		[Bindable]
		[Saved]
		[Editable]
		public int BorderSize 
		{ 
			get { return _borderSize; }
			set
			{
				if (!Equals(value, _borderSize))
				{
					_borderSize = value;
					NotifyChange($"{nameof(BorderSize)}");
				}
			}
		}

		[Editable]
		[Bindable]
		[DisplayName("Font Size")]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_FontSize_Category")]
		[Saved]
		public int FontSize 
		{ 
			get { return _fontSize; }
			set
			{
				if (!Equals(value, _fontSize))
				{
					_fontSize = value;
					NotifyChange($"{nameof(FontSize)}");
				}
			}
		}

		[Bindable]
		[Saved]
		[Editable]
		[DisplayName("Text Alignment")]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_TextAlignment_Category")]
		public CjsTextAlignment TextAlignment 
		{ 
			get { return _textAlignment; }
			set
			{
				if (!Equals(value, _textAlignment))
				{
					_textAlignment = value;
					NotifyChange($"{nameof(TextAlignment)}");
				}
			}
		}

		[Saved]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Step_Category")]
		[Bindable]
		[DisplayName("Step")]
		[Editable]
		public double Step 
		{ 
			get { return _step; }
			set
			{
				// Double equality here is an exact value match, and NaN counts as equal to NaN:
				// setting Step from 0.1 to 0.1 sends nothing, while 0.1 to 0.10000001 stores and
				// notifies.
				if (!Equals(value, _step))
				{
					_step = value;
					NotifyChange($"{nameof(Step)}");
				}
			}
		}

		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_MaxDecimals_Category")]
		[DisplayName("Max Decimals")]
		[Editable]
		[Saved]
		[Bindable]
		public int MaxDecimals 
		{ 
			get { return _maxDecimals; }
			set
			{
				if (!Equals(value, _maxDecimals))
				{
					_maxDecimals = value;
					NotifyChange($"{nameof(MaxDecimals)}");
				}
			}
		}

		[Saved]
		[Bindable]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Min_Category")]
		[Editable]
		[DisplayName("Min")]
		public double Min 
		{ 
			get { return _min; }
			set
			{
				if (!Equals(value, _min))
				{
					// Min is stored without comparing it to Max or Value, so Min 10 with Max 5 is
					// kept as set.
					_min = value;
					NotifyChange($"{nameof(Min)}");
				}
			}
		}

		[Bindable]
		[Saved]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Max_Category")]
		[DisplayName("Max")]
		[Editable]
		public double Max 
		{ 
			get { return _max; }
			set
			{
				if (!Equals(value, _max))
				{
					_max = value;
					NotifyChange($"{nameof(Max)}");
				}
			}
		}

		[DisplayName("Value")]
		[Bindable]
		[Category(typeof(ControlResources), "CjsNumericEntryProxy_Props_Value_Category")]
		[Editable]
		[Saved]
		[Published]
		public double Value 
		{ 
			get { return _value; }
			set
			{
				// Example: with Value at 2.5, assigning 2.5 stops here, while assigning 3 stores 3
				// and calls NotifyChange with "Value".
				if (!Equals(value, _value))
				{
					_value = value;
					NotifyChange($"{nameof(Value)}");
				}
			}
		}
	}
}
