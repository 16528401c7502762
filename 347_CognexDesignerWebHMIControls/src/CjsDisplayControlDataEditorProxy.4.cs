/*
 * Describes the In-Sight display data editor, a table-based control that adds one property, Data.
 * Data holds a CjsDisplayDataCollection that is saved, bindable and published as a read-write tag,
 * and its property-grid editor is set to webhmi_disabled.
 */
using System.Runtime.CompilerServices;

namespace Cognex.Designer.WebHMI.Controls
{
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.WebHMI.Controls;
    using Cognex.Designer.Database;




    [Category("In-Sight")]
    [DisplayName("Display Data Editor")]
    [Description(typeof(ControlResources), "CjsDisplayControlDataEditorProxy_Description")]
    [DefaultComponentName("DisplayDataEditor")]
    [TypeName("CjsDisplayControlDataEditor")]
    public class CjsDisplayControlDataEditorProxy : CjsTableBaseProxy
    {
        private CjsDisplayDataCollection _data;

        /// <summary>
        /// Gets or sets the data for the element.
        /// </summary>
        /// <value>The data.</value>
        [DisplayName("Data")]
        [Category("Frequently Used")]
        [Editable(false)]
        [Bindable]
        [Published(TagCreationOption.ReadWrite)]
        [Saved]
        [TypeEditor("webhmi_disabled")]
        public CjsDisplayDataCollection Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A replacement that object.Equals deems equal leaves the field untouched and
                // raises nothing. Changes made inside the same collection instance never pass
                // through this setter, so they trigger no notification here.
                if (!object.Equals(value, this._data))
                {
                    // The new collection is stored before NotifyChange so handlers reading Data
                    // see it.
                    this._data = value;
                    NotifyChange(btFy13pd5uf4WC4h18.kgbOBx7BanbFa22Hp9.ol99ukmDA(1180));
                    return;
                }
            }
        }
    }
}
