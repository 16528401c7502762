/*
 * Designer proxy for a run-status indicator that reuses the label proxy unchanged except for
 * persistence. Text and Icon are overridden only to carry SavedAttribute, and both pass reads and
 * writes straight to CjsLabelProxy's storage.
 */
using System.CodeDom.Compiler;
using System.Resources;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;


namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsRunEnabledStatusControl")]
    [DescriptionAttribute(typeof(ControlResources), "CjsRunEnabledStatusControlProxy_Description")]
    [DisplayName("Run Status")]
    [DefaultComponentName("RunStatus")]
    [Category("Status")]
    public class CjsRunEnabledStatusControlProxy : CjsLabelProxy
    {


        #region CjsRunEnabledStatusControlProxy properties


        /// <summary>
        /// No value is kept here; base.Text holds it.
        /// </summary>
        [SavedAttribute]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }


        [SavedAttribute]
        public override string Icon
        {
            get { return base.Icon; }
            set { base.Icon = value; }
        }


        #endregion CjsRunEnabledStatusControlProxy properties
    }
}
