/*
 * Defines the check box UI element, whose only added state is a boolean IsChecked value that
 * starts false. The editable value parses raw input with TelvarenConvert.ToBoolean under the
 * invariant culture. A static descriptor exposes that value as IsChecked, default false, alongside
 * the base properties. Each view request returns a new check box view with its box size set to 50.
 */
using System.ComponentModel;
using System.Globalization;

using Cognex.Telvaren;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    [TelvarenUIComponent("CheckBox", IsTransparent = true)]
    public class TelvarenUICheckBox : TelvarenUIContentElement
    {
        /// <summary>
        /// The invariant culture keeps parsing of stored or bound values independent of the
        /// machine's locale settings.
        /// </summary>
        private readonly TelvarenEditableValue<bool> IsCheckedProperty =
            new TelvarenEditableValue<bool>( "IsChecked", false, val => TelvarenConvert.ToBoolean( val, CultureInfo.InvariantCulture ) );

        #region IAdvPropertyContainer Members


        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]{
            new TelvarenPropertyDescriptor<TelvarenUICheckBox, bool>( "IsChecked", obj => obj.IsCheckedProperty, false ),
        };

        private static TelvarenPropertyDescriptorCollection __properties = null;
        /// <summary>
        /// Built on the first call from that check box's base properties plus the IsChecked entry,
        /// then shared by every check box.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if ( __properties == null )
                __properties = new TelvarenPropertyDescriptorCollection( base.GetProperties(), __propertyDescriptors );
            return __properties;
        }
        #endregion

        internal override ITelvarenView InternalCreateView()
        {
            return new TelvarenCheckBoxView( this ) { BoxSize = 50 };
        }

        internal override string ElementName
        {
            get
            {
                return "CheckBox";
            }
        }

        /// <summary>
        /// The checked status of the check box.
        /// </summary>
        [Description( "The checked status of the check box." )]
        public bool IsChecked
        {
            get
            {
                return this.IsCheckedProperty.Value;
            }
            set
            {
                this.IsCheckedProperty.Value = value;
            }
        }
    }
}
