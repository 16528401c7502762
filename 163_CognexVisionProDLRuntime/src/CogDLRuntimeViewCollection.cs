/*
 * Read-only collection of views typed as ICogDLRuntimeView and stored in the base class's
 * mInnerList. The internal constructor picks a concrete wrapper for each IView by testing six
 * interfaces in order (red labeled, red, green labeled, green, blue labeled, blue) and takes the
 * first that fits. A view that fits none is written to the error console and left out. The copy
 * constructor clones every view through ICloneable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using ViDi2;
using ViDi2.VisionPro;
using System.Collections.ObjectModel;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Serializable collection of zero or more views.
	/// </summary>
    [Serializable()]
	public class CogDLRuntimeViewCollection : CogReadOnlyCollection<ICogDLRuntimeView>
	{
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public CogDLRuntimeViewCollection(CogDLRuntimeViewCollection other)
		{
			if (other == null) throw new ArgumentNullException("other");

			// Clone inner items
			var list = new List<ICogDLRuntimeView>();
			foreach (ICogDLRuntimeView view in other)
			{
				// A view that does not implement ICloneable aborts the whole copy with
				// InvalidOperationException before mInnerList is set.
				var cloneable = view as ICloneable;
				if (cloneable == null)
					throw new InvalidOperationException("Could not clone view.");
				// Each view's Clone decides the concrete type of the copy.
				list.Add(cloneable.Clone() as ICogDLRuntimeView);
			}

			mInnerList = new ReadOnlyCollection<ICogDLRuntimeView>(list);
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		protected CogDLRuntimeViewCollection(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

        internal CogDLRuntimeViewCollection()
            : base()
        {
        }

        internal CogDLRuntimeViewCollection(ReadOnlyCollection<IView> vviews)
        {
            if (vviews == null)
                throw new ArgumentNullException("vviews");

            var list = new List<ICogDLRuntimeView>();
            foreach (var vview in vviews)
            {
                // Each labeled interface is tested before its plain one, so a view implementing
                // both, for example IRedLabeledView and IRedView, becomes a
                // CogDLRuntimeViewRedLabeled.
                var vredl = vview as IRedLabeledView;
                if (vredl != null)
                {
                    var redl = new CogDLRuntimeViewRedLabeled(vredl);
                    list.Add(redl);
                    continue;
                }

                var vred = vview as IRedView;
                if (vred != null)
                {
                    var red = new CogDLRuntimeViewRed(vred);
                    list.Add(red);
                    continue;
                }

                var vgreenl = vview as IGreenLabeledView;
                if (vgreenl != null)
                {
                    var greenl = new CogDLRuntimeViewGreenLabeled(vgreenl);
                    list.Add(greenl);
                    continue;
                }

                var vgreen = vview as IGreenView;
                if (vgreen != null)
                {
                    var green = new CogDLRuntimeViewGreen(vgreen);
                    list.Add(green);
                    continue;
                }

                var vbluel = vview as IBlueLabeledView;
                if (vbluel != null)
                {
                    var bluel = new CogDLRuntimeViewBlueLabeled(vbluel);
                    list.Add(bluel);
                    continue;
                }

                var vblue = vview as IBlueView;
                if (vblue != null)
                {
                    var blue = new CogDLRuntimeViewBlue(vblue);
                    list.Add(blue);
                    continue;
                }

                // An unsupported view is only logged with its runtime type name and dropped, so
                // the result can hold fewer views than vviews.
                Console.Error.WriteLine(CogLocalizer.FormatString(typeof(Cognex.VisionPro.DLRuntime.Resources.CogResourceKeys), "RkDLRuntimeViewTypeNotSupported", vview.GetType().ToString()));
            }

            // Wrapping the list in a ReadOnlyCollection means the views cannot be added or removed
            // through this collection after construction.
            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<ICogDLRuntimeView>(list);
        }
    }
}
