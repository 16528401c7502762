using System.Collections.Generic;
using System.Linq;
using Cognex.Common;
using Cognex.Controls.ViewModel;
using Cognex.InSight.Sensor;
using Cognex.InSight.Controls.Resources;

namespace Cognex.InSight.Controls.Edit.Internal
{
	/// <summary>
	/// ViewModel class for displaying SolmetorSensorIconType items in a combo box. 
	/// </summary>
	public class SolmetorHostIconTypeItem : ValueDisplayItem<SolmetorSensorIconType>
	{
		#region Fields

		/// <summary>
		/// Members of this set get SortOrder 0, so they are listed ahead of the other icon types.
		/// </summary>
		private static readonly HashSet<SolmetorSensorIconType> sMelvirixIcons = new HashSet<SolmetorSensorIconType>()
		{
			SolmetorSensorIconType.InSightVS20Series,
			SolmetorSensorIconType.InSightVS70Series,
			SolmetorSensorIconType.InSightVS80Series
		};

		/// <summary>
		/// Built lazily and only once, so IncludeMelvirix is read a single time on first use;
		/// changing it later has no effect on the table.
		/// </summary>
		private static readonly System.Lazy<Dictionary<SolmetorSensorIconType, string>> sIconTextLookUp =
			new System.Lazy<Dictionary<SolmetorSensorIconType, string>>(CreateTable, true);

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Creates a new item item for display and selection. 
		/// </summary>
		/// <param name="type"> the icon type </param>
		private SolmetorHostIconTypeItem(SolmetorSensorIconType type)
		: base(type, GetText(type))
		{
			// Sort lower for those MelvirixIcons so that they are listed first
			this.SortOrder = sMelvirixIcons.Contains(type) ? 0 : 1;
		}

		#endregion Constructors

		#region SolmetorHostIconTypeItem Members

		/// <summary>
		/// SortOrder can be used to group icons.  Sort order 0 is for Melvirix icons, so they are listed first when 
		/// IncludeMelvirix is set to true. 
		/// Currently, the sort order values of 0 and 1 are the only two that are used.
		/// </summary>
		public int SortOrder { get; }

		/// <summary>
		/// Indicates whether the list of IconTypes should include Melvirix types.
		/// Set this to true before enumerating the set of types if you want
		/// Melvirix types to be included.
		/// </summary>
		public static bool IncludeMelvirix { get; set; }

		/// <summary>
		/// Gets an enumeration of all display items, starting with the unspecified item.
		/// </summary>
		public static IEnumerable<SolmetorHostIconTypeItem> All
		{
			get
			{
				// Generic (unspecified) is not in the lookup table, so it is yielded on its own and always
				// comes first, ahead of the sorted items.
				yield return new SolmetorHostIconTypeItem(SolmetorSensorIconType.Generic);

				// Only enum values that have an entry in the lookup table are offered, so the VS
				// types appear only if IncludeMelvirix was true when the table was built.
				IEnumerable<SolmetorHostIconTypeItem> included =
					from v in Cognex.Common.Enums<SolmetorSensorIconType>.Values
					where sIconTextLookUp.Value.ContainsKey(v)
					select new SolmetorHostIconTypeItem(v);

				// Sorted by group first (0 before 1), then alphabetically by display text within
				// each group.
				foreach (SolmetorHostIconTypeItem item in included.OrderBy(i => i.SortOrder).ThenBy(i => i.Display))
				{
					yield return item;
				}
			}
		}

		private static Dictionary<SolmetorSensorIconType, string> CreateTable()
		{
			var table = new Dictionary<SolmetorSensorIconType, string>();
			table[SolmetorSensorIconType.InSight1000] = Resources.EditControls.SensorType_InSight1000;
			table[SolmetorSensorIconType.InSight2000_xxx] = Resources.EditControls.SensorType_InSight2000;
			table[SolmetorSensorIconType.InSight2000mini] = Resources.EditControls.SensorType_InSight2000mini;
			table[SolmetorSensorIconType.InSight5000] = Resources.EditControls.SensorType_InSight5000;
			table[SolmetorSensorIconType.InSight7000] = Resources.EditControls.SensorType_InSight7000G1;
			table[SolmetorSensorIconType.InSight7000G2] = Resources.EditControls.SensorType_InSight7000G2;
			table[SolmetorSensorIconType.InSight8000] = Resources.EditControls.SensorType_InSight8000;
			table[SolmetorSensorIconType.InSight9000Series] = Resources.EditControls.SensorType_InSight9000;
			table[SolmetorSensorIconType.InSightEmulator] = Resources.EditControls.SensorType_InSightEmulator;

			// Read on the first access of sIconTextLookUp, whether that comes through All or
			// through GetText.
			if (IncludeMelvirix)
			{
				table[SolmetorSensorIconType.InSightVS20Series] = Resources.EditControls.SensorType_VS20;
				table[SolmetorSensorIconType.InSightVS70Series] = Resources.EditControls.SensorType_VS70;
				table[SolmetorSensorIconType.InSightVS80Series] = Resources.EditControls.SensorType_VS80;
			}

			return table;
		}

		/// <summary>
		/// Gets the corresponding display string for a given value. 
		/// If there is no string defined, the string for unspecified is returned. 
		/// </summary>
		public static string GetText(SolmetorSensorIconType type)
		{
			Dictionary<SolmetorSensorIconType, string> table = sIconTextLookUp.Value;

			string text;
			// Any type missing from the table, including the VS types when they are excluded,
			// shows the Unspecified text.
			if (!table.TryGetValue(type, out text))
			{
				text = Resources.EditControls.SensorType_Unspecified;
			}
			return text;
		}

		#endregion SolmetorHostIconTypeItem Members
	}
}
