/*
 * Lets the designer attach a Telerik RadContextMenu to any WinForms control except a RadTreeView.
 * Each attached control is given one shared, static ContextMenuStrip as its ContextMenuStrip. When
 * WinForms opens that strip, the Opening handler cancels it and looks up the source control's
 * RadContextMenu in this manager's dictionary. It then shows that menu at the same point after
 * yielding to the message loop. Entries leave the dictionary when the property is set to null,
 * when the control is disposed, or when the manager is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Extensions;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    [ProvideProperty("RadContextMenu", typeof(Control))]
    public sealed class ContextMenuManager : Component, IExtenderProvider
    {
        /// <summary>
        /// Shared by every manager instance and never actually shown; it exists only so WinForms
        /// raises Opening for the control.
        /// </summary>
        private static readonly ContextMenuStrip sContextMenuStripHost = new ContextMenuStrip();

        private readonly Dictionary<Control, RadContextMenu> mContextMenus = new Dictionary<Control, RadContextMenu>();

        public ContextMenuManager(IContainer container)
        {
            // Every instance subscribes to the same strip, so each Opening runs each live
            // manager's handler, and a manager with no entry for the source control shows nothing.
            sContextMenuStripHost.Opening += sContextMenuStripHost_Opening;

            container?.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                sContextMenuStripHost.Opening -= sContextMenuStripHost_Opening;
                // The keys are copied to an array first because Remove changes the dictionary
                // while it is walked.
                var controls = mContextMenus.Keys.ToArray();
                controls.ForEach(Remove);
                mContextMenus.Clear();
            }
            base.Dispose(disposing);
        }

        public bool CanExtend(object extendee)
        {
            // We need the events on a non-Telerik control since toggling visibility will cause a Telerik RadControl
            // to dispose which will cause the extension to be lost. There is VisibleChanged event for RadElement but
            // it doesn't fire when toggling visibility of a control.
            return extendee is Control && !(extendee is RadTreeView);
        }

        [Category("Behavior"),
        DisplayName("RadContextMenu"),
        DefaultValue((string)null)]
        public RadContextMenu GetRadContextMenu(Control control)
        {
            // Returns null for a control that has no menu, which matches the null DefaultValue so
            // the designer writes nothing for it.
            return mContextMenus.GetValueOrDefault(control);
        }

        public void SetRadContextMenu(Control control, RadContextMenu value)
        {
            // Removing first detaches the Disposed handler, so assigning a menu again does not
            // subscribe twice; a null value just clears the control.
            Remove(control);
            if (value != null) Add(control, value);
        }

        private async void ShowContextMenuAsync(Control control, Point loc)
        {
            // Let the message loop clear before showing, otherwise a synthetic click will happen on release of right mouse button
            await Task.Yield();
            ShowContextMenu(control, loc);
        }

        private void ShowContextMenu(Control control, Point loc)
        {
            var strip = mContextMenus.GetValueOrDefault(control);
            if (strip != null)
            {
                strip.Show(control, loc);
            }
        }

        private void Add(Control control, RadContextMenu menu)
        {
            mContextMenus[control] = menu;
            control.Disposed += control_Disposed;
            control.ContextMenuStrip = sContextMenuStripHost;
        }

        private void Remove(Control control)
        {
            mContextMenus.Remove(control);
            control.Disposed -= control_Disposed;
            // The strip is cleared only if it is still the shared host, so a ContextMenuStrip
            // assigned to the control by other code is left in place.
            if (control.ContextMenuStrip == sContextMenuStripHost) control.ContextMenuStrip = null;
        }

        private void sContextMenuStripHost_Opening(object sender, CancelEventArgs e)
        {
            // Always cancelled so the empty host strip never appears; the RadContextMenu is shown
            // in its place.
            e.Cancel = true;
            var control = sContextMenuStripHost.SourceControl;
            if (control != null)
            {
                // The host strip's screen location is turned into the control's client
                // coordinates, because ShowContextMenu passes the point along with the control.
                var loc = control.PointToClient(sContextMenuStripHost.Location);
                ShowContextMenuAsync(control, loc);
            }
        }

        private void control_Disposed(object sender, EventArgs e)
        {
            // Remove also unhooks this handler, so a disposed control is no longer referenced by
            // the manager.
            var control = sender as Control;
            if (control == null) return;
            Remove(control);
        }

    }
}
