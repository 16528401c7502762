/*
 * Designer proxy for an online/pause status control with one setting of its own, HighlightColor,
 * which is stored and notified only on change. Four properties hide inherited members with new to
 * add SavedAttribute, and BindableAttribute on three of them. These still read and write the base
 * property, so their storage stays in the base class.
 */
using System;
using System.CodeDom;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Resources;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Devices;
using Cognex.Designer.Utils;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Sequences;


namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("Online-Pause")]
    [Category("Status")]
    [DescriptionAttribute(typeof(ControlResources), "CjsRunPauseProxy_Description")]
    [DefaultComponentName("Online_Pause")]
    [TypeName("CjsRunPause")]
    public partial class CjsRunPauseProxy : CjsControlWithFontProxy
    {
#pragma warning disable CS0169, IDE0044, IDE0051, IDE0060
        #region Constructor

        public CjsRunPauseProxy()
        {
            RegisterSequences();
        }
        #endregion // Constructors

        /// <summary>
        /// A partial method with no body in any part of the class is removed together with the
        /// constructor's call, so the constructor then does nothing.
        /// </summary>
        partial void RegisterSequences();


        #region CjsRunPauseProxy properties


        [CategoryAttribute(typeof(ControlResources), "CjsRunPauseProxy_Props_HighlightColor_Category")]
        [SavedAttribute]
        [BindableAttribute]
        [DisplayName("Highlight Color")]
        [EditableAttribute(0)]
        public CjsColor HighlightColor
        {
            get { return m_highlightColor; }
            set
            {
                if (object.Equals(value, m_highlightColor)) return;

                m_highlightColor = value;

                NotifyChange("HighlightColor");
            }
        }
        /// <summary>
        /// Initialized from a WPF Color, which relies on a conversion from Color to CjsColor.
        /// </summary>
        private CjsColor m_highlightColor = System.Windows.Media.Colors.DarkSlateGray;


        /// <summary>
        /// This hides the base member rather than overriding it, so code holding a base-typed
        /// reference reaches base.CornerRadius directly. Both paths use the same value, but only
        /// this declaration carries the attributes.
        /// </summary>
        [SavedAttribute]
        [BindableAttribute]
        public new int CornerRadius
        {
            get { return base.CornerRadius; }
            set { base.CornerRadius = value; }
        }


        [SavedAttribute]
        public new CjsCornerRadiusUnit CornerRadiusUnit
        {
            get { return base.CornerRadiusUnit; }
            set { base.CornerRadiusUnit = value; }
        }


        /// <summary>
        /// new virtual starts a fresh override chain: subclasses can override this property, but
        /// calls made through the base type bypass those overrides.
        /// </summary>
        [SavedAttribute]
        [BindableAttribute]
        public new virtual CjsTextAlignment TextAlignment
        {
            get { return base.TextAlignment; }
            set { base.TextAlignment = value; }
        }


        [SavedAttribute]
        [BindableAttribute]
        public new string ToolTip
        {
            get { return base.ToolTip; }
            set { base.ToolTip = value; }
        }


        #endregion // CjsRunPauseProxy properties
#pragma warning restore CS0169, IDE0044, IDE0051, IDE0060
    }
}
