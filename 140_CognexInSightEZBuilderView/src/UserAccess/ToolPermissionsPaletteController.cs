using System;
using System.Collections.Generic;
using System.Linq;

using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.Display.EZBuilder;

#pragma warning disable 1591	// XML Doc Comments
#pragma warning disable 1573	// XML Doc Comments, part 2

namespace Cognex.InSight.EZBuilderView.UserAccess {
	/// <summary>
	/// ToolPermissionsPaletteController maintains the list of tool permissions
	/// shown in a palette view.  Setting the EasyBuilderSystem property
	/// subscribes it to that system's events, which keep the view up to date.
	/// </summary>
	public class ToolPermissionsPaletteController {
		#region –– View ––

		/// <summary>
		/// Items match on UID and name, not on location or permission text, so a renamed permission
		/// keeps its row and is refreshed by the update pass at the end.
		/// </summary>
		static readonly FuncEqualityComparer<ToolPermissionsPaletteItem> equalityComparer =
			new
			FuncEqualityComparer<ToolPermissionsPaletteItem>(
				ItemEquals,
				GetItemHashCode);

		static bool
		ItemEquals(
			ToolPermissionsPaletteItem a,
			ToolPermissionsPaletteItem b) {
			if (CustomPrivilegeIDComparison.Equals(a.UID, b.UID) &&
				string.Equals (
					a.Name,
					b.Name,
					StringComparison.CurrentCulture)) {
				return true;
			} else {
				return false;
			}
		}

		static int
		GetItemHashCode(ToolPermissionsPaletteItem a) {
			int hash = 17;
			// Standard 17/23 mix; with UID hash 5 and name hash 7 the result is (17*23+5)*23+7 =
			// 9115.
			hash = hash * 23 +
				CustomPrivilegeIDComparison.GetHashCode (a.UID);
			hash = hash * 23 + a.Name.GetHashCode ();
			return hash;
		}

		#region Fields
		private EasyBuilderSystem mEasyBuilderSystem;
		private readonly IToolPermissionsPaletteView mView;
		#endregion

		/// <summary>Initializes the palette controller.</summary>
		/// <param name="view">The palette view to update.</param>
		public
		ToolPermissionsPaletteController (
			IToolPermissionsPaletteView view) {
			mView = view;
		}

		private void
		RebuildPermissions() {
			var permissions = new List<ToolPermissionsPaletteItem> ();
			SolmetorInSight insight = null;
			if (mEasyBuilderSystem != null) {
				insight = mEasyBuilderSystem.InSight;
			}
			// With no system, no camera or state None, the list stays empty and the passes below
			// clear the view.
			if (insight != null && insight.State != SolmetorInSightState.None) {
				var provider = new SolmetorUserDefinedPrivilegeProvider (
					insight.GetInternalIsp ());
				var pinfo = SolmetorUserDefinedPrivilegeInfo.Read (provider);
				var privileges =
					pinfo.CustomPrivileges ??
					new List<SolmetorPrivilege> ();
				// Each user-defined privilege tag marks a cell range; every cell with a symbolic
				// tag becomes one palette item.
				var tagMap = insight.Results.CellTags;
				var symMap =
					insight
						.GetInternalIsp ()
						.EvMessageHandler
						.TagMapCollection;
				foreach (var tag in tagMap) {
					var udTag = SolmetorUserDefinedPrivilegeTag.FromTag (tag);
					if (udTag != null) {
						// Tags whose UID is not among the camera's custom privileges are skipped.
						var privilege = privileges.Find (
							p => CustomPrivilegeIDComparison.Equals (
									p.UID,
									udTag.UID));
						if (privilege != null) {
							foreach (var location in tag.CellRange) {
								var symTag = symMap [location];
								if (symTag != null) {
									permissions.Add (
										new ToolPermissionsPaletteItem {
											Name = symTag.Name,
											Permission =
												privilege
													.GetBestLocalizedName (
														null),
											Location = location,
											UID = udTag.UID
										});
								}
							}
						}
					}
				}
			}
			// Sorting is required: the insertion pass below appends or binary-searches on the
			// assumption that both lists share this order.
			permissions.Sort ();

			// Removal runs first so the view holds only items still wanted before new ones are
			// placed.
			var viewList = mView.Permissions;
			{
				// Remove items already in the view that are not in the
				// permissions
				var removeList = viewList
						.Except (
							permissions,
							equalityComparer)
						.ToList ();
				if (removeList.Count > 0) {
					foreach (var p in removeList) {
						mView.Remove (p);
					}
				}
			}

			// Add those permissions in our new list that are not in the
			// view, keeping the view sorted.
			{
				var addList = permissions
					.Except (
						viewList,
						equalityComparer)
					.ToList ();
				if (addList.Count > 0) {
					// Reread after removal so the view list reflects the removals.
					viewList = mView.Permissions;
					foreach (var p in addList) {
						if (viewList.Count == 0) {
							mView.Add (p);
						} else {
							// Appending when the item sorts after the last entry skips the binary
							// search, the common case with sorted input.
							if (viewList [viewList.Count - 1].CompareTo (p) < 0) {
								mView.Add (p);
							} else {
								var pos = viewList.BinarySearch (p);
								// A non-negative result means an equal item is already shown, so
								// nothing is inserted; ~pos is the insertion index that keeps
								// order.
								if (pos < 0) {
									mView.Insert (~pos, p);
								}
							}
						}
					}
				}
			}

			// Update the permission text of every item in the view.
			foreach (var p in permissions) {
				// Items are addressed by UID, so every row sharing a privilege gets the current
				// localized name.
				mView.Update (p.UID, p.Permission);
			}
		}

