/*
 * Exposes each localized JobView text as a static method that passes a fixed resource key to
 * StringResources.GetString and returns the result. StringResources resolves the key through one
 * lazily created ResourceManager. Its base name is the executing assembly's name, minus any ".CF"
 * ending, followed by the text that NL returns for ".Resources.JobView". Methods without
 * parameters return the stored text as is; methods taking arguments go through the params
 * overload, which fills the text's placeholders with String.Format under
 * CultureInfo.CurrentCulture. Nested classes hold keys whose names begin with the class path and a
 * dot, such as "grpCondition.Text.Condition", and every constructor is private, so no type here
 * can be instantiated.
 */
using System;
using System.Resources;

namespace Cognex.Explorer.InSight.JobView.Internal {
	/// <summary>
	/// strongly typed resource accessors for Strings
	/// </summary>
	internal sealed class Strings {
		//Methods

		private Strings() {
		}

		/// <summary>
		/// Returns its argument unchanged. StringResources builds the ResourceManager base name by
		/// passing ".Resources.JobView" through this method, so any change to what it returns moves
		/// the place where every lookup in this file searches.
		/// </summary>
		public static string NL(string s) {
			return s;
		}
		
		/// <summary>
		/// The key literal must match a resource name exactly; the method name plays no part in the
		/// lookup. When the key is missing, ResourceManager.GetString returns null, and this
		/// single-argument path hands that null straight to the caller. The text is chosen for the
		/// current UI culture.
		/// </summary>
		public static string Autofocus() {
			return StringResources.GetString("Autofocus");
		}
		/// <summary>
		/// Because arg0 is typed object, this call binds to the params Object[] overload rather
		/// than the CultureInfo one, so arg0 is always used as format argument {0}, even when it
		/// holds a CultureInfo. On this path a missing key gives String.Format a null format, which
		/// throws ArgumentNullException.
		/// </summary>
		public static string FocusPositionOfSavedAsTheCameraDefault(object arg0) {
			return StringResources.GetString("FocusPositionOfSavedAsTheCameraDefault", arg0);
		}
		public static string JobViewHelpTopic() {
			return StringResources.GetString("JobViewHelpTopic");
		}
		public static string RecordFolderInvalidCharacterErrorProvider() {
			return StringResources.GetString("RecordFolderInvalidCharacterErrorProvider");
		}
		public static string Offline() {
			return StringResources.GetString("Offline");
		}
		public static string Pause() {
			return StringResources.GetString("Pause");
		}
		public static string AddEditUserInvalidUserName() {
			return StringResources.GetString("AddEditUserInvalidUserName");
		}
		public static string Disconnected() {
			return StringResources.GetString("Disconnected");
		}
		public static string JobViewName() {
			return StringResources.GetString("JobViewName");
		}
		public static string AddEditUserNameDuplicateError() {
			return StringResources.GetString("AddEditUserNameDuplicateError");
		}
		public static string GeneralStringError() {
			return StringResources.GetString("GeneralStringError");
		}
		public static string ToolPaletteHelpKeyword() {
			return StringResources.GetString("ToolPaletteHelpKeyword");
		}
		public static string JobViewDisplayName() {
			return StringResources.GetString("JobViewDisplayName");
		}
		/// <summary>
		/// arg0 and arg1 fill {0} and {1} of the stored text in that order; a placeholder index of
		/// 2 or more in the resource text would make String.Format throw FormatException.
		/// </summary>
		public static string HostNameDialogTitle(object arg0, object arg1) {
			return StringResources.GetString("HostNameDialogTitle", arg0, arg1);
		}
		public static string UnableToCompleteRequestedAction() {
			return StringResources.GetString("UnableToCompleteRequestedAction");
		}
		public static string ResetSensorCaption() {
			return StringResources.GetString("ResetSensorCaption");
		}
		/// <summary>
		/// Returned unformatted even though the key names a format; any placeholders in the text
		/// are left for the caller to fill.
		/// </summary>
		public static string RecordPlaybackImageBmpFilenameFormat() {
			return StringResources.GetString("RecordPlaybackImageBmpFilenameFormat");
		}
		public static string DateTimeSettingsServerNameError() {
			return StringResources.GetString("DateTimeSettingsServerNameError");
		}
		public static string ProfilerMilliseconds() {
			return StringResources.GetString("ProfilerMilliseconds");
		}
		public static string AddEditUserVerifyPasswordError() {
			return StringResources.GetString("AddEditUserVerifyPasswordError");
		}
		public static string RecordPlaybackDateTimeBmpFilenameFormat() {
			return StringResources.GetString("RecordPlaybackDateTimeBmpFilenameFormat");
		}
		public static string ImageString() {
			return StringResources.GetString("ImageString");
		}
		public static string NativeOnline() {
			return StringResources.GetString("NativeOnline");
		}
		public static string ProfilerErrorString() {
			return StringResources.GetString("ProfilerErrorString");
		}
		public static string ServerShutdown() {
			return StringResources.GetString("ServerShutdown");
		}
		/// <summary>
		/// Formatting uses CultureInfo.CurrentCulture, so if arg0 is a number or date its rendering
		/// follows the current culture, while the text itself was chosen by the current UI culture;
		/// the two settings can differ.
		/// </summary>
		public static string JobTimeFormat(object arg0) {
			return StringResources.GetString("JobTimeFormat", arg0);
		}
		public static string RecordFolderInvalidFormatErrorProvider() {
			return StringResources.GetString("RecordFolderInvalidFormatErrorProvider");
		}
		public static string AddEditUserPasswordError() {
			return StringResources.GetString("AddEditUserPasswordError");
		}
		public static string JobViewCategory() {
			return StringResources.GetString("JobViewCategory");
		}
		public static string ToolPaletteHelpTopic() {
			return StringResources.GetString("ToolPaletteHelpTopic");
		}
		public static string ResumeNormal() {
			return StringResources.GetString("ResumeNormal");
		}
		public static string RecordFolderNameTooLongErrorProvider() {
			return StringResources.GetString("RecordFolderNameTooLongErrorProvider");
		}
		public static string VisionTools() {
			return StringResources.GetString("VisionTools");
		}
		public static string ConfirmUsersDeleteMessage() {
			return StringResources.GetString("ConfirmUsersDeleteMessage");
		}
		public static string ResetSensorMessage() {
			return StringResources.GetString("ResetSensorMessage");
		}
		public static string Online() {
			return StringResources.GetString("Online");
		}
		public static string Live() {
			return StringResources.GetString("Live");
		}
		public static string WhatsNew() {
			return StringResources.GetString("WhatsNew");
		}
		public static string RecordPlaybackImageJpgFilenameFormat() {
			return StringResources.GetString("RecordPlaybackImageJpgFilenameFormat");
		}
		public static string RecordPlaybackDateTimeJpgFilenameFormat() {
			return StringResources.GetString("RecordPlaybackDateTimeJpgFilenameFormat");
		}
		public static string StopRecording() {
			return StringResources.GetString("StopRecording");
		}
		public static string DiscreteOnline() {
			return StringResources.GetString("DiscreteOnline");
		}
		public static string ProfilerPassString() {
			return StringResources.GetString("ProfilerPassString");
		}
		public static string ResumeUpdates() {
			return StringResources.GetString("ResumeUpdates");
		}
		public static string Play() {
			return StringResources.GetString("Play");
		}
		public static string Record() {
			return StringResources.GetString("Record");
		}
		public static string PlayPrevious() {
			return StringResources.GetString("PlayPrevious");
		}
		public static string PlayNext() {
			return StringResources.GetString("PlayNext");
		}
		public static string IO_Ok() {
			return StringResources.GetString("IO_Ok");
		}
		public static string IO_NotResponding() {
			return StringResources.GetString("IO_NotResponding");
		}
		public static string TextScaleModeDefault() {
			return StringResources.GetString("TextScaleModeDefault");
		}
		public static string TextScaleModeFixed() {
			return StringResources.GetString("TextScaleModeFixed");
		}
		public static string TextScaleModeScale() {
			return StringResources.GetString("TextScaleModeScale");
		}
		public static string TextScaleModeShrink() {
			return StringResources.GetString("TextScaleModeShrink");
		}
		public static string TextScaleMode() {
			return StringResources.GetString("TextScaleMode");
		}
		public static string ViewQueued() {
			return StringResources.GetString("ViewQueued");
		}
		public static string Bit16() {
			return StringResources.GetString("Bit16");
		}
		public static string Bit24() {
			return StringResources.GetString("Bit24");
		}
		public static string AutofocusOffset() {
			return StringResources.GetString("AutofocusOffset");
		}
		public static string SaveFocusPositionWithJob() {
			return StringResources.GetString("SaveFocusPositionWithJob");
		}
		public static string AvailableCells() {
			return StringResources.GetString("AvailableCells");
		}
		public static string DiscreteRunMode() {
			return StringResources.GetString("DiscreteRunMode");
		}
		public static string NativeRunMode() {
			return StringResources.GetString("NativeRunMode");
		}
		public static string ProgramMode() {
			return StringResources.GetString("ProgramMode");
		}
		public static string RunMode() {
			return StringResources.GetString("RunMode");
		}
		public static string Location() {
			return StringResources.GetString("Location");
		}
		public static string Permission() {
			return StringResources.GetString("Permission");
		}
		public static string FENVAVELJobTagSyncErrorCaption() {
			return StringResources.GetString("FENVAVELJobTagSyncErrorCaption");
		}
		public static string FENVAVELJobTagSyncErrorMessage() {
			return StringResources.GetString("FENVAVELJobTagSyncErrorMessage");
		}
		public static string BitmapFiles() {
			return StringResources.GetString("BitmapFiles");
		}
		public static string DateTime() {
			return StringResources.GetString("DateTime");
		}
		public static string Full() {
			return StringResources.GetString("Full");
		}
		public static string Half() {
			return StringResources.GetString("Half");
		}
		public static string Index() {
			return StringResources.GetString("Index");
		}
		public static string JpegFiles() {
			return StringResources.GetString("JpegFiles");
		}
		public static string Quarter() {
			return StringResources.GetString("Quarter");
		}
		public static string Standard() {
			return StringResources.GetString("Standard");
		}
		/// <summary>
		/// Takes the same two-argument path as HostNameDialogTitle: arg0 becomes {0} and arg1
		/// becomes {1} in the stored text.
		/// </summary>
		public static string FirmwareVersionMismatch(object arg0, object arg1) {
			return StringResources.GetString("FirmwareVersionMismatch", arg0, arg1);
		}

