using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using static Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison;

namespace Cognex.VisionPro
{
	#region CogRadToDegProvider class

	/// <summary>
	/// Provides a 
	/// <a href="http://msdn.microsoft.com/library/en-us/cpref/html/frlrfsystemcomponentmodelextenderprovideratributeclasstopic.asp?frame=true">ProvideProperty</a> 
	/// of the <see cref="CogRadToDegConstants"/> type to controls that contain a numeric value. 
	/// Specifically, this class provides an override to the 
	/// <a href="http://msdn.microsoft.com/library/en-us/cpref/html/frlrfsystemcomponentmodeliextenderproviderclasstopic.asp?frame=true">IExtenderProvider.CanExtend</a>
	/// method, which provides information as to whether an object's property can be extended to other objects.
	/// </summary>
	/// See <see cref="TutorialLink">
	/// How to Use the Common GUIs, Common GUI Tutorials</see> for an example.
	/// <CodeAnalysisSuppressions>
	/// <SuppressMessage
	/// Category="MS.Interoperability" Justification="cogrdpcontrols,22087"
	/// Message="Consider adding 'System.Runtime.InteropServices.ComVisibleAttribute' to type 'CogRadToDegProvider' (or inherit it from a base type) so that users can create it from COM code."/>
	/// </CodeAnalysisSuppressions>
	/// <PublicAPIBasetype></PublicAPIBasetype>   
	[ToolboxBitmap(typeof(CogToolPropertyProvider), "Icons.Function.ico")]
	[ProvideProperty("Convert", typeof(System.Windows.Forms.Control))]
	public class CogRadToDegProvider : Component, IExtenderProvider
	{
		#region Public constructor and methods
		/// <summary>
		/// Constructs an instance of the <see cref="CogRadToDegProvider"/> class.
		/// </summary>
		public CogRadToDegProvider()
		{
			// Hooking the table's events means every liaison that is added, removed, replaced or
			// cleared gets its converter chain rebuilt and its Changed handler attached or
			// detached.
			_propertyLiaisons.Clearing += new CogClearingEventHandler(_propertyLiaisons_Clearing);
			_propertyLiaisons.Cleared += new EventHandler(_propertyLiaisons_Cleared);
			_propertyLiaisons.Added += new CogAddedEventHandler(_propertyLiaisons_Added);
			_propertyLiaisons.Removed += new CogRemovedEventHandler(_propertyLiaisons_Removed);
			_propertyLiaisons.Replaced += new CogReplacedEventHandler(_propertyLiaisons_Replaced);
		}
		#endregion

		#region Protected (internal virtual) overridables
		/// <summary>
		/// Releases the resources used by the <see cref="CogRadToDegProvider"/>
		/// </summary>
		/// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources. 
		/// <see langword="false"/> to release unmanaged resources only.</param>
		/// <remarks>If the object is explicitly disposed the managed resources 
		/// will also be cleaned up in addition to the unmanaged ones. If the GC disposes 
		/// of this object (disposing is false), the managed resources will already 
		/// have gotten much of their cleanup and resources are cleaned up immediately.</remarks>
		protected override void Dispose(bool disposing)
		{
			// The table's events are unhooked before Clear, so the Clearing and Cleared handlers
			// do not run here and the liaisons' converter chains are left as they are.
			if (disposing)
			{
				foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
				{
					liaison.Changed -= new CogChangedEventHandler(liaison_Changed);
				}

				_propertyLiaisons.Clearing -= new CogClearingEventHandler(_propertyLiaisons_Clearing);
				_propertyLiaisons.Cleared -= new EventHandler(_propertyLiaisons_Cleared);
				_propertyLiaisons.Added -= new CogAddedEventHandler(_propertyLiaisons_Added);
				_propertyLiaisons.Removed -= new CogRemovedEventHandler(_propertyLiaisons_Removed);
				_propertyLiaisons.Replaced -= new CogReplacedEventHandler(_propertyLiaisons_Replaced);

				_propertyLiaisons.Clear();
				_radToDegSettings.Clear();
				_clearedPropertyLiaisons.Clear();
			}
			base.Dispose(disposing);
		}

