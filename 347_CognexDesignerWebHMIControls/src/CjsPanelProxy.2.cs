namespace Cognex.Designer.WebHMI.Controls {
    using Cognex.Designer.Core;
    using Cognex.Designer.Remote;


    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [CategoryAttribute("Controls")]
    [DefaultComponentNameAttribute("Panel")]
    [DescriptionAttribute(typeof(ControlResources), "CjsPanelProxy_Description")]
    [DisplayNameAttribute("Panel")]
    [TypeNameAttribute("CjsPanel")]
    public class CjsPanelProxy : CjsContainerProxy {
		/// <summary>
		/// Empty constructor. All state for this element lives in the base container.
		/// </summary>
		public CjsPanelProxy() {
		}
        
        /// <summary>
        /// Gets or sets the Rotation of the element.
        /// </summary>
        /// <value>
        /// The Rotation of the element.
        /// </value>
        [BindableAttribute]
        [SavedAttribute]
        public double Rotation {
            // This only forwards to the base member, so storage and any base behaviour stay in one
            // place. The redeclaration exists to attach the Bindable and Saved attributes.
            get {
                return base.Rotation;
            }
            set {
                base.Rotation = value;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether the element accepts pasted content in the designer.
        /// </summary>
        /// <value>
        /// Always <c>true</c>.
        /// </value>
        public override bool AcceptDesignerPaste {
            // A constant true. The designer may always paste content into a panel, whatever it
            // already holds.
            get {
                return true;
            }
        }
    }
}