		private void
		UpdateViewEnabled() {
			bool enabled = false;
			bool liveAcquisition = false;
			SolmetorInSight insight = null;
			if (mEasyBuilderSystem != null) {
				insight = mEasyBuilderSystem.InSight;
			}
			if (insight != null) {
				enabled = insight.State == SolmetorInSightState.Online;
				liveAcquisition = insight.LiveAcquisition;
			}
			// The palette is usable only while the camera is online and not acquiring live images.
			mView.Enabled = enabled && !liveAcquisition;
		}
		#endregion

		/// <summary>
		/// If this property is set, permissions may be used to update
		/// the selected tool when they are clicked.  Note that it must
		/// be set in order for the palette to update the appropriate tool.
		/// </summary>
		public
		EasyBuilderControls Controls {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the EasyBuilderSystem instance.
		/// </summary>
		public
		EasyBuilderSystem
		EasyBuilderSystem {
			get {
				return mEasyBuilderSystem;
			}
			set {
				// Handlers are detached from the old system before attaching to the new one so
				// events are never received twice.
				if (mEasyBuilderSystem != null) {
					mEasyBuilderSystem.ResultsChanged -=
						this.mEasyBuilderSystem_ResultsChanged;
					mEasyBuilderSystem.InSightStateChanged -=
						this.mEasyBuilderSystem_InSightStateChanged;
					mEasyBuilderSystem.InSightLiveAcquisitionChanged -=
						this.mEasyBuilderSystem_InSightLiveAcquisitionChanged;
				}
				mEasyBuilderSystem = value;
				if (mEasyBuilderSystem != null) {
					mEasyBuilderSystem.ResultsChanged +=
						this.mEasyBuilderSystem_ResultsChanged;
					mEasyBuilderSystem.InSightStateChanged +=
						this.mEasyBuilderSystem_InSightStateChanged;
					mEasyBuilderSystem.InSightLiveAcquisitionChanged +=
						this.mEasyBuilderSystem_InSightLiveAcquisitionChanged;
				}
				// The view is resynchronized at once, including when the system is set to null.
				RebuildPermissions ();
				UpdateViewEnabled ();
			}
		}

		private void
		mEasyBuilderSystem_InSightLiveAcquisitionChanged (
			object sender,
			EventArgs e) {
			UpdateViewEnabled ();
		}

		private void
		mEasyBuilderSystem_InSightStateChanged (
			object sender,
			EventArgs e) {
			UpdateViewEnabled ();
		}

		private void
		mEasyBuilderSystem_ResultsChanged (object sender, EventArgs e) {
			try {
				// A null reference during a rebuild is swallowed, leaving the view as it was until
				// the next results change.
				RebuildPermissions ();
			} catch (NullReferenceException) {
			}
		}
		/// <summary>
		/// Call this method to indicate a user has selected a permission.
		/// If the Controls property is set, the selected permission
		/// may be selected in the Easy Builder.
		/// </summary>
		/// <param name="permission">The permission.</param>
		public
		void
		OnPermissionClick(ToolPermissionsPaletteItem permission) {
			if (permission != null && Controls != null &&
					mEasyBuilderSystem != null) {
				// The tool is looked up once from the item's location and cached on the item.
				if (permission.Tool == null) {
					permission.Tool =
						mEasyBuilderSystem.FindTool(
							permission.Location);
				}
				var tool = permission.Tool;
				if (tool != null) {
					// A cached tool whose name location is no longer valid is dropped, so the
					// selection is cleared instead.
					if (!tool.NameLocation.IsValid) {
						permission.Tool = null;
						tool = null;
					}
				}
				// Each pane is updated separately so a failure in one does not stop the other.
				try {
					var currentTool = Controls.ResultsPalette.SelectedTool;
					if (AreToolsDifferent(currentTool, tool))
						Controls.ResultsPalette.SelectedTool = tool;
				} catch {
				}
				try {
					var currentTool = Controls.ContextPane.SelectedTool;
					if (AreToolsDifferent(currentTool, tool))
						Controls.ContextPane.SelectedTool = tool;
				} catch {
				}
			}
		}

		private bool AreToolsDifferent(EasyBuilderTool current, EasyBuilderTool desired)
		{
			// A null current selection always counts as different, so the desired tool, possibly
			// null, is assigned.
			return (current == null || (current != null && (current != desired)));
		}

		/// <summary>
		/// Call this method to indicate a user has double-clicked on
		/// a permission.  If the Controls property is set,
		/// the selected permission will be selected in the Easy Builder;
		/// also, the parameter state of the user interface will be switched to
		/// edit/parameter mode.
		/// </summary>
		/// <param name="permission">The affected permission.</param>
		public
		void
		OnPermissionDoubleClick(ToolPermissionsPaletteItem permission) {
			if (permission != null && Controls != null &&
					mEasyBuilderSystem != null) {
				try {
					// The edit state is set before selection so the selected tool opens in
					// parameter mode.
					Controls.ContextPane.SetToEditToolState ();
					OnPermissionClick (permission);
				} catch {
				}
			}
		}
	}
}
