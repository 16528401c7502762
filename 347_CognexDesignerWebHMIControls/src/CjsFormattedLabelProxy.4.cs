/*
 * Stores a label's text as a saved, bindable property that raises a change notice only when the
 * value differs, plus a clipboard flag that also decides whether navigation keys are handled.
 * HandleNavigationKey reads HandlesClipboard, so setting that flag switches both behaviours at
 * once.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.Core;
using Cognex.Designer.Remote;
using Cognex.Designer.Scripting;
using Cognex.Diagnostics;

namespace Cognex.Designer.WebHMI.Controls
{
    [TypeName("CjsFormattedLabel")]
    [Category("Controls")]
    [DisplayName("FormattedLabel")]
    [DefaultComponentName("FormattedLabel")]
    [Description(typeof(ControlResources), "CjsFormattedLabelProxy_Description")]
    public class CjsFormattedLabelProxy : CjsControlBaseProxy, IClipboardProvider
    {
        #region Properties

        #region Public properties

        #region Text

        /// <summary>
        /// Gets or sets the text associated with this control.
        /// </summary>
        [Editable(true)]
        [Bindable]
        [Saved]
        [DisplayName("Text")]
        [Category(typeof (ControlResources), "CjsFormattedLabelProxy_Props_Text_Category")]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _text;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // On strings, object.Equals compares contents ordinally and treats two nulls as
                // equal, so "Ok" written over "Ok", or null over null, returns without a notice.
                if (Equals(value, _text))
                {
                    return;
                }

				_text = value;
				NotifyChange("Text");
			}
		}

        #endregion

        #region HandleNavigationKey

        /// <summary>
        /// Gets the HandleNavigationKey property value.
        /// </summary>
        public override bool HandleNavigationKey
        {
            // Overrides the base value with the clipboard flag, so it reads false until
            // HandlesClipboard is set true.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HandlesClipboard; }
        }

        #endregion

        #region HandlesClipboard

        /// <summary>
        /// Gets the HandlesClipboard property value.
        /// </summary>
        public bool HandlesClipboard
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { 
                return _handlesClipboard;
            }

            // Unlike Text, this setter neither skips unchanged values nor calls NotifyChange, so
            // flipping the flag, and with it HandleNavigationKey, raises no change notice.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            { 
                _handlesClipboard = value; 
            }
        }

        #endregion

        #endregion

        #endregion

        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="CjsFormattedLabelProxy"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public CjsFormattedLabelProxy()
		{
		}
		#endregion 

        #region Fields

        /// <summary>
        /// The text starts null and the clipboard flag false, since the constructor assigns
        /// neither.
        /// </summary>
        private string _text;
        private bool _handlesClipboard;

        #endregion
    }
}
