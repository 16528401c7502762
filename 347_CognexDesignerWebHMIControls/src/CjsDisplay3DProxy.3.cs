/*
 * Declares a designer-side proxy for a 3D display control: a set of saved, bindable properties
 * each held in a private backing field, plus published view and graphic-edit functions whose
 * bodies are empty. Every property setter follows one pattern: it compares the incoming value with
 * the field using object.Equals, returns early when they are equal, and otherwise stores the value
 * and then calls NotifyChange with the property name. Attributes on each member supply its display
 * name, category, editor and whether it is saved or published. The constructor turns the toolbar
 * and status bar on through those same setters.
 */
namespace Cognex.Designer.WebHMI.Controls
{
    using System;
    using System.Security;

    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Utils;
    using Cognex.Designer.Remote.View;

    /// <summary>
    /// The class attributes give the designer its category, default component name and type name;
    /// the Published attribute on the class lists "3D".
    /// </summary>
    [Category("Vision Controls and Displays")]
    [DefaultComponentName("Display3D")]
    [DisplayName("Display3D")]
    [Description(typeof(ControlResources), "CjsDisplay3DProxy_Description")]
    [TypeName("CjsDisplay3D")]
    [Published(new String[] { "3D" })]
    public class CjsDisplay3DProxy : CjsCompositeControlProxy
    {
        /// <summary>
        /// Private members to store properties.
        /// </summary>
        private Cognex.Designer.Remote.View.View sourceField;
        // Until set, every bool field below is false and every reference field is null, apart from
        // the two that the constructor changes.
        private CjsColor backgroundColorField;
        private CjsDisplayDataCollection selectedGraphicField;
        private bool enableHeightColoringField;
        private bool lambertLightingField;
        private bool toolbarVisibleField;
        private bool statusbarVisibleField;
        private bool clickToEditField;
        private bool isEditingInProgressField;

        ////----------------------------
        //// PROPERTIES
        ////----------------------------

        [DisplayName("Source")]
        [Editable(EditableAttribute.EditMode.Instance)]
        [TypeEditor("webhmi_disabled")]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_Source_Category")]
        public Cognex.Designer.Remote.View.View Source
        {
            get { return sourceField; }
            set
            {
                // The static object.Equals accepts null on either side, so assigning null while
                // the field is already null returns without a notification.
                if (Equals(value, sourceField))
                {
                    return;
                }

                // The field is written before NotifyChange runs, so anything that reads Source
                // during the notification sees the new value.
                sourceField = value;
                NotifyChange("Source");
            }
        }

        [Editable(EditableAttribute.EditMode.Instance)]
        [Bindable]
        [DisplayName("Background Color")]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_BackgroundColor_Category")]
        [Saved]
        public CjsColor BackgroundColor
        {
            get { return backgroundColorField; }
            set
            {
                // The comparison relies on whatever Equals CjsColor defines, so a value that
                // compares equal to the current one is dropped and raises no change.
                if (Equals(value, backgroundColorField))
                {
                    return;
                }

                backgroundColorField = value;
                NotifyChange("BackgroundColor");
            }
        }

        // Unlike Source and BackgroundColor, this property is also Published with
        // TagCreationOption.Get; it keeps the webhmi_disabled type editor.
        [Saved]
        [TypeEditor("webhmi_disabled")]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_SelectedGraphic_Category")]
        [DisplayName("Selected Graphic")]
        [Editable(EditableAttribute.EditMode.Instance)]
        [Published(TagCreationOption.Get)]
        [Bindable]
        public CjsDisplayDataCollection SelectedGraphic
        {
            get
            {
                return selectedGraphicField;
            }
            set
            {
                // The early return also means that assigning the very same collection instance
                // again never raises NotifyChange("SelectedGraphic").
                if (Equals(value, selectedGraphicField))
                {
                    return;
                }

                selectedGraphicField = value;
                NotifyChange("SelectedGraphic");
            }
        }

        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_EnableHeightColoring_Category")]
        [Saved]
        [Published(TagCreationOption.Get)]
        [DisplayName("Enable Height Coloring")]
        [Editable(EditableAttribute.EditMode.Instance)]
        [Bindable]
        public bool EnableHeightColoring
        {
            get
            {
                return enableHeightColoringField;
            }
            set
            {
                // The bools are boxed and compared by value: setting true when the field is
                // already true returns here, and only a real flip reaches NotifyChange.
                if (Equals(value, enableHeightColoringField))
                {
                    return;
                }

                enableHeightColoringField = value;
                NotifyChange("EnableHeightColoring");
            }
        }

