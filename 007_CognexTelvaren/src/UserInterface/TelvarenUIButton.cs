/*
 * Defines the button UI element, which builds a new button view on each request and keeps every
 * view it built so that the button's finalizer can dispose of them. Its property list adds a Click
 * event entry to the base properties. That list is built once and then shared by all buttons. The
 * tracking list is pruned of disposed views only when a new view is created.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Cognex.Telvaren;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Framework.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Threading;
using Cognex.Telvaren.Test;
using Cognex.Telvaren.Timing;
using Cognex.Telvaren.UserInterface.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.UserInterface
{
    [TelvarenUIComponent("Button", IsTransparent = true)]
    public class TelvarenUIButton : TelvarenUIContentElement
    {
        /// <summary>
        /// Every view created is remembered so the finalizer can dispose of it; views already
        /// disposed of by their owner are dropped when a new one is created.
        /// </summary>
        private readonly List<TelvarenView> _viewsToDispose = new List<TelvarenView>();

        #region IAdvPropertyContainer Members

        /// <summary>
        /// The Click accessor returns null for every button, so the descriptor supplies the event's
        /// name and type but no per-button value.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = new TelvarenPropertyDescriptor[]{
            new TelvarenPropertyDescriptor<TelvarenUIButton, TelvarenEvent>( "Click", obj => null, null, null, null, null ),
        };

        private static TelvarenPropertyDescriptorCollection __properties = null;
        /// <summary>
        /// Built on the first call from that button's base properties plus the Click entry, then
        /// returned unchanged to every TelvarenUIButton.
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
            TelvarenButtonView view = new TelvarenButtonView( this );
            // Defaults are applied before the view is tracked or returned, so callers never see an
            // unconfigured view.
            view.SetDefaultAttributes();
            this._viewsToDispose.RemoveAll( oldView => oldView.IsDisposed );
            this._viewsToDispose.Add( view );
            return view;
        }

        /// <summary>
        /// Runs only when the garbage collector finalizes the button; until then the list keeps
        /// every tracked view reachable.
        /// </summary>
        ~TelvarenUIButton()
        {
            foreach ( TelvarenView view in this._viewsToDispose )
            {
                view.Dispose();
            }
        }

        internal override string ElementName
        {
            get
            {
                return "Button";
            }
        }
    }
}