		protected internal virtual CogHashtable PropertyLiaisons
		{
			get
			{
				return _propertyLiaisons;
			}
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets a value that specifies whether values are converted from radians to degrees before the control displays them.
		/// </summary>
		/// <param name="ctl">The control on which the property extends.</param>
		/// <returns>A value that specifies whether the value displayed on the control will be converted from radians to degrees.</returns>
		public CogRadToDegConstants GetConvert(System.Windows.Forms.Control ctl)
		{
			// Only explicit overrides are stored. Without one, a numeric control defaults to No
			// and any other control defaults to AutoDetermine.
			if (_radToDegSettings.ContainsKey(ctl))
			{
				return (CogRadToDegConstants)_radToDegSettings[ctl];
			}

			if (ctl is ICogNumericControl)
			{
				return CogRadToDegConstants.No;
			}

			return CogRadToDegConstants.AutoDetermine;
		}

		/// <summary>
		/// Sets a value that specifies whether values are converted from radians to degrees before the control displays them.
		/// </summary>
		/// <param name="ctl">The control on which the property is extended.</param>
		/// <param name="value">A value that specifies whether the value in the control will be converted from radians to degrees.</param>
		public void SetConvert(System.Windows.Forms.Control ctl, CogRadToDegConstants value)
		{
			// VS2019,1488137; refresh the liaison's value converter otherwise the control won't immediately
			// reflect the change made via IntelliSense.
			if (_propertyLiaisons.ContainsKey(ctl))
			{
				RefreshPropertyValueConverter((CogPropertyToControlLiaison)_propertyLiaisons[ctl], value);
			}
			// A value equal to the control's default is removed rather than stored, so the
			// settings table holds only overrides. The converter above is refreshed with the new
			// value directly, before this table is updated.
			if ((ctl is ICogNumericControl) && (value == CogRadToDegConstants.No)) 
			{
				if (_radToDegSettings.ContainsKey(ctl))
				{
					_radToDegSettings.Remove(ctl);
				}
			}
			else if (!(ctl is ICogNumericControl) && (value == CogRadToDegConstants.AutoDetermine))
			{
				if (_radToDegSettings.ContainsKey(ctl))
				{
					_radToDegSettings.Remove(ctl);
				}
			}
			else
			{
				_radToDegSettings[ctl] = value;
			}
		}
		#endregion

		#region Explicit interface member
		/// <summary>
		/// Returns a value that indicates whether this extender provider can provide its extender properties to the specified object.
		/// </summary>
		/// <param name="extendee">The object with which to communicate the settings of the extender provider.</param>
		/// <returns>Returns <see langword="true"/> if this <see cref="CogRadToDegProvider"/> object can extend properties to
		/// the indicated object; otherwise <see langword="false"/>.</returns>
		public bool CanExtend(System.Object extendee)
		{
			// Only a control already bound through a liaison can get the Convert property, and
			// only when its property (after any type adapter) is a radian.
			if (!_propertyLiaisons.ContainsKey(extendee))
			{
				return false;
			}

			PropertyDescriptor property = ((CogPropertyToControlLiaison)_propertyLiaisons[extendee]).PropertyDescriptor;

			return ((property != null) && (GetAdaptedPropType(property) == typeof(CogRadian)));
		}
		#endregion

		#region Private implementation
		/// <summary>
		/// Rebuilds the chain by dropping every angle converter and keeping the other links in
		/// their order. It then appends one radian-to-degree converter when needed. Example: [A,
		/// Angle, B] with Yes becomes [A, B, Angle]; with No it becomes [A, B].
		/// </summary>
		private static void RefreshPropertyValueConverter(CogPropertyToControlLiaison liaison, CogRadToDegConstants value)
		{
			if (liaison == null)
			{
				throw new ArgumentNullException("liaison");
			}

			// Remove any existing CogAngleValueConverter link.
			CogChainablePropertyValueConverter linkIterator = liaison.PropertyValueConverter as CogChainablePropertyValueConverter;
			System.Collections.ArrayList chainBldrArray = new System.Collections.ArrayList();
			while (linkIterator != null)
			{
				CogPropertyValueConverterChainBuilder.DetachChainLink(linkIterator);

				// If this is a CogAngleValueConverter, throw it away. Otherwise, add it to the new
				// converter chain builder array.
				if (!(linkIterator is CogAngleValueConverter))
				{
					chainBldrArray.Add(linkIterator);
				}

				linkIterator = (CogChainablePropertyValueConverter)linkIterator.NextConverter;
			}

			// AutoDetermine converts only when the adapted property type is CogRadian. A liaison
			// without a property descriptor is never converted under AutoDetermine.
			if (value == CogRadToDegConstants.Yes || (value == CogRadToDegConstants.AutoDetermine &&
				(liaison.PropertyDescriptor != null && GetAdaptedPropType(liaison.PropertyDescriptor) == typeof(CogRadian))))
			{
				chainBldrArray.Add(new CogAngleValueConverter(typeof(CogRadian), typeof(CogDegree)));
			}

			// Links are connected in list order and the head becomes the liaison's converter. An
			// empty chain leaves the liaison with no converter at all.
			if (chainBldrArray.Count > 0)
			{
				CogChainablePropertyValueConverter[] chainLinks =
					(CogChainablePropertyValueConverter[])chainBldrArray.ToArray(typeof(CogChainablePropertyValueConverter));
				CogPropertyValueConverterChainBuilder.ConnectChainLinks(chainLinks);
				liaison.PropertyValueConverter = chainLinks[0];
			}
			else
			{
				liaison.PropertyValueConverter = null;
			}
		}

		/// <summary>
		/// A type adapter's destination type takes precedence over the declared property type. This
		/// is the type the radian test compares against.
		/// </summary>
		private static System.Type GetAdaptedPropType(PropertyDescriptor pd)
		{
			if (pd == null)
			{
				throw new ArgumentNullException("pd");
			}

			CogPropertyTypeAdapterAttribute typeAdapterAttr =
				(CogPropertyTypeAdapterAttribute)pd.Attributes[typeof(CogPropertyTypeAdapterAttribute)];
			return (typeAdapterAttr != null ? typeAdapterAttr.DestinationType : pd.PropertyType);
		}

		private void AddedLiaison(CogPropertyToControlLiaison liaison)
		{
			if (liaison == null)
			{
				throw new ArgumentNullException("liaison");
			}

			// A null liaison throws here, so an added item that is not a liaison raises
			// ArgumentNullException. The Changed hook lets the chain be rebuilt when the property
			// descriptor changes later.
			RefreshPropertyValueConverter(liaison, GetConvert(liaison.Control));

			// Listen for any value changes
			liaison.Changed += new CogChangedEventHandler(liaison_Changed);
		}

		/// <summary>
		/// The table is already empty by the time Cleared fires. The liaisons are therefore
		/// captured here, keyed by control, so Cleared can still reset and unhook them.
		/// </summary>
		private void _propertyLiaisons_Clearing(object sender, CogClearingEventArgs e)
		{
			_clearedPropertyLiaisons.Clear();
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
			{
				_clearedPropertyLiaisons.Add(liaison.Control, liaison);
			}
		}

		private void _propertyLiaisons_Cleared(object sender, EventArgs e)
		{
			foreach (CogPropertyToControlLiaison liaison in _clearedPropertyLiaisons.Values)
			{
				// Resetting with No strips the angle converter. This leaves no rad-to-deg
				// converter on a liaison that is leaving the table.
				RefreshPropertyValueConverter(liaison, CogRadToDegConstants.No);

				liaison.Changed -= new CogChangedEventHandler(liaison_Changed);
			}

			_clearedPropertyLiaisons.Clear();
		}

		private void _propertyLiaisons_Added(object sender, CogAddedEventArgs e)
		{
			CogPropertyToControlLiaison liaison = e.Item as CogPropertyToControlLiaison;
			AddedLiaison(liaison);
		}

		private void _propertyLiaisons_Removed(object sender, CogRemovedEventArgs e)
		{
			// Unlike Added, a removed item that is not a liaison is ignored instead of throwing.
			CogPropertyToControlLiaison liaison = e.Item as CogPropertyToControlLiaison;
			if (liaison != null)
			{
				RefreshPropertyValueConverter(liaison, CogRadToDegConstants.No);
				liaison.Changed -= new CogChangedEventHandler(liaison_Changed);
			}
		}

		private void _propertyLiaisons_Replaced(object sender, CogReplacedEventArgs e)
		{
			// The outgoing liaison is reset and unhooked before the incoming one is set up.
			CogPropertyToControlLiaison oldLiaison = e.OldItem as CogPropertyToControlLiaison;
			if (oldLiaison != null)
			{
				RefreshPropertyValueConverter(oldLiaison, CogRadToDegConstants.No);
				oldLiaison.Changed -= new CogChangedEventHandler(liaison_Changed);
			}

			CogPropertyToControlLiaison liaison = e.Item as CogPropertyToControlLiaison;
			AddedLiaison(liaison);
		}
		#endregion

		#region CogPropertyToControlLiaison.Changed event handler
		// Called if the CogPropertyToControlLiaison PropertyDescriptor changes
		private void liaison_Changed(object sender, CogChangedEventArgs e)
		{
			// Only a property-descriptor change triggers a rebuild, because the descriptor's type
			// decides what AutoDetermine does.
			if ((e.StateFlags & CogPropertyToControlLiaison.CogPropertyToControlFlagConstants.PropDescChanged) ==
				CogPropertyToControlLiaison.CogPropertyToControlFlagConstants.PropDescChanged)
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)sender;
				RefreshPropertyValueConverter(liaison, GetConvert(liaison.Control));
			}
		}
		#endregion

		#region Private data members
		/// <summary>
		/// Keyed by control; CanExtend and SetConvert look liaisons up by the control itself.
		/// </summary>
		private readonly CogHashtable _propertyLiaisons = new CogHashtable();
		/// <summary>
		/// Holds only settings that differ from the control's default.
		/// </summary>
		private readonly CogHashtable _radToDegSettings = new CogHashtable();
		/// <summary>
		/// Filled only between the Clearing and Cleared events; empty at all other times.
		/// </summary>
		private readonly System.Collections.Hashtable _clearedPropertyLiaisons = new System.Collections.Hashtable();
		#endregion
	}
	#endregion
}
