/*
 * Defines a check box element. Its IsChecked state is held in an editable value, exposed to the
 * property system by a static descriptor list, and shown through a check box view with a box size
 * of 50.
 */
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using System;
using System.ComponentModel;

namespace Cognex.Telvaren.UserInterface
{
    public class TelvarenUICheckBox : TelvarenUIContentElement
    {
        #region Serialized XML Tags or Properties

        [Description("The checked status of the check box.")]
        public bool IsChecked
        {
            get { return (IsCheckedProperty.Value); }
            set { IsCheckedProperty.Value = value; }
        }

        /// <summary>
        /// Starts as false; incoming values are converted to bool using the invariant culture.
        /// </summary>
        private readonly TelvarenEditableValue<bool> IsCheckedProperty = new TelvarenEditableValue<bool>("IsChecked", false, new Converter<object, bool>(val => TelvarenConvert.ToBoolean(val, System.Globalization.CultureInfo.InvariantCulture)), null);
        #endregion



        #region Constructors

        public TelvarenUICheckBox()
        {

        }

        #endregion


        #region TelvarenElement Overrides

        /// <summary>
        /// Created on the first call from the base properties plus IsChecked, then cached
        /// statically for all check boxes.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return __properties;

        }

        #endregion


        #region TelvarenContentElement Overrides

        internal override ITelvarenView InternalCreateView()
        {
            var view = new TelvarenCheckBoxView(this);
            view.BoxSize = 50;
            return view;
        }

        internal override string  ElementName
        {
	        get { return "CheckBox"; }
        }

        #endregion

        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// The descriptor reads each instance's IsCheckedProperty, with false as its default.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = {
        new TelvarenPropertyDescriptor<TelvarenUICheckBox, bool>("IsChecked", new TelvarenPropertyDescriptor<TelvarenUICheckBox, bool>.DynamicValueGetter(obj => obj.IsCheckedProperty), false)
    };
    }
}