        [DisplayName("Lambert Lighting")]
        [Published(TagCreationOption.Get)]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_LambertLighting_Category")]
        [Saved]
        [Bindable]
        [Editable(EditableAttribute.EditMode.Instance)]
        public bool LambertLighting
        {
            get
            {
                return lambertLightingField;
            }
            set
            {
                if (Equals(value, lambertLightingField))
                {
                    return;
                }

                lambertLightingField = value;
                NotifyChange("LambertLighting");
            }
        }

        [Saved]
        [Editable(EditableAttribute.EditMode.Instance)]
        [Bindable]
        [DisplayName("Toolbar Visible")]
        [Published(TagCreationOption.Get)]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_ToolbarVisible_Category")]
        public bool ToolbarVisible
        {
            get
            {
                return toolbarVisibleField;
            }
            set
            {
                if (Equals(value, toolbarVisibleField))
                {
                    return;
                }

                toolbarVisibleField = value;
                NotifyChange("ToolbarVisible");
            }
        }

        [Saved]
        [Published(TagCreationOption.Get)]
        [Editable(EditableAttribute.EditMode.Instance)]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_StatusbarVisible_Category")]
        [Bindable]
        [DisplayName("Statusbar Visible")]
        public bool StatusbarVisible
        {
            get
            {
                return statusbarVisibleField;
            }
            set
            {
                if (Equals(value, statusbarVisibleField))
                {
                    return;
                }

                statusbarVisibleField = value;
                NotifyChange("StatusbarVisible");
            }
        }

        // Among the bool properties, only this one has no Published attribute, so it is saved,
        // bindable and editable but not published.
        [DisplayName("Click to Edit")]
        [Bindable]
        [Saved]
        [Category(typeof(ControlResources), "CjsDisplay3DProxy_Props_ClickToEdit_Category")]
        [Editable(EditableAttribute.EditMode.Instance)]
        public bool ClickToEdit
        {
            get
            {
                return clickToEditField;
            }
            set
            {
                if (Equals(value, clickToEditField))
                {
                    return;
                }

                clickToEditField = value;
                NotifyChange("ClickToEdit");
            }
        }

        // This property carries only Saved and a Published attribute with the
        // "InSightControllerFunctions" group; it has no DisplayName, Category, Editable or
        // Bindable attribute, unlike the properties above.
        [Saved]
        [Published(TagCreationOption.Get, "InSightControllerFunctions")]
        public bool IsEditingInProgress
        {
            get
            {
                return isEditingInProgressField;
            }

            set
            {
                if (Equals(value, isEditingInProgressField))
                {
                    return;
                }

                isEditingInProgressField = value;
                NotifyChange("IsEditingInProgress");
            }
        }

        ////--------------
        //// FUNCTIONS
        ////--------------
        [Published()]
        public void FitView()
        {
            // nop
        }

        // Like FitView, this published method has an empty body, so a call on this object changes
        // no field and raises no NotifyChange.
        [Published()]
        public void LeftView()
        {
            // nop
        }

        [Published()]
        public void RightView()
        {
            // nop
        }

        [Published()]
        public void TopView()
        {
            // nop
        }

        [Published()]
        public void BottomView()
        {
            // nop
        }

        [Published()]
        public void FrontView()
        {
            // nop
        }

        [Published()]
        public void BackView()
        {
            // nop
        }

        // This is the last of the eight published view methods, all of which have empty bodies in
        // this class.
        [Published()]
        public void IsometricView()
        {
            // nop
        }

        // The address parameter is tagged for the "EditGraphic3DInfo" type editor, but the body
        // never reads it, and it sets neither IsEditingInProgress nor SelectedGraphic.
        [Published("InSightControllerFunctions")]
        public void EditGraphic([DisplayName("Address"), TypeEditor("EditGraphic3DInfo")] string address)
        {
            // nop
        }

        // This method and CancelEditGraphic sit in the same "InSightControllerFunctions" group as
        // EditGraphic; neither one changes IsEditingInProgress here.
        [Published("InSightControllerFunctions")]
        public void EndEditGraphic()
        {
            // nop
        }

        [Published("InSightControllerFunctions")]
        public void CancelEditGraphic()
        {
            // nop
        }

        ////----------------
        //// CTORS
        ////----------------

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsDisplay3DProxy"/> class.
        /// </summary>
        public CjsDisplay3DProxy()
        {
            // The fields start as false, so each of these two assignments passes the Equals check
            // and calls NotifyChange once, for "ToolbarVisible" and then for "StatusbarVisible".
            this.ToolbarVisible = true;
            this.StatusbarVisible = true;
        }
    }
}