		//Nested Types

		internal sealed class Options {
			//Methods

			private Options() {
			}

			/// <summary>
			/// Returns its argument unchanged, matching Strings.NL.
			/// </summary>
			public static string NL(string s) {
				return s;
			}
			
			/// <summary>
			/// Nested keys carry the class name and a dot as a prefix, so this reads
			/// "Options.RecordDefaultsCategory" rather than "RecordDefaultsCategory". Moving a
			/// method between classes here does not change its key; only editing the literal does.
			/// </summary>
			public static string RecordDefaultsCategory() {
				return StringResources.GetString("Options.RecordDefaultsCategory");
			}
		}

		internal sealed class mnuTextScaleMode {

			private mnuTextScaleMode() {
			}

			public static string NL(string s) {
				return s;
			}
			
			/// <summary>
			/// Reads the key "mnuTextScaleMode.ToolTipText". The fsSummary2 class below has a
			/// method of the same name that reads its own prefixed key, so the two entries stay
			/// separate.
			/// </summary>
			public static string ToolTipText() {
				return StringResources.GetString("mnuTextScaleMode.ToolTipText");
			}
		}

		internal sealed class fsSummary2 {

			private fsSummary2() {
			}

			public static string NL(string s) {
				return s;
			}
			
			public static string ToolTipText() {
				return StringResources.GetString("fsSummary2.ToolTipText");
			}
		}

