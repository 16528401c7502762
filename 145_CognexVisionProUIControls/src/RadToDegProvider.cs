/*
 * Attaches a "Convert" extender property to Windows Forms controls that have a property liaison
 * with property metadata, and uses each control's setting to decide whether an AngleValueConverter
 * from Radian to Degree sits in that liaison's converter chain. Settings live in one map keyed by
 * control, and the liaisons in another map whose Added, Removed, Replaced, Clearing and Cleared
 * events drive the work. Each liaison entering the map gets its chain rebuilt and its Changed
 * event hooked. Each liaison leaving the map is reset to no conversion and unhooked. A Changed
 * notification carrying the property-meta flag rebuilds the chain from the control's current
 * setting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

using Cognex.VisionProUI.Controls.ValueConverters;
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Hashtable = Cognex.VisionProUI.Implementation.Internal.Hashtable;

namespace Cognex.VisionProUI.Controls
{
    #region RadToDegProvider

    [ProvideProperty("Convert", typeof(System.Windows.Forms.Control))]
    [ToolboxBitmap(typeof(ToolPropertyProvider), "Icons.Function.ico")]
    public class RadToDegProvider : Component, IExtenderProvider
    {
        // State flag raised when a liaison's property meta changes.
        private const long PropertyMetaFlag = 8L;

        // Map between IValueControls and PropertyToControlLiaisons.
        private readonly Hashtable _propertyLiaisons = new Hashtable();

        // Used to map between IValueControls and their Rad2Deg settins.
        private readonly Hashtable _radToDegSettings = new Hashtable();

        // Used to associate PropertyToControlLiaisons to IValueControls as they
        // are cleared from the propertyLiaisons collection. Cleared liaisons and
        // controls are used to unhook all PropertyToControlLiaison notifications
        // once the propertyLiaisons collection itself is cleared - this may follow
        // some number of clearing and removed notifications on items in the collection.
        private readonly Hashtable _clearedPropertyLiaisons = new Hashtable();

        /// <summary>
        /// Exposes the liaison map that the constructor hooks, so adding, removing or replacing
        /// entries here triggers converter setup and teardown.
        /// </summary>
        protected internal virtual Hashtable PropertyLiaisons
        {
            get { return _propertyLiaisons; }
        }

        public RadToDegProvider()
        {
            // Subscribing here keeps converter chains and Changed subscriptions in step with every
            // later change to the liaison map.
            _propertyLiaisons.Clearing += new ClearingEventHandler(_propertyLiaisons_Clearing);
            _propertyLiaisons.Cleared += new EventHandler(_propertyLiaisons_Cleared);
            _propertyLiaisons.Added += new AddedEventHandler(_propertyLiaisons_Added);
            _propertyLiaisons.Removed += new RemovedEventHandler(_propertyLiaisons_Removed);
            _propertyLiaisons.Replaced += new ReplacedEventHandler(_propertyLiaisons_Replaced);
        }

        public bool CanExtend(object extendee)
        {
            // Only controls that already have a liaison with non-null PropertyMeta are offered the
            // Convert property.
            return _propertyLiaisons.ContainsKey(extendee) &&
                   ((PropertyToControlLiaison)_propertyLiaisons[extendee]).
                   PropertyMeta != null;
        }

        #region Component Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                    liaison.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(liaison_Changed);

                // The collection handlers are removed before Clear, so clearing during disposal
                // does not run the Clearing and Cleared reset logic.
                _propertyLiaisons.Clearing -= new ClearingEventHandler(_propertyLiaisons_Clearing);
                _propertyLiaisons.Cleared -= new EventHandler(_propertyLiaisons_Cleared);
                _propertyLiaisons.Added -= new AddedEventHandler(_propertyLiaisons_Added);
                _propertyLiaisons.Removed -= new RemovedEventHandler(_propertyLiaisons_Removed);
                _propertyLiaisons.Replaced -= new ReplacedEventHandler(_propertyLiaisons_Replaced);
                _propertyLiaisons.Clear();

                _radToDegSettings.Clear();
                _clearedPropertyLiaisons.Clear();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Convert Methods

        public RadToDegConstants GetConvert(System.Windows.Forms.Control ctl)
        {
            // A stored entry wins; otherwise numeric controls default to No and all other controls
            // default to AutoDetermine.
            if (_radToDegSettings.ContainsKey(ctl))
                return (RadToDegConstants) _radToDegSettings[ctl];
            else if (ctl is Implementation.INumericControl) return RadToDegConstants.No;
            else return RadToDegConstants.AutoDetermine;
        }

        public void SetConvert(System.Windows.Forms.Control ctl, RadToDegConstants value)
        {
            // The chain is rebuilt from the passed value rather than the stored setting, so doing
            // it before the map update gives the same result.
            if (_propertyLiaisons.ContainsKey(ctl))
                RefreshPropertyValueConverter((PropertyToControlLiaison) _propertyLiaisons[ctl], value);

            // Only non-default values are stored: setting a numeric control to No removes its
            // entry, and GetConvert then returns No through the default branch.
            if (ctl is Implementation.INumericControl && value == RadToDegConstants.No)
            {
                if (_radToDegSettings.ContainsKey(ctl))
                    _radToDegSettings.Remove(ctl);
                return;
            }
            else if (!(ctl is Implementation.INumericControl) && value == RadToDegConstants.AutoDetermine)
            {
                if (_radToDegSettings.ContainsKey(ctl))
                    _radToDegSettings.Remove(ctl);
                return;
            }
            _radToDegSettings[ctl] = value;
        }

        private static void RefreshPropertyValueConverter(PropertyToControlLiaison liaison,
                                                          RadToDegConstants value)
        {
            if (liaison == null) throw new ArgumentNullException("liaison");

            // A converter that is not a ChainablePropertyValueConverter gives a null start, so it
            // is not carried into the rebuilt chain.
            ChainablePropertyValueConverter pvc = liaison.PropertyValueConverter as ChainablePropertyValueConverter;
            ArrayList newPvcChain = new ArrayList();

            // Each link is detached and every converter that is not an AngleValueConverter is kept
            // in its original order, so a previous angle conversion is always dropped before one
            // may be re-added.
            while (pvc != null)
            {
                PropertyValueConverterChainBuilder.DetachChainLink(pvc);
                if (!(pvc is AngleValueConverter))
                    newPvcChain.Add(pvc);
                pvc = (ChainablePropertyValueConverter) pvc.NextConverter;
            }

            bool useAngle = false;

            // AutoDetermine and No both leave useAngle false; only Yes appends the
            // Radian-to-Degree converter at the end of the chain.
            if (value == RadToDegConstants.AutoDetermine)
                useAngle = false;
            else if (value == RadToDegConstants.Yes) useAngle = true;

            if (useAngle)
                newPvcChain.Add(new AngleValueConverter(typeof (Radian),
                                                        typeof (Degree)));
            // The kept links are reconnected in list order and the first becomes the liaison's
            // converter; an empty list leaves the liaison with no converter at all.
            if (newPvcChain.Count > 0)
            {
                ChainablePropertyValueConverter[] newPvcChainArray =
                    (ChainablePropertyValueConverter[])
                    newPvcChain.ToArray(typeof (ChainablePropertyValueConverter));
                PropertyValueConverterChainBuilder.ConnectChainLinks(newPvcChainArray);
                liaison.PropertyValueConverter = newPvcChainArray[0];
            }
            else
                liaison.PropertyValueConverter = null;
        }

        private void AddedLiaison(PropertyToControlLiaison liaison)
        {
            if (liaison == null) throw new ArgumentNullException("liaison");

            // The chain is built from the control's current or default setting before Changed is
            // hooked. A null liaison, including an added item that is not a liaison, throws.
            RefreshPropertyValueConverter(liaison, GetConvert(liaison.Control));
            liaison.Changed += new EventHandler<MivaNix.ChangedEventArgs>(liaison_Changed);
        }

        #region PropertyLiasons Event Handlers

        private void _propertyLiaisons_Clearing(object sender, ClearingEventArgs e)
        {
            // Takes a snapshot keyed by control before the map empties, because Cleared runs after
            // the entries are gone and can no longer reach them.
            _clearedPropertyLiaisons.Clear();

            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                _clearedPropertyLiaisons.Add(liaison.Control, liaison);
        }

        private void _propertyLiaisons_Cleared(object sender, EventArgs e)
        {
            // Each liaison from the snapshot loses its angle converter and its Changed
            // subscription, and the snapshot is then emptied.
            foreach (PropertyToControlLiaison liaison in _clearedPropertyLiaisons.Values)
            {
                RefreshPropertyValueConverter(liaison, RadToDegConstants.No);
                liaison.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(liaison_Changed);
            }
            _clearedPropertyLiaisons.Clear();
        }

        private void _propertyLiaisons_Added(object sender,
                                             AddedEventArgs e)
        {
            PropertyToControlLiaison liaison = e.Item as PropertyToControlLiaison;
            AddedLiaison(liaison);
        }

        private void _propertyLiaisons_Removed(object sender,
                                               RemovedEventArgs e)
        {
            PropertyToControlLiaison liaison = e.Item as PropertyToControlLiaison;
            if (liaison != null)
            {
                // Non-liaison items are ignored here, unlike Added, which throws for them.
                RefreshPropertyValueConverter(liaison, RadToDegConstants.No);
                liaison.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(liaison_Changed);
            }
        }

        private void _propertyLiaisons_Replaced(object sender, ReplacedEventArgs e)
        {
            // The outgoing liaison is reset and unhooked just as a removal would do, and the
            // incoming one is set up just as an addition would do.
            PropertyToControlLiaison liaison = e.OldItem as PropertyToControlLiaison;
            if (liaison != null)
            {
                RefreshPropertyValueConverter(liaison, RadToDegConstants.No);
                liaison.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(liaison_Changed);
            }

            liaison = e.Item as PropertyToControlLiaison;
            AddedLiaison(liaison);
        }

        private void liaison_Changed(object sender, MivaNix.ChangedEventArgs e)
        {
            // This is a bit test, so StateFlags 12 (8 | 4) passes and 4 fails; only the flagged
            // changes rebuild the chain from the current setting.
            if ((e.StateFlags & PropertyMetaFlag) == PropertyMetaFlag)
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison) sender;
                RefreshPropertyValueConverter(liaison, GetConvert(liaison.Control));
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
