/*
 * Exposes the click command and the border and background colors of a button control that stands
 * for an InSight cell, reading and writing them through the wrapped control. Each property first
 * casts the wrapped control to a button; when that cast fails, getters return null and setters do
 * nothing, so callers may touch these properties when no button is wrapped.
 */
using Cognex.Designer.Core.Functions;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyGenerators;
using Cognex.Designer.WebHMI;
using Cognex.Designer.WebHMI.Controls;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock.PublishAsHmiControls.CjsControlProxyWrappers
{
    /// <summary>
    /// Provides a CJS button control that represents an InSight cell.
    /// </summary>
    public class CjsButtonProxyWrapper : CjsSingleControlProxyWrapperBase, ICjsControlProxyWrapper
    {
        /// <summary>
        /// Proxy generator specific to this wrapper.
        /// </summary>
        private static readonly CjsButtonProxyGenerator m_proxyGenerator;

        /// <summary>
        /// Creates the single generator instance that every button wrapper shares; it runs once,
        /// before the type is first used.
        /// </summary>
        static CjsButtonProxyWrapper()
        {
            m_proxyGenerator = new CjsButtonProxyGenerator();
        }

        /// <summary>
        /// Null when the wrapped control is null or is some other control type, which is the case
        /// every accessor below checks for.
        /// </summary>
        private CjsButtonProxy ButtonProxy => Control as CjsButtonProxy;

        /// <summary>
        /// Gets or sets the command, according to Cognex.Designer.Core.Functions.
        /// </summary>
        public DynamicCommand ClickCommand
        {
            get
            {
                DynamicCommand result = null;
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    result = (DynamicCommand)button.ClickCommand;
                }
                return result;
            }
            set
            {
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    // A command set while no button is wrapped is discarded, so reading it back
                    // then gives null.
                    button.ClickCommand = (DynamicCommand)value;
                }
            }
        }

        /// <summary>
        /// Retrieves or sets the border color.
        /// </summary>
        public CjsColor BorderColor
        {
            get
            {
                CjsColor result = null;
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    result = (CjsColor)button.BorderColor;
                }
                return result;
            }
            set
            {
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    // Like the other setters, this does nothing without a button; the color is not
                    // kept on the wrapper itself.
                    button.BorderColor = (CjsColor)value;
                }
            }
        }

        /// <summary>
        /// Retrieves or sets the background color.
        /// </summary>
        public CjsColor BackgroundColor
        {
            get
            {
                CjsColor result = null;
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    result = (CjsColor)button.BackgroundColor;
                }
                return result;
            }
            set
            {
                CjsButtonProxy button = ButtonProxy;
                if (null != button)
                {
                    button.BackgroundColor = (CjsColor)value;
                }
            }
        }

    }
}