		internal sealed class ViewQueuedResults {

			private ViewQueuedResults() {
			}

			public static string NL(string s) {
				return s;
			}
			
			/// <summary>
			/// Distinct from Strings.Pause: this reads "ViewQueuedResults.Pause", a separate
			/// resource entry, so the two texts can differ.
			/// </summary>
			public static string Pause() {
				return StringResources.GetString("ViewQueuedResults.Pause");
			}
			public static string Run() {
				return StringResources.GetString("ViewQueuedResults.Run");
			}
		}

		internal sealed class grpCondition {

			private grpCondition() {
			}

			public static string NL(string s) {
				return s;
			}
			
			//Nested Types

			internal sealed class Text {

				/// <summary>
				/// Private like every other constructor here, so Text serves only as a container
				/// for its static methods.
				/// </summary>
				private Text() {
				}

				public static string NL(string s) {
					return s;
				}
				
				/// <summary>
				/// Keys nest two levels deep here: class grpCondition, then Text, then the member,
				/// giving "grpCondition.Text.Condition".
				/// </summary>
				public static string Condition() {
					return StringResources.GetString("grpCondition.Text.Condition");
				}
				public static string ResultCell() {
					return StringResources.GetString("grpCondition.Text.ResultCell");
				}
			}
		}
	}
}
