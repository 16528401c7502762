/*
 * Designer proxy for a scatter chart that adds no properties of its own. Every setting comes from
 * CjsLinearBaseChartProxy, and the class attributes supply its name, category and description in
 * the designer.
 */
using System.CodeDom;
using System.Windows;
using Cognex.Designer.Resources;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Implementation;
using Cognex.Designer.Devices;
using Cognex.Designer.Utils;
using System.Diagnostics.CodeAnalysis;
using Cognex.Designer.Sequences;
using Deserialize = Cognex.Designer.WebHMI.Controls.Migrations.Deserialize;
using Serialize = Cognex.Designer.WebHMI.Controls.Migrations.Serialize;


namespace Cognex.Designer.WebHMI.Controls
{
    [DescriptionAttribute(typeof(ControlResources), "CjsScatterChartProxy_Description")]
    [CategoryAttribute("Charts")]
    [TypeName("CjsScatterChart")]
    [DisplayName("Scatter")]
    [DefaultComponentName("Scatter")]
    public partial class CjsScatterChartProxy : CjsLinearBaseChartProxy
    {


        #region Constructor


        /// <summary>
        /// The only behavior here is calling RegisterSequences once, after base construction and
        /// field initialization.
        /// </summary>
        public CjsScatterChartProxy()
        {
            RegisterSequences();
        }


        #endregion // Constructors


        #region CjsScatterChartProxy properties


        #endregion // CjsScatterChartProxy properties
    }
}
