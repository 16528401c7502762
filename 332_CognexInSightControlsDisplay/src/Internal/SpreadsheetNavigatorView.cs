/*
 * Base class for spreadsheet navigator views, each of which paints a map of the host display's
 * cells onto a Graphics. A static table maps each subclass's DisplayNameId to a factory, so
 * CreateView builds a view from a name and ViewNames lists the names it knows. Subclasses release
 * resources by overriding Dispose(bool), which Dispose and the finalizer both call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Extensions;
using Cognex.InSight.Controls.Display.Internal.SpreadsheetNavigatorViews;
using Cognex.InSight;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal abstract class SpreadsheetNavigatorView : IDisposable
    {
        public abstract void Draw(Graphics gr);

        /// <summary>
        /// A new view needs an entry here to be found by name. Collection initializers call Add, so
        /// two views with the same id make this type fail to initialize.
        /// </summary>
        private static readonly Dictionary<string, Func<ISpreadsheetNavigator, SpreadsheetNavigatorView>> sViews =
            new Dictionary<string, Func<ISpreadsheetNavigator, SpreadsheetNavigatorView>>()
            {
                { 
                    OccupancyView.DisplayNameId, (h) => { return new OccupancyView(h); }
                },
                { 
                    ErrorView.DisplayNameId, (h) => { return new ErrorView(h); } 
                },
                { 
                    SymbolicTagView.DisplayNameId, (h) => { return new SymbolicTagView(h); }
                },
                {
                    DependencyView.DisplayNameId, (h) => { return new DependencyView(h); }
                }
            };

        /// <summary>
        /// Returns null when the Apply callback never runs, so callers must check the result.
        /// </summary>
        internal static SpreadsheetNavigatorView CreateView(string name, ISpreadsheetNavigator host)
        {
            SpreadsheetNavigatorView view = null;
            sViews.Apply(name, (creator) => { view = creator.Invoke(host); });
            return view;
        }

        protected SpreadsheetNavigatorView(string name, ISpreadsheetNavigator host)
        {
            mName = name;
            mHost = host;
        }

        ~SpreadsheetNavigatorView()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is suppressed, so Dispose(bool) does not run a
            // second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty here; overrides that unhook events or free brushes call this afterwards.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public string Name
        {
            get { return mName; }
        }

        protected ISpreadsheetNavigator Host
        {
            get { return mHost; }
        }

        internal static IEnumerable<string> ViewNames
        {
            // These registered keys are the names CreateView can be asked for.
            get { return sViews.Keys.AsEnumerable(); }
        }

        private readonly string mName;
        private readonly ISpreadsheetNavigator mHost;
    }
}
