using System;
using System.Linq;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System.Globalization;
    using Cognex.InSight.Internal;

    /// <summary>
    /// Enumeration representation of an OCR Max function argument.
    /// </summary>
    internal class EnumArgument : FunctionArgument, IFunctionArgument<object>
    {
        /// <summary>
        /// Enumeration contructor.
        /// </summary>
        /// <param name="argument">The function argument this enumeration argument
        /// represents.</param>
        public EnumArgument(SolmetorFunctionArg argument)
            : base(argument)
        {
            // Without an enum list, the argument has no items and no selection.
            if (argument.Enums != null)
            {
                this.mEnumValues = new EnumItem[argument.Enums.Length];
                for (int i = 0; i < this.mEnumValues.Length; i++)
                {
                    this.mEnumValues[i] = new EnumItem(argument.Enums[i]);
                }

                // DefaultItem is null when no item's code equals the default value, leaving the
                // argument with no selection.
                this.mSelectedEnum = DefaultItem;
            }
            else
            {
                this.mEnumValues = new EnumItem[0];
                this.mSelectedEnum = null;
            }
        }

        #region Public Properties

        /// <summary>
        /// Returns the default item from the list.
        /// </summary>
        private EnumItem DefaultItem
        {
            get
            {
                // If several items share a code, the first match wins.
                return Array.Find(this.mEnumValues,
                                  item => item.Code == this.FunctionArg.DefaultValue);
            }
        }

        /// <summary>
        /// The possible values of the underlying object.
        /// </summary>
        public object[] Items
        {
            get
            {
                // The internal array is returned as it is, so callers share the same item
                // instances used for selection matching.
                return this.mEnumValues;
            }
        }

        /// <summary>
        /// The item which is currently selected.  Assigning to this property may
        /// either be the int value or the enum description index value.
        /// </summary>
        public object SelectedItem
        {
            get
            {
                return this.mSelectedEnum;
            }
            set
            {
                // Accepts either an EnumItem or an int code. Any other type, including null, is
                // ignored and leaves the selection unchanged.
                EnumItem item = null;
                if (value is EnumItem)
                {
                    item = value as EnumItem;
                }
                else if (value is int)
                {
                    int code = (int)value;
                    // An int code that matches no item sets the selection to null, and this counts
                    // as a change.
                    item = Array.Find(this.mEnumValues,
                                      element => element.Code == code);
                }
                else
                {
                    return;
                }

                // Items are compared by reference, so only an instance taken from Items can count
                // as the same selection.
                if (item != this.mSelectedEnum)
                {
                    this.mSelectedEnum = item;
                    this.FireValueChanged();
                }
            }
        }

        /// <summary>
        /// The currently selected item in the enumerated list of options.
        /// </summary>
        public new object Value
        {
            get
            {
                return this.SelectedItem;
            }
            set
            {
                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// The default selected item for this enumeration.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return this.DefaultItem;
            }
        }

        /// <summary>
        /// The index count that specifies the currently selected item.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return Array.IndexOf(this.mEnumValues, this.mSelectedEnum);
            }
            set
            {
                // An index outside the array throws IndexOutOfRangeException; there is no
                // clamping.
                this.SelectedItem = this.mEnumValues[value];
            }
        }

        /// <summary>
        /// An integer code number which defines a given item.  Often times these codes
        /// are used for device IO, thus a code number property.
        /// </summary>
        public int SelectedCode
        {
            get
            {
                // -1 signals that nothing is selected.
                if (this.mSelectedEnum == null)
                    return -1;

                return this.mSelectedEnum.Code;
            }
            set
            {
                // The value is boxed as an int, so the setter looks it up by code rather than by
                // index.
                this.SelectedItem = value;
            }
        }

        /// <summary>
        /// The argument expression part of our value expression.
        /// </summary>
        public override string ArgumentExpression
        {
            get
            {
                // An empty expression here tells UpdateExpression to leave the expression as it
                // is.
                if (null == this.mSelectedEnum)
                    return string.Empty;

                return this.mSelectedEnum.Code.ToString(CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Updates the expression with the specified value of this argument.
        /// </summary>
        /// <param name="expression">The expression to modify.</param>
        /// <returns>The updated argument list string.</returns>
        public override string UpdateExpression(string expression)
        {
            string updatedArgument = this.ArgumentExpression;

            // With no selection, the argument's position is left unchanged rather than blanked.
            if (string.IsNullOrEmpty(updatedArgument))
            {
                return expression;
            }

            return SolmetorParse.ReplaceArg(expression, this.FunctionArg.Index, updatedArgument);
        }

        /// <summary>
        /// Updates the value of this function argument based on the passed
        /// in expression.
        /// </summary>
        /// <param name="expression">The expression to use to calculate our current 
        /// value.</param>
        public override void UpdateValue(string expression)
        {
            // An unparsable argument falls back to the default code; a code matching no item
            // clears the selection.
            int code = this.GetValueAsInteger(expression);
            this.SelectedItem = Array.Find(this.mEnumValues,
                                           item => item.Code == code);
        }

        #endregion
        
        #region Private Classes

        /// <summary>
        /// This class contains the conversion between the enum code and the value
        /// code for the Enumeration method.
        /// </summary>
        private class EnumItem
        {
            private readonly SolmetorFunctionArgEnum mFuncEnum;

            public EnumItem(SolmetorFunctionArgEnum funcEnum)
            {
                this.mFuncEnum = funcEnum;
            }

            public override string ToString()
            {
                return mFuncEnum.Name;
            }

            public int Code
            {
                get
                {
                    return this.mFuncEnum.Code;
                }
            }
        }

        #endregion

        #region Private Data Members

        private readonly EnumItem[] mEnumValues;
        private EnumItem mSelectedEnum;

        #endregion
    }
}
