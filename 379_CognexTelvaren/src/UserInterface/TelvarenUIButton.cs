/*
 * Defines a button element whose views are created with default attributes and tracked so that the
 * element's finalizer can dispose them. Its property list adds a Click entry of type TelvarenEvent
 * whose getter returns null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Telvaren.UserInterface
{
    using Cognex.Telvaren.Data;
    using Cognex.Telvaren.Data.Implementation;
    using Cognex.Telvaren.View;
    using Cognex.Telvaren.View.Implementation;

    public class TelvarenUIButton : TelvarenUIContentElement
    {
        #region Constructors

        public TelvarenUIButton()
        {
        }

        #endregion

        #region TelvarenElement Overrides

        /// <summary>
        /// Built on the first call and cached in a static field shared by all buttons.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties()
        {
            if (__properties == null)
            {
                __properties = new TelvarenPropertyDescriptorCollection(base.GetProperties(), __propertyDescriptors);
            }

            return __properties;
        }

        #endregion

        #region TelvarenContentElement Overrides

        internal override ITelvarenView InternalCreateView()
        {
            var view = new TelvarenButtonView(this);

            view.SetDefaultAttributes();

            // Keeps the view so that the finalizer below can dispose it; views already disposed
            // of by their owner are dropped first so the list does not keep growing.
            _viewsToDispose.RemoveAll(oldView => oldView.IsDisposed);
            _viewsToDispose.Add(view);
            return view;
        }

        /// <summary>
        /// The finalizer disposes every view still held in _viewsToDispose, including any created
        /// after the last pruning.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "Cognex.Telvaren.View.Implementation.TelvarenView")]
        ~TelvarenUIButton()
        {
            foreach (TelvarenView view in _viewsToDispose)
            {
                view.Dispose();
            }
        }

        internal override string ElementName
        {
            get { return "Button"; }
        }

        #endregion

        #region Member Variables

        private static TelvarenPropertyDescriptorCollection __properties;

        /// <summary>
        /// The Click descriptor's getter always returns null, so reading Click through the property
        /// system yields no event value.
        /// </summary>
        private static readonly TelvarenPropertyDescriptor[] __propertyDescriptors = {
        new TelvarenPropertyDescriptor<TelvarenUIButton, TelvarenEvent>("Click", new TelvarenPropertyDescriptor<TelvarenUIButton, TelvarenEvent>.Getter(obj => null), null, null, null, null)
    };

        /// <summary>
        /// Filled by InternalCreateView, which also prunes disposed views each time it creates a
        /// new one.
        /// </summary>
        private readonly List<TelvarenView> _viewsToDispose = new List<TelvarenView>();
        #endregion
    }
}
