/*
 * Turns fixed resource key strings into typed static accessors, so callers get text from
 * StringResources through a method call instead of spelling a key each time. Every accessor other
 * than the NL copies passes one literal key to StringResources.GetString and returns whatever that
 * call yields; the formatted ones also pass a new object array holding their arguments in
 * parameter order. Nested classes group the keys: a member of a nested class reads a key made of
 * the class path below Strings joined by dots, while members declared directly on Strings read a
 * bare key without a dot. No type holds state, none can be created from outside, and calls can
 * come in any order.
 */
namespace Cognex.Explorer
{
	#pragma warning disable 1591

	internal sealed partial class Strings 
	{	
		/// <summary>
		/// The private constructor takes the place of the default public one, so no code outside
		/// Strings can create an instance. The class is also sealed, so it can't be derived from,
		/// and every member is reached through the type name.
		/// </summary>
		private Strings()
		{
		}

		/// <summary>
		/// Returns the argument untouched, with no lookup at all, and null in gives null out. Text
		/// passed through NL therefore never reaches StringResources, unlike every other accessor
		/// in Strings.
		/// </summary>
		public static string NL(string s)
		{
			return s;
		}


		/// <summary>
		/// One accessor under the TreeControl prefix. The top-level ExplorerTreeControlHelpTopic
		/// further down is a different key without a dot, so editing one entry leaves the other as
		/// it was.
		/// </summary>
		internal sealed class TreeControl
		{
			/// <summary>
			/// A private constructor in a nested class is reachable only inside that nested class,
			/// not even from the enclosing Strings, so this type can't be instantiated anywhere.
			/// </summary>
			private TreeControl()
			{
			}

			/// <summary>
			/// Inside TreeControl, an unqualified NL call binds to this copy rather than the one on
			/// Strings, because the innermost class is searched first. Both copies return the
			/// argument as given.
			/// </summary>
			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Reads the entry "TreeControl.HelpKeyword". The part before the dot matches the class
			/// name, but only the literal decides which entry is read, so moving the method to
			/// another class leaves the key as it is.
			/// </summary>
			public static string HelpKeyword()
			{
				return StringResources.GetString("TreeControl.HelpKeyword");
			}
		}


		/// <summary>
		/// Holds the HelpAbout-prefixed key. The top-level HelpAboutVersionTextPrefix and
		/// HelpAboutDialogHelpTopic start with the same word but have no dot, so they are bare keys
		/// and sit outside this class.
		/// </summary>
		internal sealed class HelpAbout
		{
			private HelpAbout()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Reads "HelpAbout.NotAvailable". This entry is distinct from Strings.Unavailable and
			/// from Reports.TagText.NA, and each of the three reads its own entry, so rewording one
			/// leaves the others alone.
			/// </summary>
			public static string NotAvailable()
			{
				return StringResources.GetString("HelpAbout.NotAvailable");
			}
		}


		/// <summary>
		/// Five accessors that share the AddSensors prefix. The dialog's help topic is the bare key
		/// AddSensorsDialogHelpTopic on Strings, and the name and address error texts such as
		/// SensorNameAlreadyExistsError are bare keys as well.
		/// </summary>
		internal sealed class AddSensors
		{
			private AddSensors()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Each AddSensors accessor takes no argument, so the text comes back exactly as stored
			/// for its key. Any value a caller wants in it has to be joined on after the call.
			/// </summary>
			public static string ResetToFactory()
			{
				return StringResources.GetString("AddSensors.ResetToFactory");
			}

			public static string AddPrompt()
			{
				return StringResources.GetString("AddSensors.AddPrompt");
			}

			public static string SetNetworkSuccess()
			{
				return StringResources.GetString("AddSensors.SetNetworkSuccess");
			}

			public static string StopFlashing()
			{
				return StringResources.GetString("AddSensors.StopFlashing");
			}

			/// <summary>
			/// FlashLights and StopFlashing are two separate entries. Nothing in this class relates
			/// them, so a caller that switches between them picks the accessor each time.
			/// </summary>
			public static string FlashLights()
			{
				return StringResources.GetString("AddSensors.FlashLights");
			}
		}


		/// <summary>
		/// This class shares its simple name with ExplorerForm.CreateReport but is a different type
		/// with the shorter CreateReport prefix. Inside ExplorerForm, an unqualified CreateReport
		/// names the nested class there, not this one.
		/// </summary>
		internal sealed class CreateReport
		{
			private CreateReport()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Reads "CreateReport.ReportTitle". The report progress texts
			/// CreateReportThreadInitialMessage, CreateReportThreadShortMessage and
			/// CreateReportThreadLongMessage are bare keys on Strings, not members here.
			/// </summary>
			public static string ReportTitle()
			{
				return StringResources.GetString("CreateReport.ReportTitle");
			}
		}


		/// <summary>
		/// Six category labels under the Options prefix. The AccessManagementCategory accessor sits
		/// directly on Strings with a bare key, so code gathering every category has to read that
		/// one from the outer class.
		/// </summary>
		internal sealed class Options
		{
			private Options()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// The six category keys differ only in the part after "Options.", and that suffix
			/// alone tells them apart.
			/// </summary>
			public static string SecurityCategory()
			{
				return StringResources.GetString("Options.SecurityCategory");
			}

			public static string FileUtilitiesCategory()
			{
				return StringResources.GetString("Options.FileUtilitiesCategory");
			}

			public static string RecordDefaultsCategory()
			{
				return StringResources.GetString("Options.RecordDefaultsCategory");
			}

			public static string UserInterfaceCategory()
			{
				return StringResources.GetString("Options.UserInterfaceCategory");
			}

			public static string StartupCategory()
			{
				return StringResources.GetString("Options.StartupCategory");
			}

			/// <summary>
			/// Reads "Options.IPsecCategory". The IPsec clone, export and import result messages
			/// are bare keys on Strings; some of them take an argument and others don't.
			/// </summary>
			public static string IPsecCategory()
			{
				return StringResources.GetString("Options.IPsecCategory");
			}
		}


		/// <summary>
		/// Texts for a finishing step, plus the nested Status class. Completed exists at both
		/// levels, reading "StepFinish.Completed" here and "StepFinish.Status.Completed" there, so
		/// the class a call names decides which text comes back.
		/// </summary>
		internal sealed class StepFinish
		{
			private StepFinish()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// AbortConfirmation, Aborted and Completed take no argument and return their stored
			/// entries as they are.
			/// </summary>
			public static string AbortConfirmation()
			{
				return StringResources.GetString("StepFinish.AbortConfirmation");
			}

			public static string Aborted()
			{
				return StringResources.GetString("StepFinish.Aborted");
			}

			public static string Completed()
			{
				return StringResources.GetString("StepFinish.Completed");
			}

			/// <summary>
			/// Another plain lookup under the StepFinish prefix. Only the two Online accessors
			/// below take an argument in this class.
			/// </summary>
			public static string NewDescriptionLabel()
			{
				return StringResources.GetString("StepFinish.NewDescriptionLabel");
			}

			/// <summary>
			/// Builds a new one-element array from arg0 on every call and passes it along with the
			/// key. A value-type argument is boxed when it is passed as object, and a null argument
			/// becomes a null element rather than an empty array.
			/// </summary>
			public static string OnlineMessage(object arg0)
			{
				return StringResources.GetString("StepFinish.OnlineMessage", new object[] { arg0 });
			}

			/// <summary>
			/// Uses the same one-argument pattern as OnlineMessage but a separate key, so the two
			/// entries can word the value differently. arg0 is the only element of the array.
			/// </summary>
			public static string OnlineMessageConfirmation(object arg0)
			{
				return StringResources.GetString("StepFinish.OnlineMessageConfirmation", new object[] { arg0 });
			}
			
			
			/// <summary>
			/// Status messages under the three-level prefix "StepFinish.Status.". Unlike most
			/// classes here, its members are in alphabetical order, which shows where a new one
			/// belongs.
			/// </summary>
			internal sealed class Status
			{
				private Status()
				{
				}

				public static string NL(string s)
				{
					return s;
				}

				/// <summary>
				/// Every Status accessor takes no argument, so a status line that needs a value
				/// can't be built from these alone.
				/// </summary>
				public static string ChangesPending()
				{
					return StringResources.GetString("StepFinish.Status.ChangesPending");
				}

				/// <summary>
				/// Has the same method name as StepFinish.Completed in the outer class. Inside
				/// Status, an unqualified Completed() means this one, which reads the Status entry.
				/// </summary>
				public static string Completed()
				{
					return StringResources.GetString("StepFinish.Status.Completed");
				}

				/// <summary>
				/// ConnectingToNativeMode and ReconnectingToNativeMode read two separate entries,
				/// even though their names differ only by the leading Re.
				/// </summary>
				public static string ConnectingToNativeMode()
				{
					return StringResources.GetString("StepFinish.Status.ConnectingToNativeMode");
				}

				public static string GettingNetSettings()
				{
					return StringResources.GetString("StepFinish.Status.GettingNetSettings");
				}

				public static string GoingOffline()
				{
					return StringResources.GetString("StepFinish.Status.GoingOffline");
				}

				public static string GoingOnline()
				{
					return StringResources.GetString("StepFinish.Status.GoingOnline");
				}

				public static string Initializing()
				{
					return StringResources.GetString("StepFinish.Status.Initializing");
				}

				/// <summary>
				/// IPConfigSuccessful follows Initializing in the order used here, which compares
				/// letters without regard to case.
				/// </summary>
				public static string IPConfigSuccessful()
				{
					return StringResources.GetString("StepFinish.Status.IPConfigSuccessful");
				}

				/// <summary>
				/// ManualRebootRequest and WaitingForManualReboot further down are distinct
				/// entries, as are WaitingForReboot and WaitingForBootComplete.
				/// </summary>
				public static string ManualRebootRequest()
				{
					return StringResources.GetString("StepFinish.Status.ManualRebootRequest");
				}

				public static string ReconnectingToNativeMode()
				{
					return StringResources.GetString("StepFinish.Status.ReconnectingToNativeMode");
				}

				/// <summary>
				/// Three Sending entries follow: SendingConfig, SendingNetConfig and
				/// SendingSoftReset. Each reads its own key and none takes a parameter.
				/// </summary>
				public static string SendingConfig()
				{
					return StringResources.GetString("StepFinish.Status.SendingConfig");
				}

				public static string SendingNetConfig()
				{
					return StringResources.GetString("StepFinish.Status.SendingNetConfig");
				}

				public static string SendingSoftReset()
				{
					return StringResources.GetString("StepFinish.Status.SendingSoftReset");
				}

				/// <summary>
				/// The four Waiting accessors close the alphabetical list, so a new Waiting entry
				/// would go among them by name.
				/// </summary>
				public static string WaitingForBootComplete()
				{
					return StringResources.GetString("StepFinish.Status.WaitingForBootComplete");
				}

				public static string WaitingForManualReboot()
				{
					return StringResources.GetString("StepFinish.Status.WaitingForManualReboot");
				}

				public static string WaitingForOtherInsight()
				{
					return StringResources.GetString("StepFinish.Status.WaitingForOtherInsight");
				}

				public static string WaitingForReboot()
				{
					return StringResources.GetString("StepFinish.Status.WaitingForReboot");
				}

			}

		}


		/// <summary>
		/// Four texts under the FirmwareUpdate prefix. Many other firmware update texts are bare
		/// top-level keys, such as FirmwareUpdateSucceededCaption; those contain no dot and so
		/// don't belong to this class.
		/// </summary>
		internal sealed class FirmwareUpdate
		{
			private FirmwareUpdate()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// NoFirmware and NoDevices are two different entries, and both are plain lookups
			/// without arguments.
			/// </summary>
			public static string NoFirmware()
			{
				return StringResources.GetString("FirmwareUpdate.NoFirmware");
			}

			public static string NoDevices()
			{
				return StringResources.GetString("FirmwareUpdate.NoDevices");
			}

			/// <summary>
			/// AbortButton reads its own entry, separate from the top-level
			/// FirmwareUpdateAbortUpdateCaption and FirmwareUpdateAbortUpdateMessage.
			/// </summary>
			public static string AbortButton()
			{
				return StringResources.GetString("FirmwareUpdate.AbortButton");
			}

			/// <summary>
			/// MessageTitle sits under the dotted prefix. The top-level
			/// FirmwareUpdateController_Firmware_Update_Caption is another entry with a bare key.
			/// </summary>
			public static string MessageTitle()
			{
				return StringResources.GetString("FirmwareUpdate.MessageTitle");
			}
		}


		/// <summary>
		/// Eleven texts under the Sandbar prefix, declared in no particular order. The menu and
		/// window variants of one action, such as MinimizeMenu and MinimizeWindow, read separate
		/// entries.
		/// </summary>
		internal sealed class Sandbar
		{
			private Sandbar()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Every Sandbar accessor is a single lookup. None keeps its result, so each call goes
			/// back to StringResources.GetString.
			/// </summary>
			public static string MinimizeMenu()
			{
				return StringResources.GetString("Sandbar.MinimizeMenu");
			}

			public static string MaximizeMenu()
			{
				return StringResources.GetString("Sandbar.MaximizeMenu");
			}

			/// <summary>
			/// AddRemoveButtons and ToolbarOptions are the two entries here whose names don't end
			/// in Menu or Window.
			/// </summary>
			public static string AddRemoveButtons()
			{
				return StringResources.GetString("Sandbar.AddRemoveButtons");
			}

			public static string MoveMenu()
			{
				return StringResources.GetString("Sandbar.MoveMenu");
			}

			public static string RestoreWindow()
			{
				return StringResources.GetString("Sandbar.RestoreWindow");
			}

			public static string MinimizeWindow()
			{
				return StringResources.GetString("Sandbar.MinimizeWindow");
			}

			public static string RestoreMenu()
			{
				return StringResources.GetString("Sandbar.RestoreMenu");
			}

			public static string CloseWindow()
			{
				return StringResources.GetString("Sandbar.CloseWindow");
			}

			public static string SizeMenu()
			{
				return StringResources.GetString("Sandbar.SizeMenu");
			}

			public static string ToolbarOptions()
			{
				return StringResources.GetString("Sandbar.ToolbarOptions");
			}

			public static string CloseMenu()
			{
				return StringResources.GetString("Sandbar.CloseMenu");
			}

		}


		/// <summary>
		/// Report texts: one formatted summary directly in Reports, and the nested TagText class
		/// with the labels for individual report entries.
		/// </summary>
		internal sealed class Reports
		{
			private Reports()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Passes the four arguments in one array, in the order arg0, arg1, arg2, arg3. Nothing
			/// here checks their types or count, so swapping two arguments at a call site silently
			/// moves values between slots.
			/// </summary>
			public static string SummaryText(object arg0, object arg1, object arg2, object arg3)
			{
				return StringResources.GetString("Reports.SummaryText", new object[] { arg0, arg1, arg2, arg3 });
			}
			

			/// <summary>
			/// Labels for report entries, with one nested class per section. Every key starts with
			/// "Reports.TagText.", followed by the section class name and a dot for members of a
			/// section. NA and NoneDefined sit directly in TagText, so their keys have nothing
			/// between "TagText." and the member name.
			/// </summary>
			internal sealed class TagText
			{
				private TagText()
				{
				}

				/// <summary>
				/// Within TagText and its sections, an unqualified NL binds to the copy in the
				/// innermost declaring class. Each copy returns the argument unchanged.
				/// </summary>
				public static string NL(string s)
				{
					return s;
				}

				/// <summary>
				/// Reads "Reports.TagText.NA" with no argument and one lookup, and keeps nothing
				/// between calls.
				/// </summary>
				public static string NA()
				{
					return StringResources.GetString("Reports.TagText.NA");
				}

				/// <summary>
				/// NoneDefined is the other label without a section, read from
				/// "Reports.TagText.NoneDefined".
				/// </summary>
				public static string NoneDefined()
				{
					return StringResources.GetString("Reports.TagText.NoneDefined");
				}
				
				
				/// <summary>
				/// Ethernet I/O labels. Settings.EthernetIO() is an unrelated method that reads
				/// "Reports.TagText.Settings.EthernetIO", not any entry of this class.
				/// </summary>
				internal sealed class EthernetIO
				{
					private EthernetIO()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// DiscreteInputs and DiscreteOutputs share names with the sibling classes of
					/// the same names. Inside EthernetIO, an expression such as
					/// DiscreteInputs.NL(x) binds the name to this method, so the sibling class has
					/// to be written TagText.DiscreteInputs. ExpansionIO, LocalIO and UniversalIO
					/// repeat the pair, each with its own prefix.
					/// </summary>
					public static string DiscreteInputs()
					{
						return StringResources.GetString("Reports.TagText.EthernetIO.DiscreteInputs");
					}

					public static string DiscreteOutputs()
					{
						return StringResources.GetString("Reports.TagText.EthernetIO.DiscreteOutputs");
					}

					/// <summary>
					/// Address, PollTime and InactivePollTime read entries under the EthernetIO
					/// prefix only. PollTime and InactivePollTime are separate keys.
					/// </summary>
					public static string Address()
					{
						return StringResources.GetString("Reports.TagText.EthernetIO.Address");
					}

					public static string PollTime()
					{
						return StringResources.GetString("Reports.TagText.EthernetIO.PollTime");
					}

					public static string InactivePollTime()
					{
						return StringResources.GetString("Reports.TagText.EthernetIO.InactivePollTime");
					}

				}


				/// <summary>
				/// Labels for static network values. The sibling class Current declares the same
				/// five method names with the Current prefix, so the class a call names decides
				/// which of the two entries is shown.
				/// </summary>
				internal sealed class Static
				{
					private Static()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// Reads "Reports.TagText.Static.IPAddress". Current.IPAddress reads a
					/// different entry, even though the method names match.
					/// </summary>
					public static string IPAddress()
					{
						return StringResources.GetString("Reports.TagText.Static.IPAddress");
					}

					public static string DomainName()
					{
						return StringResources.GetString("Reports.TagText.Static.DomainName");
					}

					/// <summary>
					/// DefaultGateway, SubnetMask and DNSServer follow the same one-lookup pattern
					/// under the Static prefix.
					/// </summary>
					public static string DefaultGateway()
					{
						return StringResources.GetString("Reports.TagText.Static.DefaultGateway");
					}

					public static string SubnetMask()
					{
						return StringResources.GetString("Reports.TagText.Static.SubnetMask");
					}

					public static string DNSServer()
					{
						return StringResources.GetString("Reports.TagText.Static.DNSServer");
					}

				}


				/// <summary>
				/// Four cell position labels under NormalView. CustomView declares methods with the
				/// same four names, each reading its own CustomView-prefixed entry.
				/// </summary>
				internal sealed class NormalView
				{
					private NormalView()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// CurrentCellCol and CurrentCellRow are separate entries, as are
					/// CellVisibleStartRow and CellVisibleStartCol below.
					/// </summary>
					public static string CurrentCellCol()
					{
						return StringResources.GetString("Reports.TagText.NormalView.CurrentCellCol");
					}

					public static string CellVisibleStartRow()
					{
						return StringResources.GetString("Reports.TagText.NormalView.CellVisibleStartRow");
					}

					public static string CurrentCellRow()
					{
						return StringResources.GetString("Reports.TagText.NormalView.CurrentCellRow");
					}

					public static string CellVisibleStartCol()
					{
						return StringResources.GetString("Reports.TagText.NormalView.CellVisibleStartCol");
					}

				}


				/// <summary>
				/// Settings section labels. Eight of its methods, among them EthernetIO, SerialPort
				/// and Network, are named like sibling section classes. In an expression inside
				/// Settings, those simple names bind to the methods, so the classes have to be
				/// written as TagText.EthernetIO and so on.
				/// </summary>
				internal sealed class Settings
				{
					private Settings()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string EthernetIO()
					{
						return StringResources.GetString("Reports.TagText.Settings.EthernetIO");
					}

					public static string SerialPort()
					{
						return StringResources.GetString("Reports.TagText.Settings.SerialPort");
					}

					/// <summary>
					/// The unsuffixed OnlineImageResolution entry and the numbered variants below
					/// are all separate keys.
					/// </summary>
					public static string OnlineImageResolution()
					{
						return StringResources.GetString("Reports.TagText.Settings.OnlineImageResolution");
					}

					public static string Startup()
					{
						return StringResources.GetString("Reports.TagText.Settings.Startup");
					}

					public static string RamDiskSize()
					{
						return StringResources.GetString("Reports.TagText.Settings.RamDiskSize");
					}

					public static string SNTPSettings()
					{
						return StringResources.GetString("Reports.TagText.Settings.SNTPSettings");
					}

					public static string ExpansionIO()
					{
						return StringResources.GetString("Reports.TagText.Settings.ExpansionIO");
					}

					/// <summary>
					/// LiveAcquisitionMaxImageRate and LiveAcquisitionResolution are two different
					/// entries under the Settings prefix; the latter also has numbered variants
					/// further down.
					/// </summary>
					public static string LiveAcquisitionMaxImageRate()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionMaxImageRate");
					}

					public static string Network()
					{
						return StringResources.GetString("Reports.TagText.Settings.Network");
					}

					public static string LocalIO()
					{
						return StringResources.GetString("Reports.TagText.Settings.LocalIO");
					}

					public static string LiveAcquisitionResolution()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionResolution");
					}

					/// <summary>
					/// DeEnergizeOutputsWhileOffline is a plain label lookup like its neighbours.
					/// </summary>
					public static string DeEnergizeOutputsWhileOffline()
					{
						return StringResources.GetString("Reports.TagText.Settings.DeEnergizeOutputsWhileOffline");
					}

					/// <summary>
					/// Numbered variants exist for the suffixes 0, 1, 2 and 4. A caller that picks
					/// an accessor from a number, for example with a switch, has a method for
					/// exactly these four values.
					/// </summary>
					public static string OnlineImageResolution0()
					{
						return StringResources.GetString("Reports.TagText.Settings.OnlineImageResolution0");
					}

					public static string OnlineImageResolution1()
					{
						return StringResources.GetString("Reports.TagText.Settings.OnlineImageResolution1");
					}

					public static string OnlineImageResolution2()
					{
						return StringResources.GetString("Reports.TagText.Settings.OnlineImageResolution2");
					}

					public static string OnlineImageResolution4()
					{
						return StringResources.GetString("Reports.TagText.Settings.OnlineImageResolution4");
					}

					/// <summary>
					/// LiveAcquisitionResolution uses the same four suffixes, 0, 1, 2 and 4, each a
					/// separate entry.
					/// </summary>
					public static string LiveAcquisitionResolution0()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionResolution0");
					}

					public static string LiveAcquisitionResolution1()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionResolution1");
					}

					public static string LiveAcquisitionResolution2()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionResolution2");
					}

					public static string LiveAcquisitionResolution4()
					{
						return StringResources.GetString("Reports.TagText.Settings.LiveAcquisitionResolution4");
					}

					/// <summary>
					/// UniversalIO and ActiveIOModule close the Settings list. UniversalIO here is
					/// the method, not the sibling class with the same name.
					/// </summary>
					public static string UniversalIO()
					{
						return StringResources.GetString("Reports.TagText.Settings.UniversalIO");
					}

					public static string ActiveIOModule()
					{
						return StringResources.GetString("Reports.TagText.Settings.ActiveIOModule");
					}

				}


				/// <summary>
				/// Job labels. Its Cell and JobInfo methods are named like the sibling classes Cell
				/// and JobInfo, so inside Job those simple names bind to the methods in an
				/// expression. Cells, with an s, reads a third entry.
				/// </summary>
				internal sealed class Job
				{
					private Job()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string Cells()
					{
						return StringResources.GetString("Reports.TagText.Job.Cells");
					}

					public static string Cell()
					{
						return StringResources.GetString("Reports.TagText.Job.Cell");
					}

					public static string JobInfo()
					{
						return StringResources.GetString("Reports.TagText.Job.JobInfo");
					}

				}


				/// <summary>
				/// Output line labels: the generic Type, numbered Type0 to Type11 without gaps,
				/// several named types, and timing labels such as Pulse, PulseLen and Delay. The
				/// numbered members are declared from Type9 down to Type0, then Type10 and Type11
				/// after TypeStrobe.
				/// </summary>
				internal sealed class OutputLine
				{
					private OutputLine()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// TypeIOModuleStandby and the other named Type accessors read keys that have
					/// words rather than a number after "Type".
					/// </summary>
					public static string TypeIOModuleStandby()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.TypeIOModuleStandby");
					}

					/// <summary>
					/// Type reads the unnumbered "Reports.TagText.OutputLine.Type" entry, which is
					/// separate from every numbered one.
					/// </summary>
					public static string Type()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type");
					}

					/// <summary>
					/// A caller that maps a number to one of these must pick the accessor itself,
					/// because no method here takes the number and builds the key.
					/// </summary>
					public static string Type9()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type9");
					}

					public static string Type8()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type8");
					}

					public static string Type7()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type7");
					}

					public static string Type6()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type6");
					}

					public static string Type5()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type5");
					}

					public static string Type4()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type4");
					}

					public static string Type3()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type3");
					}

					public static string Type2()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type2");
					}

					public static string Type1()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type1");
					}

					public static string Type0()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type0");
					}

					public static string TypeStrobe()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.TypeStrobe");
					}

					/// <summary>
					/// Type10 and Type11 come after Type0 in declaration order. Order doesn't
					/// affect lookup; only the literal key does.
					/// </summary>
					public static string Type10()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type10");
					}

					public static string Type11()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Type11");
					}

					/// <summary>
					/// PulseLen and Pulse are two different entries, and StrobedEdge is separate
					/// from TypeStrobe.
					/// </summary>
					public static string PulseLen()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.PulseLen");
					}

					public static string TypeOnlineOffline()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.TypeOnlineOffline");
					}

					public static string TypeLifeline()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.TypeLifeline");
					}

					public static string StrobedEdge()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.StrobedEdge");
					}

					public static string TypeLightControl()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.TypeLightControl");
					}

					public static string Pulse()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Pulse");
					}

					/// <summary>
					/// Delay is the last output line label and reads
					/// "Reports.TagText.OutputLine.Delay".
					/// </summary>
					public static string Delay()
					{
						return StringResources.GetString("Reports.TagText.OutputLine.Delay");
					}

				}


				/// <summary>
				/// Startup labels: job name and online flag. Settings.Startup() reads a separate
				/// entry under the Settings prefix.
				/// </summary>
				internal sealed class Startup
				{
					private Startup()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string JobName()
					{
						return StringResources.GetString("Reports.TagText.Startup.JobName");
					}

					public static string Online()
					{
						return StringResources.GetString("Reports.TagText.Startup.Online");
					}

				}


				/// <summary>
				/// Device information labels. Its Settings and Job methods are named like the
				/// sibling classes Settings and Job, so inside this class those simple names bind
				/// to the methods in an expression.
				/// </summary>
				internal sealed class InSight
				{
					private InSight()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// SerialNumber, MonitorVersion, FirmwareVersion and MACAddress are plain
					/// lookups. Column headers with similar names, such as SerialNumberColumn, are
					/// bare keys on Strings.
					/// </summary>
					public static string SerialNumber()
					{
						return StringResources.GetString("Reports.TagText.InSight.SerialNumber");
					}

					public static string Settings()
					{
						return StringResources.GetString("Reports.TagText.InSight.Settings");
					}

					public static string Job()
					{
						return StringResources.GetString("Reports.TagText.InSight.Job");
					}

					public static string MonitorVersion()
					{
						return StringResources.GetString("Reports.TagText.InSight.MonitorVersion");
					}

					public static string FirmwareVersion()
					{
						return StringResources.GetString("Reports.TagText.InSight.FirmwareVersion");
					}

					public static string MACAddress()
					{
						return StringResources.GetString("Reports.TagText.InSight.MACAddress");
					}

				}


				/// <summary>
				/// Expansion I/O labels. Attached appears only in this section, while the
				/// DiscreteInputs and DiscreteOutputs pair repeats from EthernetIO under this
				/// prefix.
				/// </summary>
				internal sealed class ExpansionIO
				{
					private ExpansionIO()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string Attached()
					{
						return StringResources.GetString("Reports.TagText.ExpansionIO.Attached");
					}

					/// <summary>
					/// Inside ExpansionIO, the simple names DiscreteInputs and DiscreteOutputs in
					/// an expression refer to these methods, ahead of the sibling classes.
					/// </summary>
					public static string DiscreteOutputs()
					{
						return StringResources.GetString("Reports.TagText.ExpansionIO.DiscreteOutputs");
					}

					public static string DiscreteInputs()
					{
						return StringResources.GetString("Reports.TagText.ExpansionIO.DiscreteInputs");
					}

				}


				/// <summary>
				/// A single label. Its method OutputLine shares its name with the sibling class
				/// OutputLine, which TagText.OutputLine reaches from inside this class.
				/// </summary>
				internal sealed class DiscreteOutputs
				{
					private DiscreteOutputs()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string OutputLine()
					{
						return StringResources.GetString("Reports.TagText.DiscreteOutputs.OutputLine");
					}

				}


				/// <summary>
				/// Local I/O labels. They use the same two method names as EthernetIO, ExpansionIO
				/// and UniversalIO, each reading its own LocalIO-prefixed entry.
				/// </summary>
				internal sealed class LocalIO
				{
					private LocalIO()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string DiscreteInputs()
					{
						return StringResources.GetString("Reports.TagText.LocalIO.DiscreteInputs");
					}

					public static string DiscreteOutputs()
					{
						return StringResources.GetString("Reports.TagText.LocalIO.DiscreteOutputs");
					}

				}


				/// <summary>
				/// Input line labels: Signal with numbered variants 0 to 2, and Type with numbered
				/// variants 0 to 6, declared out of order. Each reads a separate entry.
				/// </summary>
				internal sealed class InputLine
				{
					private InputLine()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// Signal reads the unnumbered entry. Signal0, Signal1 and Signal2 further down
					/// are distinct keys.
					/// </summary>
					public static string Signal()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Signal");
					}

					public static string Type6()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type6");
					}

					public static string Type4()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type4");
					}

					public static string Type5()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type5");
					}

					public static string Type2()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type2");
					}

					public static string Type0()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type0");
					}

					public static string Signal0()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Signal0");
					}

					public static string Type3()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type3");
					}

					public static string Type1()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type1");
					}

					/// <summary>
					/// Type reads the unnumbered entry for this section. OutputLine.Type is a
					/// different key despite the same name.
					/// </summary>
					public static string Type()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Type");
					}

					public static string Signal1()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Signal1");
					}

					public static string Signal2()
					{
						return StringResources.GetString("Reports.TagText.InputLine.Signal2");
					}

				}


				/// <summary>
				/// Cell labels. Job.Cell() has the same name as this class but reads
				/// "Reports.TagText.Job.Cell", not anything here.
				/// </summary>
				internal sealed class Cell
				{
					private Cell()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// OPCTag, Expression, State, Comment and Value each read one entry under the
					/// Cell prefix.
					/// </summary>
					public static string OPCTag()
					{
						return StringResources.GetString("Reports.TagText.Cell.OPCTag");
					}

					public static string Expression()
					{
						return StringResources.GetString("Reports.TagText.Cell.Expression");
					}

					public static string State()
					{
						return StringResources.GetString("Reports.TagText.Cell.State");
					}

					public static string Comment()
					{
						return StringResources.GetString("Reports.TagText.Cell.Comment");
					}

					public static string Value()
					{
						return StringResources.GetString("Reports.TagText.Cell.Value");
					}

				}


				/// <summary>
				/// Custom view labels: pixel and cell extents, GUI cell positions, overlay and
				/// image parts. Four names repeat from NormalView under this class's own prefix.
				/// </summary>
				internal sealed class CustomView
				{
					private CustomView()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// PixelStartRow and PixelStartCol sit apart from PixelWide and PixelHeight
					/// further down, and all four are separate entries.
					/// </summary>
					public static string PixelStartRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.PixelStartRow");
					}

					public static string PixelStartCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.PixelStartCol");
					}

					public static string CellVisibleStartRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellVisibleStartRow");
					}

					/// <summary>
					/// CellStartRow, CellStartCol, CellEndRow and CellEndCol are scattered through
					/// the class, and each is its own key.
					/// </summary>
					public static string CellStartRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellStartRow");
					}

					public static string CurrentCellRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CurrentCellRow");
					}

					public static string CellVisibleStartCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellVisibleStartCol");
					}

					/// <summary>
					/// Overlay, Graphics, Image and GUI are the single-word labels in this section.
					/// </summary>
					public static string Overlay()
					{
						return StringResources.GetString("Reports.TagText.CustomView.Overlay");
					}

					public static string CellStartCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellStartCol");
					}

					/// <summary>
					/// GUICellCol and GUICellRow are distinct from CurrentCellCol and
					/// CurrentCellRow in this class, and from the NormalView pair.
					/// </summary>
					public static string GUICellCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.GUICellCol");
					}

					public static string PixelWide()
					{
						return StringResources.GetString("Reports.TagText.CustomView.PixelWide");
					}

					public static string CurrentCellCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CurrentCellCol");
					}

					public static string Graphics()
					{
						return StringResources.GetString("Reports.TagText.CustomView.Graphics");
					}

					public static string Image()
					{
						return StringResources.GetString("Reports.TagText.CustomView.Image");
					}

					public static string CellEndRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellEndRow");
					}

					public static string CellEndCol()
					{
						return StringResources.GetString("Reports.TagText.CustomView.CellEndCol");
					}

					public static string PixelHeight()
					{
						return StringResources.GetString("Reports.TagText.CustomView.PixelHeight");
					}

					public static string GUICellRow()
					{
						return StringResources.GetString("Reports.TagText.CustomView.GUICellRow");
					}

					public static string GUI()
					{
						return StringResources.GetString("Reports.TagText.CustomView.GUI");
					}

				}


				/// <summary>
				/// Universal I/O labels, the last of the four sections that share the
				/// DiscreteInputs and DiscreteOutputs method names.
				/// </summary>
				internal sealed class UniversalIO
				{
					private UniversalIO()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string DiscreteInputs()
					{
						return StringResources.GetString("Reports.TagText.UniversalIO.DiscreteInputs");
					}

					public static string DiscreteOutputs()
					{
						return StringResources.GetString("Reports.TagText.UniversalIO.DiscreteOutputs");
					}

				}


				/// <summary>
				/// A single label. Inside this class, InputLine in an expression means the method,
				/// so the sibling class needs the TagText qualifier.
				/// </summary>
				internal sealed class DiscreteInputs
				{
					private DiscreteInputs()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string InputLine()
					{
						return StringResources.GetString("Reports.TagText.DiscreteInputs.InputLine");
					}

				}


				/// <summary>
				/// A single label. The method User comes before the sibling class User in name
				/// lookup within this class.
				/// </summary>
				internal sealed class UserList
				{
					private UserList()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string User()
					{
						return StringResources.GetString("Reports.TagText.UserList.User");
					}

				}


				/// <summary>
				/// Serial port labels. Besides the plain names, the class has numbered variants for
				/// Parity, DataBits, StopBits, Mode and Handshake, and the suffixes are declared in
				/// no order.
				/// </summary>
				internal sealed class SerialPort
				{
					private SerialPort()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// Parity variants carry the suffixes 256, 512, 1024, 2048 and 4096, plus the
					/// unsuffixed Parity further down. Each is a separate key.
					/// </summary>
					public static string Parity512()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity512");
					}

					/// <summary>
					/// DataBits variants carry the suffixes 1, 2, 4, 8, 16 and 32, with the
					/// unsuffixed DataBits further down.
					/// </summary>
					public static string DataBits4()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits4");
					}

					public static string DataBits8()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits8");
					}

					public static string Parity2048()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity2048");
					}

					public static string Parity1024()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity1024");
					}

					public static string InputPacketSize()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.InputPacketSize");
					}

					/// <summary>
					/// FixedInputMode and FixedInputLength are separate entries, as are
					/// InputPacketSize and OutputPacketSize.
					/// </summary>
					public static string FixedInputMode()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.FixedInputMode");
					}

					public static string Mode()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode");
					}

					public static string Parity256()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity256");
					}

					public static string FixedInputLength()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.FixedInputLength");
					}

					public static string Parity4096()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity4096");
					}

					public static string DataBits32()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits32");
					}

					/// <summary>
					/// Mode variants run from 6 to 10 and are declared out of order. The plain Mode
					/// reads its own entry.
					/// </summary>
					public static string Mode9()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode9");
					}

					/// <summary>
					/// InputTerminator and OutputTerminator are two keys under this prefix.
					/// </summary>
					public static string InputTerminator()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.InputTerminator");
					}

					public static string Mode6()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode6");
					}

					public static string Mode7()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode7");
					}

					public static string Mode10()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode10");
					}

					public static string DataBits16()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits16");
					}

					/// <summary>
					/// Handshake has the unsuffixed entry plus variants 0, 1 and 2.
					/// </summary>
					public static string Handshake()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Handshake");
					}

					/// <summary>
					/// StopBits variants are 1, 2 and 4, alongside the plain StopBits.
					/// </summary>
					public static string StopBits2()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.StopBits2");
					}

					public static string StopBits1()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.StopBits1");
					}

					public static string StopBits4()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.StopBits4");
					}

					/// <summary>
					/// BaudRate, Parity, StopBits and DataBits are the unsuffixed labels. The
					/// caller picks the numbered ones, since no method here takes a number.
					/// </summary>
					public static string BaudRate()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.BaudRate");
					}

					public static string Parity()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Parity");
					}

					public static string StopBits()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.StopBits");
					}

					/// <summary>
					/// DeviceNetTrigger is a plain lookup like the rest of SerialPort.
					/// </summary>
					public static string DeviceNetTrigger()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DeviceNetTrigger");
					}

					public static string Handshake2()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Handshake2");
					}

					public static string OutputPacketSize()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.OutputPacketSize");
					}

					public static string DataBits2()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits2");
					}

					public static string DataBits1()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits1");
					}

					public static string DataBits()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.DataBits");
					}

					public static string Handshake0()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Handshake0");
					}

					public static string Handshake1()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Handshake1");
					}

					public static string OutputTerminator()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.OutputTerminator");
					}

					public static string Mode8()
					{
						return StringResources.GetString("Reports.TagText.SerialPort.Mode8");
					}

				}


				/// <summary>
				/// Job information labels. NormalView() and CustomView() share names with the
				/// sibling classes, so inside JobInfo those simple names refer to the methods in an
				/// expression.
				/// </summary>
				internal sealed class JobInfo
				{
					private JobInfo()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string NormalView()
					{
						return StringResources.GetString("Reports.TagText.JobInfo.NormalView");
					}

					public static string CustomView()
					{
						return StringResources.GetString("Reports.TagText.JobInfo.CustomView");
					}

					/// <summary>
					/// Name reads the JobInfo entry. User.Name is a different key with the same
					/// method name.
					/// </summary>
					public static string Name()
					{
						return StringResources.GetString("Reports.TagText.JobInfo.Name");
					}

					/// <summary>
					/// NumberOfColumns and NumberOfRows are separate entries.
					/// </summary>
					public static string NumberOfColumns()
					{
						return StringResources.GetString("Reports.TagText.JobInfo.NumberOfColumns");
					}

					public static string NumberOfRows()
					{
						return StringResources.GetString("Reports.TagText.JobInfo.NumberOfRows");
					}

				}


				/// <summary>
				/// FTP settings labels. Network.FTPSettings() is an unrelated method that reads an
				/// entry under the Network prefix.
				/// </summary>
				internal sealed class FTPSettings
				{
					private FTPSettings()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// LocalPort, RemotePort, ReadTimeout, IdleTimeout, ConnectionRetry and Passive
					/// are six plain lookups with no arguments.
					/// </summary>
					public static string LocalPort()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.LocalPort");
					}

					public static string ConnectionRetry()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.ConnectionRetry");
					}

					public static string Passive()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.Passive");
					}

					public static string ReadTimeout()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.ReadTimeout");
					}

					public static string IdleTimeout()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.IdleTimeout");
					}

					public static string RemotePort()
					{
						return StringResources.GetString("Reports.TagText.FTPSettings.RemotePort");
					}

				}


				/// <summary>
				/// User labels. UserList.User() reads an entry under the UserList prefix, not
				/// anything in this class.
				/// </summary>
				internal sealed class User
				{
					private User()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string Name()
					{
						return StringResources.GetString("Reports.TagText.User.Name");
					}

					/// <summary>
					/// Read, Write and View are three separate entries, and OnlineOfflineAllowed is
					/// another.
					/// </summary>
					public static string Read()
					{
						return StringResources.GetString("Reports.TagText.User.Read");
					}

					/// <summary>
					/// Access has the unsuffixed entry plus variants 0, 1 and 2, declared from 2
					/// down to 0.
					/// </summary>
					public static string Access2()
					{
						return StringResources.GetString("Reports.TagText.User.Access2");
					}

					public static string Access1()
					{
						return StringResources.GetString("Reports.TagText.User.Access1");
					}

					public static string Access0()
					{
						return StringResources.GetString("Reports.TagText.User.Access0");
					}

					public static string Write()
					{
						return StringResources.GetString("Reports.TagText.User.Write");
					}

					public static string View()
					{
						return StringResources.GetString("Reports.TagText.User.View");
					}

					public static string Access()
					{
						return StringResources.GetString("Reports.TagText.User.Access");
					}

					public static string OnlineOfflineAllowed()
					{
						return StringResources.GetString("Reports.TagText.User.OnlineOfflineAllowed");
					}

				}


				/// <summary>
				/// Network labels. Five methods, HostTable, UserList, Static, FTPSettings and
				/// Current, are named like sibling classes, so inside Network those simple names
				/// bind to the methods in an expression, not to the classes.
				/// </summary>
				internal sealed class Network
				{
					private Network()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					/// <summary>
					/// EipWatchdogTimeoutAction and DhcpTimeout are plain lookups under the Network
					/// prefix.
					/// </summary>
					public static string EipWatchdogTimeoutAction()
					{
						return StringResources.GetString("Reports.TagText.Network.EipWatchdogTimeoutAction");
					}

					public static string HostTable()
					{
						return StringResources.GetString("Reports.TagText.Network.HostTable");
					}

					public static string UserList()
					{
						return StringResources.GetString("Reports.TagText.Network.UserList");
					}

					/// <summary>
					/// TelnetPort, HostName and ProtocolService are plain lookups like the rest.
					/// </summary>
					public static string TelnetPort()
					{
						return StringResources.GetString("Reports.TagText.Network.TelnetPort");
					}

					public static string Static()
					{
						return StringResources.GetString("Reports.TagText.Network.Static");
					}

					public static string FTPSettings()
					{
						return StringResources.GetString("Reports.TagText.Network.FTPSettings");
					}

					public static string DhcpTimeout()
					{
						return StringResources.GetString("Reports.TagText.Network.DhcpTimeout");
					}

					/// <summary>
					/// Reads "Reports.TagText.Network.UseDHCP". SNTPSettings.UseDHCP reads a
					/// different entry.
					/// </summary>
					public static string UseDHCP()
					{
						return StringResources.GetString("Reports.TagText.Network.UseDHCP");
					}

					public static string Current()
					{
						return StringResources.GetString("Reports.TagText.Network.Current");
					}

					public static string HostName()
					{
						return StringResources.GetString("Reports.TagText.Network.HostName");
					}

					public static string ProtocolService()
					{
						return StringResources.GetString("Reports.TagText.Network.ProtocolService");
					}

				}


				/// <summary>
				/// A single host table label.
				/// </summary>
				internal sealed class HostTable
				{
					private HostTable()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string FavorHostTable()
					{
						return StringResources.GetString("Reports.TagText.HostTable.FavorHostTable");
					}

				}


				/// <summary>
				/// Labels for current network values. This is the counterpart of Static, with
				/// matching method names and its own prefix.
				/// </summary>
				internal sealed class Current
				{
					private Current()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string DefaultGateway()
					{
						return StringResources.GetString("Reports.TagText.Current.DefaultGateway");
					}

					public static string DomainName()
					{
						return StringResources.GetString("Reports.TagText.Current.DomainName");
					}

					public static string DNSServer()
					{
						return StringResources.GetString("Reports.TagText.Current.DNSServer");
					}

					public static string IPAddress()
					{
						return StringResources.GetString("Reports.TagText.Current.IPAddress");
					}

					public static string SubnetMask()
					{
						return StringResources.GetString("Reports.TagText.Current.SubnetMask");
					}

				}


				/// <summary>
				/// SNTP settings labels: eight plain lookups under the SNTPSettings prefix.
				/// Settings.SNTPSettings() reads a separate section entry.
				/// </summary>
				internal sealed class SNTPSettings
				{
					private SNTPSettings()
					{
					}

					public static string NL(string s)
					{
						return s;
					}

					public static string Enabled()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.Enabled");
					}

					public static string UseDHCP()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.UseDHCP");
					}

					/// <summary>
					/// LocatedServer, PreferredServer and AlternateServer are three separate
					/// entries.
					/// </summary>
					public static string LocatedServer()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.LocatedServer");
					}

					public static string PreferredServer()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.PreferredServer");
					}

					/// <summary>
					/// TimeZone, AdjustForDST and UpdateInterval are plain lookups.
					/// </summary>
					public static string TimeZone()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.TimeZone");
					}

					public static string AdjustForDST()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.AdjustForDST");
					}

					public static string UpdateInterval()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.UpdateInterval");
					}

					public static string AlternateServer()
					{
						return StringResources.GetString("Reports.TagText.SNTPSettings.AlternateServer");
					}

				}

			}

		}


		/// <summary>
		/// Main form texts under the ExplorerForm prefix, plus a nested CreateReport with its own
		/// three-part key. Many other main-form texts, such as ExplorerFormWarningCaption, are bare
		/// top-level keys with no dot.
		/// </summary>
		internal sealed class ExplorerForm
		{
			private ExplorerForm()
			{
			}

			public static string NL(string s)
			{
				return s;
			}

			/// <summary>
			/// Returns whatever the entry holds. Any file name in it is used as stored, with no
			/// checks here.
			/// </summary>
			public static string RelNotesFile()
			{
				return StringResources.GetString("ExplorerForm.RelNotesFile");
			}

			/// <summary>
			/// Returns the stored entry. This class doesn't parse or validate what comes back.
			/// </summary>
			public static string InSightSupportURL()
			{
				return StringResources.GetString("ExplorerForm.InSightSupportURL");
			}

			
			/// <summary>
			/// Nested inside ExplorerForm, so its key prefix is "ExplorerForm.CreateReport.", which
			/// differs from the top-level CreateReport class.
			/// </summary>
			internal sealed class CreateReport
			{
				private CreateReport()
				{
				}

				public static string NL(string s)
				{
					return s;
				}

				/// <summary>
				/// FileFilter reads the only entry under this prefix.
				/// </summary>
				public static string FileFilter()
				{
					return StringResources.GetString("ExplorerForm.CreateReport.FileFilter");
				}

			}

		}


		/// <summary>
		/// From here on, the members sit directly on Strings and read bare keys with no dot. The
		/// method name and key match, except for the two range errors noted further down.
		/// </summary>
		public static string UserDoesNotHavePermissionToWriteOptions()
		{
			return StringResources.GetString("UserDoesNotHavePermissionToWriteOptions");
		}

		/// <summary>
		/// Error and ErrorMessageCaption further down are separate entries, as is Failed.
		/// </summary>
		public static string Error()
		{
			return StringResources.GetString("Error");
		}

		public static string ExplorerFormConnectionErrorCaption()
		{
			return StringResources.GetString("ExplorerFormConnectionErrorCaption");
		}

		public static string AdminPasswordConfirmPasswordMismatchError()
		{
			return StringResources.GetString("AdminPasswordConfirmPasswordMismatchError");
		}

		public static string FupKeyFileDoesNotExistError()
		{
			return StringResources.GetString("FupKeyFileDoesNotExistError");
		}

		/// <summary>
		/// Takes three arguments, placed in the array as arg0, arg1, arg2 and handed over together
		/// with the key.
		/// </summary>
		public static string CreateViewErrorMessage(object arg0, object arg1, object arg2)
		{
			return StringResources.GetString("CreateViewErrorMessage", new object[] { arg0, arg1, arg2 });
		}

		public static string FirmwareUpdateFailedCaption()
		{
			return StringResources.GetString("FirmwareUpdateFailedCaption");
		}

		/// <summary>
		/// ToolPaletteHelpKeyword and the accessors ending in HelpTopic return help identifiers as
		/// stored. TreeControl.HelpKeyword is a separate dotted entry.
		/// </summary>
		public static string ToolPaletteHelpKeyword()
		{
			return StringResources.GetString("ToolPaletteHelpKeyword");
		}

		public static string OptionsDialogHelpTopic()
		{
			return StringResources.GetString("OptionsDialogHelpTopic");
		}

		public static string ImageString()
		{
			return StringResources.GetString("ImageString");
		}

		public static string FirmwareUpdateAbortUpdateMessage()
		{
			return StringResources.GetString("FirmwareUpdateAbortUpdateMessage");
		}

		/// <summary>
		/// Puts its one argument in a one-element array. The other splash texts, such as
		/// ExplorerFormSplashInitializingPlugins, take no argument.
		/// </summary>
		public static string ExplorerFormSplashInitializingPluginName(object arg0)
		{
			return StringResources.GetString("ExplorerFormSplashInitializingPluginName", new object[] { arg0 });
		}

		public static string RestoreFromDialogHelpTopic()
		{
			return StringResources.GetString("RestoreFromDialogHelpTopic");
		}

		/// <summary>
		/// Takes no argument, like ExplorerFormIseString below, and returns the stored entry as it
		/// is.
		/// </summary>
		public static string ExplorerFormIseStringWithUserName()
		{
			return StringResources.GetString("ExplorerFormIseStringWithUserName");
		}

		public static string ExplorerFormOptionsFileReadError()
		{
			return StringResources.GetString("ExplorerFormOptionsFileReadError");
		}

		/// <summary>
		/// The splash texts are spread over this part of the class rather than grouped, and each
		/// ExplorerFormSplash accessor reads its own bare key.
		/// </summary>
		public static string ExplorerFormSplashInitializingCulture()
		{
			return StringResources.GetString("ExplorerFormSplashInitializingCulture");
		}

		public static string ReportsDialogHelpTopic()
		{
			return StringResources.GetString("ReportsDialogHelpTopic");
		}

		public static string AdminPasswordDialogHelpTopic()
		{
			return StringResources.GetString("AdminPasswordDialogHelpTopic");
		}

		public static string ExplorerFormIseString()
		{
			return StringResources.GetString("ExplorerFormIseString");
		}

		/// <summary>
		/// OptionsBackupFolderInvalidFormatError and OptionsBackupFolderNameTooLongError are
		/// separate entries.
		/// </summary>
		public static string OptionsBackupFolderInvalidFormatError()
		{
			return StringResources.GetString("OptionsBackupFolderInvalidFormatError");
		}

		public static string FirmwareUpdateDialogHelpTopic()
		{
			return StringResources.GetString("FirmwareUpdateDialogHelpTopic");
		}

		public static string UnableToStartAtWindowsLogonErrorMessage()
		{
			return StringResources.GetString("UnableToStartAtWindowsLogonErrorMessage");
		}

		public static string ClassicPasswordErrorProvider()
		{
			return StringResources.GetString("ClassicPasswordErrorProvider");
		}

		/// <summary>
		/// The FirmwareUpdateTask messages form a set: aborted, waiting to restore, waiting to
		/// reconnect, complete, waiting to back up and waiting to update. None takes an argument.
		/// </summary>
		public static string FirmwareUpdateTaskAbortedMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskAbortedMessage");
		}

		public static string FirmwareUpdateSucceededCaption()
		{
			return StringResources.GetString("FirmwareUpdateSucceededCaption");
		}

		public static string OptionsFileCouldNotBeWritten()
		{
			return StringResources.GetString("OptionsFileCouldNotBeWritten");
		}

		/// <summary>
		/// Takes no argument, while the Short and Long variants further down each take one.
		/// </summary>
		public static string CreateReportThreadInitialMessage()
		{
			return StringResources.GetString("CreateReportThreadInitialMessage");
		}

		public static string FirmwareUpdateSucceededMessage()
		{
			return StringResources.GetString("FirmwareUpdateSucceededMessage");
		}

		public static string OptionsLanguageChangedCaption()
		{
			return StringResources.GetString("OptionsLanguageChangedCaption");
		}

		public static string StartAtLogOnRegistryError()
		{
			return StringResources.GetString("StartAtLogOnRegistryError");
		}

		public static string HelpAboutVersionTextPrefix()
		{
			return StringResources.GetString("HelpAboutVersionTextPrefix");
		}

		public static string ExplorerFormSplashInitializingPlugins()
		{
			return StringResources.GetString("ExplorerFormSplashInitializingPlugins");
		}

		public static string FirmwareUpdateTaskWaitingToRestoreMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskWaitingToRestoreMessage");
		}

		/// <summary>
		/// AdminPasswordOldPasswordMatchError, AdminPasswordInvalidPasswordError and
		/// AdminPasswordConfirmPasswordMismatchError are three separate entries.
		/// </summary>
		public static string AdminPasswordOldPasswordMatchError()
		{
			return StringResources.GetString("AdminPasswordOldPasswordMatchError");
		}

		public static string AdminPasswordInvalidPasswordError()
		{
			return StringResources.GetString("AdminPasswordInvalidPasswordError");
		}

		public static string FirmwareUpdateAbortedCaption()
		{
			return StringResources.GetString("FirmwareUpdateAbortedCaption");
		}

		public static string ExplorerFormWarningCaption()
		{
			return StringResources.GetString("ExplorerFormWarningCaption");
		}

		public static string FirmwareUpdateCancelPendingMessage()
		{
			return StringResources.GetString("FirmwareUpdateCancelPendingMessage");
		}

		public static string FupKeyRegisteredMessage()
		{
			return StringResources.GetString("FupKeyRegisteredMessage");
		}

		public static string ExplorerFormSplashScanningNetwork()
		{
			return StringResources.GetString("ExplorerFormSplashScanningNetwork");
		}

		public static string FirmwareUpdateErrorWhileRestoring()
		{
			return StringResources.GetString("FirmwareUpdateErrorWhileRestoring");
		}

		/// <summary>
		/// The three logon access messages each take one argument. They are declared in the order
		/// 1, 3, 2, which makes no difference to lookup.
		/// </summary>
		public static string ExplorerFormLogonAccessMessage1(object arg0)
		{
			return StringResources.GetString("ExplorerFormLogonAccessMessage1", new object[] { arg0 });
		}

		/// <summary>
		/// arg0 becomes the only array element, so a caller that passes a number has it boxed.
		/// </summary>
		public static string CreateReportThreadShortMessage(object arg0)
		{
			return StringResources.GetString("CreateReportThreadShortMessage", new object[] { arg0 });
		}

		public static string ExplorerFormLogonAccessMessage3(object arg0)
		{
			return StringResources.GetString("ExplorerFormLogonAccessMessage3", new object[] { arg0 });
		}

		public static string ExplorerFormLogonAccessMessage2(object arg0)
		{
			return StringResources.GetString("ExplorerFormLogonAccessMessage2", new object[] { arg0 });
		}

		/// <summary>
		/// A fixed entry with no argument.
		/// </summary>
		public static string ExplorerTrialOneDayRemaining()
		{
			return StringResources.GetString("ExplorerTrialOneDayRemaining");
		}

		public static string RestoreDialogHelpTopic()
		{
			return StringResources.GetString("RestoreDialogHelpTopic");
		}

		public static string Sensors()
		{
			return StringResources.GetString("Sensors");
		}

		public static string FirmwareUpdateTaskWaitingToReconnectMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskWaitingToReconnectMessage");
		}

		public static string CreateReportErrorCaption()
		{
			return StringResources.GetString("CreateReportErrorCaption");
		}

		public static string FirmwareUpdateTaskCompleteMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskCompleteMessage");
		}

		/// <summary>
		/// Long counterpart of CreateReportThreadShortMessage. Both wrap arg0 in a new array on
		/// each call.
		/// </summary>
		public static string CreateReportThreadLongMessage(object arg0)
		{
			return StringResources.GetString("CreateReportThreadLongMessage", new object[] { arg0 });
		}

		public static string RestoreThreadNoBackDirectory()
		{
			return StringResources.GetString("RestoreThreadNoBackDirectory");
		}

		/// <summary>
		/// Each call builds a new array, so a changing value needs one call per update. Nothing is
		/// kept from the previous result.
		/// </summary>
		public static string FirmwareUpdateWaitingToReconnectCountdown(object arg0)
		{
			return StringResources.GetString("FirmwareUpdateWaitingToReconnectCountdown", new object[] { arg0 });
		}

		public static string ExplorerFormShowString()
		{
			return StringResources.GetString("ExplorerFormShowString");
		}

		public static string FileViewControlHelpTopic()
		{
			return StringResources.GetString("FileViewControlHelpTopic");
		}

		public static string ErrorMessageCaption()
		{
			return StringResources.GetString("ErrorMessageCaption");
		}

		public static string ExplorerFormSplashLoadingViewLayout()
		{
			return StringResources.GetString("ExplorerFormSplashLoadingViewLayout");
		}

		public static string UserNameErrorProvider()
		{
			return StringResources.GetString("UserNameErrorProvider");
		}

		public static string PasswordErrorProvider()
		{
			return StringResources.GetString("PasswordErrorProvider");
		}

		/// <summary>
		/// BackupDialogHelpTopic and the Restore, RestoreFrom, OptionsRestore and CloneTo help
		/// topic accessors read separate bare keys.
		/// </summary>
		public static string BackupDialogHelpTopic()
		{
			return StringResources.GetString("BackupDialogHelpTopic");
		}

		public static string ExplorerFormSplashReadingOptions()
		{
			return StringResources.GetString("ExplorerFormSplashReadingOptions");
		}

		public static string OptionsRestoreDialogHelpTopic()
		{
			return StringResources.GetString("OptionsRestoreDialogHelpTopic");
		}

		public static string FirmwareUpdateCancelPendingCaption()
		{
			return StringResources.GetString("FirmwareUpdateCancelPendingCaption");
		}

		public static string CloneToDialogHelpTopic()
		{
			return StringResources.GetString("CloneToDialogHelpTopic");
		}

		public static string ExplorerFormExceptionString()
		{
			return StringResources.GetString("ExplorerFormExceptionString");
		}

		public static string HelpAboutDialogHelpTopic()
		{
			return StringResources.GetString("HelpAboutDialogHelpTopic");
		}

		public static string LogOnOffDialogHelpTopic()
		{
			return StringResources.GetString("LogOnOffDialogHelpTopic");
		}

		public static string OptionsBackupFolderNameTooLongError()
		{
			return StringResources.GetString("OptionsBackupFolderNameTooLongError");
		}

		public static string FirmwareUpdateTaskWaitingToBackupMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskWaitingToBackupMessage");
		}

		public static string ExplorerTreeControlHelpTopic()
		{
			return StringResources.GetString("ExplorerTreeControlHelpTopic");
		}

		public static string ExplorerFormSplashConfiguringLayout()
		{
			return StringResources.GetString("ExplorerFormSplashConfiguringLayout");
		}

		public static string FirmwareUpdateTaskWaitingToUpdateMessage()
		{
			return StringResources.GetString("FirmwareUpdateTaskWaitingToUpdateMessage");
		}

		public static string FirmwareUpdateSelectionDialogHelpTopic()
		{
			return StringResources.GetString("FirmwareUpdateSelectionDialogHelpTopic");
		}

		public static string HelpFile()
		{
			return StringResources.GetString("HelpFile");
		}

		public static string FirmwareUpdateAbortedMessage()
		{
			return StringResources.GetString("FirmwareUpdateAbortedMessage");
		}

		public static string ExplorerFormErrorConnecting()
		{
			return StringResources.GetString("ExplorerFormErrorConnecting");
		}

		public static string FirmwareUpdateAbortUpdateCaption()
		{
			return StringResources.GetString("FirmwareUpdateAbortUpdateCaption");
		}

		public static string OptionsLanguageChangedMessage()
		{
			return StringResources.GetString("OptionsLanguageChangedMessage");
		}

		public static string ExplorerFormSplashLoadingPlugins()
		{
			return StringResources.GetString("ExplorerFormSplashLoadingPlugins");
		}

		public static string FupKeyRegisteredCaption()
		{
			return StringResources.GetString("FupKeyRegisteredCaption");
		}

		/// <summary>
		/// The method name and key differ here: the key carries the suffix _NoArgs, so a search for
		/// the entry by method name won't find it. The method takes no argument.
		/// </summary>
		public static string IpAddressRangeError()
		{
			return StringResources.GetString("IpAddressRangeError_NoArgs");
		}

		/// <summary>
		/// Same pattern as the one above: the key is SubnetRangeError_NoArgs and there is no
		/// argument.
		/// </summary>
		public static string SubnetRangeError()
		{
			return StringResources.GetString("SubnetRangeError_NoArgs");
		}

		/// <summary>
		/// HostNameError, DomainNameError and the two CannotBeBlank errors are separate plain
		/// entries.
		/// </summary>
		public static string HostNameError()
		{
			return StringResources.GetString("HostNameError");
		}

		public static string DomainNameError()
		{
			return StringResources.GetString("DomainNameError");
		}

		public static string SubnetMaskCannotBeBlankError()
		{
			return StringResources.GetString("SubnetMaskCannotBeBlankError");
		}

		public static string IPAddressCannotBeBlankError()
		{
			return StringResources.GetString("IPAddressCannotBeBlankError");
		}

		/// <summary>
		/// SensorNameAlreadyExistsError and IPAddressAlreadyExistsError are distinct entries, and
		/// DeviceNameMayAlreadyExist further down is a third.
		/// </summary>
		public static string SensorNameAlreadyExistsError()
		{
			return StringResources.GetString("SensorNameAlreadyExistsError");
		}

		public static string IPAddressAlreadyExistsError()
		{
			return StringResources.GetString("IPAddressAlreadyExistsError");
		}

		public static string AddSensorsDialogHelpTopic()
		{
			return StringResources.GetString("AddSensorsDialogHelpTopic");
		}

		public static string ShuttingDownInSightExplorer()
		{
			return StringResources.GetString("ShuttingDownInSightExplorer");
		}

		public static string DeviceNameMayAlreadyExist()
		{
			return StringResources.GetString("DeviceNameMayAlreadyExist");
		}

		/// <summary>
		/// IncompatibleIPAddress and IncompatibleSubnetMask read separate entries.
		/// </summary>
		public static string IncompatibleIPAddress()
		{
			return StringResources.GetString("IncompatibleIPAddress");
		}

		public static string IncompatibleSubnetMask()
		{
			return StringResources.GetString("IncompatibleSubnetMask");
		}

		/// <summary>
		/// FolderDoesNotExist and FolderDoesNotExistWillCreate are two entries, and the caller
		/// chooses between them.
		/// </summary>
		public static string FolderDoesNotExist()
		{
			return StringResources.GetString("FolderDoesNotExist");
		}

		public static string FolderDoesNotExistWillCreate()
		{
			return StringResources.GetString("FolderDoesNotExistWillCreate");
		}

		public static string InsightAdminUtilityCouldntBeFound()
		{
			return StringResources.GetString("InsightAdminUtilityCouldntBeFound");
		}

		/// <summary>
		/// The IPsec results differ in arity. CloneIPsecFailed, ExportIPsecSucceeded and
		/// ImportIPsecSucceeded take one argument, while CloneIPsecSucceeded and ExportIPsecFailed
		/// take none.
		/// </summary>
		public static string CloneIPsecFailed(object arg0)
		{
			return StringResources.GetString("CloneIPsecFailed", new object[] { arg0 });
		}

		public static string CloneIPsecSucceeded()
		{
			return StringResources.GetString("CloneIPsecSucceeded");
		}

		public static string ExportIPsecFailed()
		{
			return StringResources.GetString("ExportIPsecFailed");
		}

		public static string ExportIPsecSucceeded(object arg0)
		{
			return StringResources.GetString("ExportIPsecSucceeded", new object[] { arg0 });
		}

		public static string ImportIPsecSucceeded(object arg0)
		{
			return StringResources.GetString("ImportIPsecSucceeded", new object[] { arg0 });
		}

		public static string IPSecNotSupported()
		{
			return StringResources.GetString("IPSecNotSupported");
		}

		public static string UnableToAddRoute()
		{
			return StringResources.GetString("UnableToAddRoute");
		}

		public static string CertificateFailedCaption()
		{
			return StringResources.GetString("CertificateFailedCaption");
		}

		/// <summary>
		/// Takes one argument. CertificateFailedCaption above is its partner without an argument.
		/// </summary>
		public static string CertificateFailedError(object arg0)
		{
			return StringResources.GetString("CertificateFailedError", new object[] { arg0 });
		}

		public static string LogOnFailedCaption()
		{
			return StringResources.GetString("LogOnFailedCaption");
		}

		/// <summary>
		/// Takes two arguments, in the order arg0 then arg1.
		/// </summary>
		public static string LogOnFailedError(object arg0, object arg1)
		{
			return StringResources.GetString("LogOnFailedError", new object[] { arg0, arg1 });
		}

		/// <summary>
		/// LogOnFenvavelTitle and LogOnIseTitle are separate entries.
		/// </summary>
		public static string LogOnFenvavelTitle()
		{
			return StringResources.GetString("LogOnFenvavelTitle");
		}

		public static string LogOnIseTitle()
		{
			return StringResources.GetString("LogOnIseTitle");
		}

		public static string LogOnChangeUserCaption()
		{
			return StringResources.GetString("LogOnChangeUserCaption");
		}

		/// <summary>
		/// Wraps its one argument in a new array. LogOnChangeUserCaption is its partner without an
		/// argument.
		/// </summary>
		public static string LogOnChangeUserMessage(object arg0)
		{
			return StringResources.GetString("LogOnChangeUserMessage", new object[] { arg0 });
		}

		public static string LogOnFENVAVELConnectErrorCaption()
		{
			return StringResources.GetString("LogOnFENVAVELConnectErrorCaption");
		}

		/// <summary>
		/// Takes one argument. The caption accessor above reads a separate entry.
		/// </summary>
		public static string LogOnFENVAVELConnectErrorMessage(object arg0)
		{
			return StringResources.GetString("LogOnFENVAVELConnectErrorMessage", new object[] { arg0 });
		}

		/// <summary>
		/// Caption entry for the two server mismatch messages below, which differ in how many
		/// arguments they take.
		/// </summary>
		public static string LogOnFENVAVELServerMismatchCaption()
		{
			return StringResources.GetString("LogOnFENVAVELServerMismatchCaption");
		}

		/// <summary>
		/// The two arguments fill {0} and {1}. SensorLogOnFENVAVELServerMismatchMessage is a separate
		/// key that takes three.
		/// </summary>
		public static string ExplorerLogOnFENVAVELServerMismatchMessage(object arg0, object arg1)
		{
			return StringResources.GetString("ExplorerLogOnFENVAVELServerMismatchMessage", new object[] { arg0, arg1 });
		}

		public static string LogOnFENVAVELInvalidURIMessage()
		{
			return StringResources.GetString("LogOnFENVAVELInvalidURIMessage");
		}

		public static string LogOnChangeModeCaption()
		{
			return StringResources.GetString("LogOnChangeModeCaption");
		}

		/// <summary>
		/// Takes one argument, like LogOnDirectoryToClassicModeMessage further down.
		/// </summary>
		public static string LogOnClassicInFENVAVELModeMessage(object arg0)
		{
			return StringResources.GetString("LogOnClassicInFENVAVELModeMessage", new object[] { arg0 });
		}

		public static string SensorLogOnFENVAVELServerMismatchMessage(object arg0, object arg1, object arg2)
		{
			return StringResources.GetString("SensorLogOnFENVAVELServerMismatchMessage", new object[] { arg0, arg1, arg2 });
		}

		public static string AccessManagementCategory()
		{
			return StringResources.GetString("AccessManagementCategory");
		}

		/// <summary>
		/// NoUsersWithISEConfig, TestConnectFailed, UnableToConfigureConnection and
		/// UnableToConnectToFenvavel are plain lookups without arguments.
		/// </summary>
		public static string NoUsersWithISEConfig()
		{
			return StringResources.GetString("NoUsersWithISEConfig");
		}

		public static string TestConnectFailed()
		{
			return StringResources.GetString("TestConnectFailed");
		}

		public static string UnableToConfigureConnection()
		{
			return StringResources.GetString("UnableToConfigureConnection");
		}

		public static string UnableToConnectToFenvavel()
		{
			return StringResources.GetString("UnableToConnectToFenvavel");
		}

		public static string UriDoesNotMatchCurrent()
		{
			return StringResources.GetString("UriDoesNotMatchCurrent");
		}

		public static string LogOnDirectoryToClassicModeMessage(object arg0)
		{
			return StringResources.GetString("LogOnDirectoryToClassicModeMessage", new object[] { arg0 });
		}

		/// <summary>
		/// Takes one argument. LockedUserCaption below is its partner.
		/// </summary>
		public static string LockedUserMessage(object arg0)
		{
			return StringResources.GetString("LockedUserMessage", new object[] { arg0 });
		}

		public static string LockedUserCaption()
		{
			return StringResources.GetString("LockedUserCaption");
		}

		public static string OptionsAccessManagementChangedCaption()
		{
			return StringResources.GetString("OptionsAccessManagementChangedCaption");
		}

		public static string OptionsAccessManagementChangedMessage()
		{
			return StringResources.GetString("OptionsAccessManagementChangedMessage");
		}

		/// <summary>
		/// ResetAdminPasswordQuestion and ErrorInitializingResetService read separate entries.
		/// </summary>
		public static string ResetAdminPasswordQuestion()
		{
			return StringResources.GetString("ResetAdminPasswordQuestion");
		}

		public static string ErrorInitializingResetService()
		{
			return StringResources.GetString("ErrorInitializingResetService");
		}

		public static string FENVAVELConnectionSuccess()
		{
			return StringResources.GetString("FENVAVELConnectionSuccess");
		}

		/// <summary>
		/// Success and Failed are generic one-word entries, separate from the Fenvavel-specific
		/// success texts.
		/// </summary>
		public static string Success()
		{
			return StringResources.GetString("Success");
		}

		public static string SwitchFailedDueToConnectionProblems()
		{
			return StringResources.GetString("SwitchFailedDueToConnectionProblems");
		}

		public static string SwitchFailedDueToAnInvalidLogin()
		{
			return StringResources.GetString("SwitchFailedDueToAnInvalidLogin");
		}

		public static string FenvavelSwitchFailedDueToAnInvalidLogin()
		{
			return StringResources.GetString("FenvavelSwitchFailedDueToAnInvalidLogin");
		}

		/// <summary>
		/// SwitchedToRestarted and SwitchedToRestartRequired both take one argument and read
		/// different entries.
		/// </summary>
		public static string SwitchedToRestarted(object arg0)
		{
			return StringResources.GetString("SwitchedToRestarted", new object[] { arg0 });
		}

		public static string FailureToAddToCognexDirectoryButTheWasModeSwitched()
		{
			return StringResources.GetString("FailureToAddToCognexDirectoryButTheWasModeSwitched");
		}

		public static string Failed()
		{
			return StringResources.GetString("Failed");
		}

		public static string SwitchedToRestartRequired(object arg0)
		{
			return StringResources.GetString("SwitchedToRestartRequired", new object[] { arg0 });
		}

		public static string HostnameOrIpAddress()
		{
			return StringResources.GetString("HostnameOrIpAddress");
		}

		/// <summary>
		/// The two server address errors are distinct entries, and their keys are used exactly as
		/// written.
		/// </summary>
		public static string TheServerAddressCanotBeBlank()
		{
			return StringResources.GetString("TheServerAddressCanotBeBlank");
		}

		public static string TheServerAddressCannotBeLocalhost()
		{
			return StringResources.GetString("TheServerAddressCannotBeLocalhost");
		}

		public static string AddToFENVAVELDialogHelpTopic()
		{
			return StringResources.GetString("AddToFENVAVELDialogHelpTopic");
		}

		/// <summary>
		/// Takes no argument, whereas FENVAVELAddSensorLoginError below takes one.
		/// </summary>
		public static string FENVAVELAddSensorGenericError()
		{
			return StringResources.GetString("FENVAVELAddSensorGenericError");
		}

		public static string FENVAVELUnabledToUnlock()
		{
			return StringResources.GetString("FENVAVELUnabledToUnlock");
		}

		/// <summary>
		/// FENVAVELUserNameErrorProvider, FENVAVELPasswordErrorProvider and
		/// FENVAVELBlankPasswordErrorProvider are separate from the plain UserNameErrorProvider and
		/// PasswordErrorProvider entries above.
		/// </summary>
		public static string FENVAVELUserNameErrorProvider()
		{
			return StringResources.GetString("FENVAVELUserNameErrorProvider");
		}

		public static string FENVAVELPasswordErrorProvider()
		{
			return StringResources.GetString("FENVAVELPasswordErrorProvider");
		}

		public static string FENVAVELBlankPasswordErrorProvider()
		{
			return StringResources.GetString("FENVAVELBlankPasswordErrorProvider");
		}

		public static string FENVAVELAddSensorLoginError(object arg0)
		{
			return StringResources.GetString("FENVAVELAddSensorLoginError", new object[] { arg0 });
		}

		public static string ProgramExit()
		{
			return StringResources.GetString("ProgramExit");
		}

		/// <summary>
		/// ClassicUserMode and FenvavelClassicUserMode further down are separate entries.
		/// </summary>
		public static string ClassicUserMode()
		{
			return StringResources.GetString("ClassicUserMode");
		}

		public static string FenvavelErrorSwitchToClassicMode()
		{
			return StringResources.GetString("FenvavelErrorSwitchToClassicMode");
		}

		public static string FenvavelNotAuthorizedToAdd()
		{
			return StringResources.GetString("FenvavelNotAuthorizedToAdd");
		}

		public static string FenvavelNotLicensed()
		{
			return StringResources.GetString("FenvavelNotLicensed");
		}

		public static string FenvavelSensorChangeSuccessful()
		{
			return StringResources.GetString("FenvavelSensorChangeSuccessful");
		}

		public static string FenvavelSwitchToClassic()
		{
			return StringResources.GetString("FenvavelSwitchToClassic");
		}

		public static string FenvavelSwitchToClassicManualRestartRequired()
		{
			return StringResources.GetString("FenvavelSwitchToClassicManualRestartRequired");
		}

		/// <summary>
		/// Column headers run from BackupDateColumn to TypeColumn, with StatusColumn and
		/// HostNameColumn further down. IPAddressColumn and IPColumn, and MACAddressColumn and
		/// MACColumn, are separate pairs.
		/// </summary>
		public static string BackupDateColumn()
		{
			return StringResources.GetString("BackupDateColumn");
		}

		public static string FirmwareVersionColumn()
		{
			return StringResources.GetString("FirmwareVersionColumn");
		}

		public static string IPAddressColumn()
		{
			return StringResources.GetString("IPAddressColumn");
		}

		public static string IPColumn()
		{
			return StringResources.GetString("IPColumn");
		}

		public static string MACAddressColumn()
		{
			return StringResources.GetString("MACAddressColumn");
		}

		public static string MACColumn()
		{
			return StringResources.GetString("MACColumn");
		}

		public static string NameColumn()
		{
			return StringResources.GetString("NameColumn");
		}

		public static string SerialNumberColumn()
		{
			return StringResources.GetString("SerialNumberColumn");
		}

		public static string TypeColumn()
		{
			return StringResources.GetString("TypeColumn");
		}

		/// <summary>
		/// Language names from Chinese to Spanish, plus SystemDefault, each a separate entry. Each
		/// returns display text only, and nothing here ties an entry to a culture.
		/// </summary>
		public static string Chinese()
		{
			return StringResources.GetString("Chinese");
		}

		public static string English()
		{
			return StringResources.GetString("English");
		}

		public static string French()
		{
			return StringResources.GetString("French");
		}

		public static string German()
		{
			return StringResources.GetString("German");
		}

		public static string Japanese()
		{
			return StringResources.GetString("Japanese");
		}

		public static string Korean()
		{
			return StringResources.GetString("Korean");
		}

		public static string Spanish()
		{
			return StringResources.GetString("Spanish");
		}

		public static string SystemDefault()
		{
			return StringResources.GetString("SystemDefault");
		}

		/// <summary>
		/// Black, Blue, LightBlue and Silver are colour names stored as entries. They return text,
		/// not colour values.
		/// </summary>
		public static string Black()
		{
			return StringResources.GetString("Black");
		}

		public static string Blue()
		{
			return StringResources.GetString("Blue");
		}

		public static string LightBlue()
		{
			return StringResources.GetString("LightBlue");
		}

		public static string Silver()
		{
			return StringResources.GetString("Silver");
		}

		public static string FenvavelErrorSwitchToFenvavelMode()
		{
			return StringResources.GetString("FenvavelErrorSwitchToFenvavelMode");
		}

		/// <summary>
		/// Takes one argument, while the neighbouring mode switch messages take none.
		/// </summary>
		public static string FenvavelNoEmergencyUsersDefined(object arg0)
		{
			return StringResources.GetString("FenvavelNoEmergencyUsersDefined", new object[] { arg0 });
		}

		public static string FenvavelSwitchToFenvavelSuccessButRestartRequired()
		{
			return StringResources.GetString("FenvavelSwitchToFenvavelSuccessButRestartRequired");
		}

		public static string FenvavelSwitchToClassicSuccessButRestartRequired()
		{
			return StringResources.GetString("FenvavelSwitchToClassicSuccessButRestartRequired");
		}

		public static string FenvavelSwitchToClassicSuccessful()
		{
			return StringResources.GetString("FenvavelSwitchToClassicSuccessful");
		}

		public static string FenvavelMismatchError()
		{
			return StringResources.GetString("FenvavelMismatchError");
		}

		public static string OptionsAccessManagementChangedToClassic()
		{
			return StringResources.GetString("OptionsAccessManagementChangedToClassic");
		}

		/// <summary>
		/// NoExitPermissionMessage, NoPermissionToExit and NoPermissionToExit_Title read three
		/// separate entries.
		/// </summary>
		public static string NoExitPermissionMessage()
		{
			return StringResources.GetString("NoExitPermissionMessage");
		}

		public static string NoPermissionToExit()
		{
			return StringResources.GetString("NoPermissionToExit");
		}

		public static string NoPermissionToExit_Title()
		{
			return StringResources.GetString("NoPermissionToExit_Title");
		}

		/// <summary>
		/// The three view and switch messages starting here each take one argument.
		/// </summary>
		public static string TheViewMustCloseBecauseNoFenvavelSupport(object arg0)
		{
			return StringResources.GetString("TheViewMustCloseBecauseNoFenvavelSupport", new object[] { arg0 });
		}

		public static string TheSwitchToClassicBecauseNoFenvavelSupport(object arg0)
		{
			return StringResources.GetString("TheSwitchToClassicBecauseNoFenvavelSupport", new object[] { arg0 });
		}

		public static string TheViewMustCloseBecauseNotConfiguredForFenvavel(object arg0)
		{
			return StringResources.GetString("TheViewMustCloseBecauseNotConfiguredForFenvavel", new object[] { arg0 });
		}

		public static string UnlicensedFenvavelTitle()
		{
			return StringResources.GetString("UnlicensedFenvavelTitle");
		}

		public static string FENVAVELServerStatusUnavailable()
		{
			return StringResources.GetString("FENVAVELServerStatusUnavailable");
		}

		/// <summary>
		/// Update, AddOrUpdate and Add each have a Question entry and a plain entry; the plain
		/// entry for Add is FenvavelRestoreOrCloneAdd.
		/// </summary>
		public static string FenvavelRestoreUpdateQuestion()
		{
			return StringResources.GetString("FenvavelRestoreUpdateQuestion");
		}

		public static string FenvavelRestoreAddOrUpdateQuestion()
		{
			return StringResources.GetString("FenvavelRestoreAddOrUpdateQuestion");
		}

		public static string FenvavelRestoreAddQuestion()
		{
			return StringResources.GetString("FenvavelRestoreAddQuestion");
		}

		public static string FenvavelSwitchToClassicTitleQuestion()
		{
			return StringResources.GetString("FenvavelSwitchToClassicTitleQuestion");
		}

		public static string FenvavelRestoreUpdate()
		{
			return StringResources.GetString("FenvavelRestoreUpdate");
		}

		public static string FenvavelRestoreAddOrUpdate()
		{
			return StringResources.GetString("FenvavelRestoreAddOrUpdate");
		}

		public static string FenvavelRestoreOrCloneAdd()
		{
			return StringResources.GetString("FenvavelRestoreOrCloneAdd");
		}

		public static string FenvavelNotAuthorized()
		{
			return StringResources.GetString("FenvavelNotAuthorized");
		}

		/// <summary>
		/// The FenvavelRestore error entries cover a generic error, a missing server, a server
		/// mismatch, an unlicensed server, an unsupported sensor and a backup error. None of them
		/// takes an argument.
		/// </summary>
		public static string FenvavelRestoreError()
		{
			return StringResources.GetString("FenvavelRestoreError");
		}

		public static string FenvavelRestoreServerMissing()
		{
			return StringResources.GetString("FenvavelRestoreServerMissing");
		}

		public static string FenvavelRestoreServerMismatch()
		{
			return StringResources.GetString("FenvavelRestoreServerMismatch");
		}

		public static string FenvavelRestoreServerNotLicensed()
		{
			return StringResources.GetString("FenvavelRestoreServerNotLicensed");
		}

		public static string FenvavelRestoreSensorNotSupport()
		{
			return StringResources.GetString("FenvavelRestoreSensorNotSupport");
		}

		public static string FenvavelRestoreBackupError()
		{
			return StringResources.GetString("FenvavelRestoreBackupError");
		}

		/// <summary>
		/// The four clone and authorisation messages starting here each take one argument.
		/// </summary>
		public static string FenvavelCloneTo(object arg0)
		{
			return StringResources.GetString("FenvavelCloneTo", new object[] { arg0 });
		}

		public static string FenvavelCloneFail(object arg0)
		{
			return StringResources.GetString("FenvavelCloneFail", new object[] { arg0 });
		}

		public static string FenvavelCloneNotSupported(object arg0)
		{
			return StringResources.GetString("FenvavelCloneNotSupported", new object[] { arg0 });
		}

		public static string FenvavelUserNotAuthorizedToConfigure(object arg0)
		{
			return StringResources.GetString("FenvavelUserNotAuthorizedToConfigure", new object[] { arg0 });
		}

		/// <summary>
		/// ResetLayoutCaption and ResetLayoutMessage are a caption and message pair of separate
		/// entries.
		/// </summary>
		public static string ResetLayoutCaption()
		{
			return StringResources.GetString("ResetLayoutCaption");
		}

		public static string ResetLayoutMessage()
		{
			return StringResources.GetString("ResetLayoutMessage");
		}

		/// <summary>
		/// The three FenvavelRestoreFrom entries take no argument, unlike the clone messages above.
		/// </summary>
		public static string FenvavelRestoreFromDifferentBackup()
		{
			return StringResources.GetString("FenvavelRestoreFromDifferentBackup");
		}

		public static string FenvavelRestoreFromDestinationServerNotLicensed()
		{
			return StringResources.GetString("FenvavelRestoreFromDestinationServerNotLicensed");
		}

		public static string FenvavelRestoreFromTargetSensorDoesntSupportFENVAVEL()
		{
			return StringResources.GetString("FenvavelRestoreFromTargetSensorDoesntSupportFENVAVEL");
		}

		public static string FenvavelPasswordSetFailure()
		{
			return StringResources.GetString("FenvavelPasswordSetFailure");
		}

		public static string FenvavelNotFound()
		{
			return StringResources.GetString("FenvavelNotFound");
		}

		public static string FenvavelNotResponding()
		{
			return StringResources.GetString("FenvavelNotResponding");
		}

		/// <summary>
		/// The four short names from here to Palette are plain entries.
		/// </summary>
		public static string ApplicationSteps()
		{
			return StringResources.GetString("ApplicationSteps");
		}

		public static string InSightFiles()
		{
			return StringResources.GetString("InSightFiles");
		}

		public static string InSightNetwork()
		{
			return StringResources.GetString("InSightNetwork");
		}

		public static string Palette()
		{
			return StringResources.GetString("Palette");
		}

		/// <summary>
		/// The two protection level names read separate entries.
		/// </summary>
		public static string FENVAVELDeviceProtection()
		{
			return StringResources.GetString("FENVAVELDeviceProtection");
		}

		public static string FENVAVELFullProtection()
		{
			return StringResources.GetString("FENVAVELFullProtection");
		}

		public static string ExplorerFormSplashLoadingTheme()
		{
			return StringResources.GetString("ExplorerFormSplashLoadingTheme");
		}

		/// <summary>
		/// Copy, Cut, Paste, Delete and SelectAll each read their own bare key.
		/// </summary>
		public static string Copy()
		{
			return StringResources.GetString("Copy");
		}

		public static string Cut()
		{
			return StringResources.GetString("Cut");
		}

		public static string Paste()
		{
			return StringResources.GetString("Paste");
		}

		public static string Delete()
		{
			return StringResources.GetString("Delete");
		}

		public static string SelectAll()
		{
			return StringResources.GetString("SelectAll");
		}

		/// <summary>
		/// Takes one argument, the only formatted accessor among its neighbours.
		/// </summary>
		public static string NotEnoughMemoryForView(object arg0)
		{
			return StringResources.GetString("NotEnoughMemoryForView", new object[] { arg0 });
		}

		public static string FenvavelDNSWarning()
		{
			return StringResources.GetString("FenvavelDNSWarning");
		}

		public static string StatusColumn()
		{
			return StringResources.GetString("StatusColumn");
		}

		/// <summary>
		/// The key spells "HasNotYetBe" without "en". The Fenvavel-prefixed twin uses the same spelling
		/// and is a separate key.
		/// </summary>
		public static string TheServerStatusHasNotYetBeEvaluated()
		{
			return StringResources.GetString("TheServerStatusHasNotYetBeEvaluated");
		}

		public static string FENVAVELErrorOccurredRemovingTheInsightFromTheCognexDirectoryServer()
		{
			return StringResources.GetString("FENVAVELErrorOccurredRemovingTheInsightFromTheCognexDirectoryServer");
		}

		public static string FenvavelNotAuthorizedToChangeTheCognexDirectoryServer()
		{
			return StringResources.GetString("FenvavelNotAuthorizedToChangeTheCognexDirectoryServer");
		}

		/// <summary>
		/// FenvavelFailedToRemove and FenvavelAttachedToServer each take one argument.
		/// </summary>
		public static string FenvavelFailedToRemove(object arg0)
		{
			return StringResources.GetString("FenvavelFailedToRemove", new object[] { arg0 });
		}

		public static string FenvavelAttachedToServer(object arg0)
		{
			return StringResources.GetString("FenvavelAttachedToServer", new object[] { arg0 });
		}

		/// <summary>
		/// The server status and progress texts from here to
		/// FenvavelFailedToAddTheEmulatorToTheServer take no argument.
		/// </summary>
		public static string FenvavelFailedToConnectToTheServer()
		{
			return StringResources.GetString("FenvavelFailedToConnectToTheServer");
		}

		public static string FenvavelUpdatingTheDeviceInformationToTheServer()
		{
			return StringResources.GetString("FenvavelUpdatingTheDeviceInformationToTheServer");
		}

		public static string FenvavelAddingTheDeviceInformationToTheServer()
		{
			return StringResources.GetString("FenvavelAddingTheDeviceInformationToTheServer");
		}

		public static string FenvavelErrorAddingTheDeviceToCognexDirectoryServer()
		{
			return StringResources.GetString("FenvavelErrorAddingTheDeviceToCognexDirectoryServer");
		}

		public static string FenvavelAddingTheEmulatorInformationToTheServer()
		{
			return StringResources.GetString("FenvavelAddingTheEmulatorInformationToTheServer");
		}

		public static string FenvavelFailedToAddTheEmulatorToTheServer()
		{
			return StringResources.GetString("FenvavelFailedToAddTheEmulatorToTheServer");
		}

		/// <summary>
		/// The argument fills {0}. The Fenvavel mode-switch success message below follows the same rule.
		/// </summary>
		public static string FenvavelSuccessfullySwitchedToClassicModeAt(object arg0)
		{
			return StringResources.GetString("FenvavelSuccessfullySwitchedToClassicModeAt", new object[] { arg0 });
		}

		public static string FenvavelSuccessfullySwitchedToCognexDirectoryServerModeAt(object arg0)
		{
			return StringResources.GetString("FenvavelSuccessfullySwitchedToCognexDirectoryServerModeAt", new object[] { arg0 });
		}

		public static string FenvavelTheProductInformationOnTheServerMustBeUpdated()
		{
			return StringResources.GetString("FenvavelTheProductInformationOnTheServerMustBeUpdated");
		}

		public static string FenvavelUpdateRequired()
		{
			return StringResources.GetString("FenvavelUpdateRequired");
		}

		/// <summary>
		/// The local emulator texts come in pairs for the two modes, and each is its own entry.
		/// </summary>
		public static string FenvavelLocalEmulatorIsAlreadyInCognexDirectoryMode()
		{
			return StringResources.GetString("FenvavelLocalEmulatorIsAlreadyInCognexDirectoryMode");
		}

		public static string FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode()
		{
			return StringResources.GetString("FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode");
		}

		public static string FenvavelSwitchTheLocalEmulatorToThisCognexDirectoryServer()
		{
			return StringResources.GetString("FenvavelSwitchTheLocalEmulatorToThisCognexDirectoryServer");
		}

		public static string FenvavelAddTheLocalEmulatorToCognexDirectoryServerAndSwitchModes()
		{
			return StringResources.GetString("FenvavelAddTheLocalEmulatorToCognexDirectoryServerAndSwitchModes");
		}

		public static string FenvavelSwitchTheLocalEmulatorToClassicMode()
		{
			return StringResources.GetString("FenvavelSwitchTheLocalEmulatorToClassicMode");
		}

		public static string FenvavelLocalEmulatorIsAlreadyInClassicMode()
		{
			return StringResources.GetString("FenvavelLocalEmulatorIsAlreadyInClassicMode");
		}

		public static string FenvavelTheServerStatusHasNotYetBeEvaluated()
		{
			return StringResources.GetString("FenvavelTheServerStatusHasNotYetBeEvaluated");
		}

		public static string FenvavelFailedToUpdateTheProductInformation()
		{
			return StringResources.GetString("FenvavelFailedToUpdateTheProductInformation");
		}

		public static string FenvavelEvaluating()
		{
			return StringResources.GetString("FenvavelEvaluating");
		}

		/// <summary>
		/// Some keys here are whole sentences written as identifiers. The method names repeat them
		/// in full, but lookup uses only the literal.
		/// </summary>
		public static string FenvavelInsightVisionSystemsCannotBeAddedToTheCognexDirectoryServerBecauseTheProductInformationIsNotLoadedOrUpToDate()
		{
			return StringResources.GetString("FenvavelInsightVisionSystemsCannotBeAddedToTheCognexDirectoryServerBecauseTheProductInformationIsNotLoadedOrUpToDate");
		}

		public static string FenvavelTheUserDoesNotHavePermissionToUpdateTheDirectoryPleaseLogOnAsAUserWithFullPermissionToModifyTheServer()
		{
			return StringResources.GetString("FenvavelTheUserDoesNotHavePermissionToUpdateTheDirectoryPleaseLogOnAsAUserWithFullPermissionToModifyTheServer");
		}

		public static string FenvavelTheUserCredentialsForTheServerAreInvalid()
		{
			return StringResources.GetString("FenvavelTheUserCredentialsForTheServerAreInvalid");
		}

		public static string FenvavelCautionInsightMayNotBeAbleToResolveTheHostnameOfTheServerCheckTheDnsServerOnTheInsight()
		{
			return StringResources.GetString("FenvavelCautionInsightMayNotBeAbleToResolveTheHostnameOfTheServerCheckTheDnsServerOnTheInsight");
		}

		public static string FenvavelReadyToAddInsightVisionSystems()
		{
			return StringResources.GetString("FenvavelReadyToAddInsightVisionSystems");
		}

		public static string FenvavelInCognexDirectoryServerModeServerUnknown()
		{
			return StringResources.GetString("FenvavelInCognexDirectoryServerModeServerUnknown");
		}

		public static string FenvavelClassicUserMode()
		{
			return StringResources.GetString("FenvavelClassicUserMode");
		}

		/// <summary>
		/// The two Alert entries differ only at the end of the key, and neither takes an argument.
		/// </summary>
		public static string FenvavelAlertThisInsightVisionSystemCannotReachTheServerCheckTheDnsServerAndGateway()
		{
			return StringResources.GetString("FenvavelAlertThisInsightVisionSystemCannotReachTheServerCheckTheDnsServerAndGateway");
		}

		public static string FenvavelAlertThisInsightVisionSystemCannotReachTheServerCheckTheGateway()
		{
			return StringResources.GetString("FenvavelAlertThisInsightVisionSystemCannotReachTheServerCheckTheGateway");
		}

		public static string FenvavelThisInsightVisionSystemAndTheServerArentOnTheSameSubnetEnsureThatTheRoutingBetweenTheSubnetsIsCorrect()
		{
			return StringResources.GetString("FenvavelThisInsightVisionSystemAndTheServerArentOnTheSameSubnetEnsureThatTheRoutingBetweenTheSubnetsIsCorrect");
		}

		public static string FenvavelUnableToCheckForPotentialNetworkProblems()
		{
			return StringResources.GetString("FenvavelUnableToCheckForPotentialNetworkProblems");
		}

		public static string FenvavelEnterServerInformation()
		{
			return StringResources.GetString("FenvavelEnterServerInformation");
		}

		public static string FenvavelInCognexDirectoryServerModeCannotBeRemovedFromTheServer()
		{
			return StringResources.GetString("FenvavelInCognexDirectoryServerModeCannotBeRemovedFromTheServer");
		}

		public static string FenvavelInCognexDirectoryServerModeButNotAttachedToThisServer()
		{
			return StringResources.GetString("FenvavelInCognexDirectoryServerModeButNotAttachedToThisServer");
		}

		public static string FenvavelMayBeSafelyRemovedFromTheServer()
		{
			return StringResources.GetString("FenvavelMayBeSafelyRemovedFromTheServer");
		}

		public static string FenvavelServerNotFound()
		{
			return StringResources.GetString("FenvavelServerNotFound");
		}

		public static string FenvavelServerNotLicensed()
		{
			return StringResources.GetString("FenvavelServerNotLicensed");
		}

		public static string FenvavelSelectionNeeded()
		{
			return StringResources.GetString("FenvavelSelectionNeeded");
		}

		public static string FenvavelTheLocalEmulatorNorAnySystemsAreSelected()
		{
			return StringResources.GetString("FenvavelTheLocalEmulatorNorAnySystemsAreSelected");
		}

		public static string FenvavelTheServerInformationHasntBeenVerifiedYet()
		{
			return StringResources.GetString("FenvavelTheServerInformationHasntBeenVerifiedYet");
		}

		public static string FenvavelCleanupServer()
		{
			return StringResources.GetString("FenvavelCleanupServer");
		}

		/// <summary>
		/// A long key in sentence style. Nothing here shortens or splits it.
		/// </summary>
		public static string FenvavelAreYouSureYouWantToRemoveTheseInsightsFromTheServerIfTheInsightIsStillAttachedToThisServerRemovingItWillPreventAnyoneFromLoggingIn()
		{
			return StringResources.GetString("FenvavelAreYouSureYouWantToRemoveTheseInsightsFromTheServerIfTheInsightIsStillAttachedToThisServerRemovingItWillPreventAnyoneFromLoggingIn");
		}

		public static string FenvavelThereAreInsightsSelectedWhichAreAttachedToThisServerTheseWillNotBeRemoved()
		{
			return StringResources.GetString("FenvavelThereAreInsightsSelectedWhichAreAttachedToThisServerTheseWillNotBeRemoved");
		}

		public static string FenvavelStartingModeSwitch()
		{
			return StringResources.GetString("FenvavelStartingModeSwitch");
		}

		public static string FenvavelServerMissingUseEmergencyCredentials()
		{
			return StringResources.GetString("FenvavelServerMissingUseEmergencyCredentials");
		}

		public static string FENVAVELLocalEmulatorSwitchSuccessfulRestarting()
		{
			return StringResources.GetString("FENVAVELLocalEmulatorSwitchSuccessfulRestarting");
		}

		/// <summary>
		/// The DemoConfig_ entries put an underscore after the prefix. Only InvalidVersion and
		/// VersionMismatch further down take an argument.
		/// </summary>
		public static string DemoConfig_ImageFileDoesNotExist()
		{
			return StringResources.GetString("DemoConfig_ImageFileDoesNotExist");
		}

		public static string DemoConfig_InvalidEmulator()
		{
			return StringResources.GetString("DemoConfig_InvalidEmulator");
		}

		public static string DemoConfig_InvalidFile()
		{
			return StringResources.GetString("DemoConfig_InvalidFile");
		}

		public static string DemoConfig_InvalidView()
		{
			return StringResources.GetString("DemoConfig_InvalidView");
		}

		public static string DemoConfig_JobDoesNotExist()
		{
			return StringResources.GetString("DemoConfig_JobDoesNotExist");
		}

		public static string DemoConfig_NoPermission()
		{
			return StringResources.GetString("DemoConfig_NoPermission");
		}

		/// <summary>
		/// EmulatorNotFound and EmulatorNotFoundForLoadingConfiguration are separate entries.
		/// </summary>
		public static string EmulatorNotFound()
		{
			return StringResources.GetString("EmulatorNotFound");
		}

		public static string EmulatorNotFoundForLoadingConfiguration()
		{
			return StringResources.GetString("EmulatorNotFoundForLoadingConfiguration");
		}

		public static string ErrorsLoadingDemoConfiguration()
		{
			return StringResources.GetString("ErrorsLoadingDemoConfiguration");
		}

		public static string ViewCouldNotBeLoaded()
		{
			return StringResources.GetString("ViewCouldNotBeLoaded");
		}

		public static string UnableToCompleteAction()
		{
			return StringResources.GetString("UnableToCompleteAction");
		}

		/// <summary>
		/// All reads a generic one-word entry, and AllNodeText further down is another.
		/// </summary>
		public static string All()
		{
			return StringResources.GetString("All");
		}

		public static string DemoConfig_InvalidVersion(object arg0)
		{
			return StringResources.GetString("DemoConfig_InvalidVersion", new object[] { arg0 });
		}

		public static string DemoConfig_VersionMismatch(object arg0)
		{
			return StringResources.GetString("DemoConfig_VersionMismatch", new object[] { arg0 });
		}

		/// <summary>
		/// The FirmwareUpdateController_ keys join a prefix, a method-like part and the text with
		/// underscores. Several end in an underscore with nothing after it and still read their own
		/// distinct entries.
		/// </summary>
		public static string FirmwareUpdateController_FindAvialableFirmware_Searching_for_valid_firmware__this_may_take_some_time_to_determine_for_older_sensors()
		{
			return StringResources.GetString("FirmwareUpdateController_FindAvialableFirmware_Searching_for_valid_firmware__this_may_take_some_time_to_determine_for_older_sensors");
		}

		public static string FirmwareUpdateController_FindAvialableFirmware_Update()
		{
			return StringResources.GetString("FirmwareUpdateController_FindAvialableFirmware_Update");
		}

		public static string FirmwareUpdateController_FindAvialableFirmware_Cancel()
		{
			return StringResources.GetString("FirmwareUpdateController_FindAvialableFirmware_Cancel");
		}

		/// <summary>
		/// Ends in an underscore with no text after it, yet it is a different key from the others
		/// that start the same way.
		/// </summary>
		public static string FirmwareUpdateController_FindAvialableFirmware_()
		{
			return StringResources.GetString("FirmwareUpdateController_FindAvialableFirmware_");
		}

		public static string FirmwareUpdateController_Firmware_Update_Caption()
		{
			return StringResources.GetString("FirmwareUpdateController_Firmware_Update_Caption");
		}

		public static string FirmwareUpdateController_FindAvialableFirmware_Close()
		{
			return StringResources.GetString("FirmwareUpdateController_FindAvialableFirmware_Close");
		}

		public static string FirmwareUpdateController_OnCancelPress_Are_you_sure_you_want_to_cancel_()
		{
			return StringResources.GetString("FirmwareUpdateController_OnCancelPress_Are_you_sure_you_want_to_cancel_");
		}

		public static string FirmwareUpdateController_OnUpdatePress_There_are_no_sensors_selected_()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_There_are_no_sensors_selected_");
		}

		public static string FirmwareUpdateController_OnUpdatePress_Confirm_the_sensors_to_update_()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_Confirm_the_sensors_to_update_");
		}

		/// <summary>
		/// Another key ending in an underscore, different from every other OnUpdatePress key.
		/// </summary>
		public static string FirmwareUpdateController_OnUpdatePress_()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_");
		}

		public static string FirmwareUpdateController_OnUpdatePress_Firmware_update_complete__select_additional_sensors_or_close_()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_Firmware_update_complete__select_additional_sensors_or_close_");
		}

		public static string FirmwareUpdateController_OnUpdatePress_Go_Back()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_Go_Back");
		}

		public static string FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_()
		{
			return StringResources.GetString("FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_");
		}

		/// <summary>
		/// The FirmwareUpdateWorkingSensorModel_NewVersion_ entries take no argument. Only the
		/// ModelType_Faulted entry further down takes one.
		/// </summary>
		public static string FirmwareUpdateWorkingSensorModel_NewVersion_No_licensed_firmware()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_No_licensed_firmware");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_NA__invalid_login()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_NA__invalid_login");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_No_firmware_available()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_No_firmware_available");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_NA__Type_not_determined()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_NA__Type_not_determined");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_Not_Supported()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Not_Supported");
		}

		public static string ExplorerForm_DoUpdateFirmware_Firmware_Update()
		{
			return StringResources.GetString("ExplorerForm_DoUpdateFirmware_Firmware_Update");
		}

		public static string ExplorerForm_DoUpdateFirmware_Unexpected_error()
		{
			return StringResources.GetString("ExplorerForm_DoUpdateFirmware_Unexpected_error");
		}

		/// <summary>
		/// Five column header entries, separate from the NetworkGridColumn keys and the plain
		/// Column keys.
		/// </summary>
		public static string FirmwareUpdateSdkDialog_CreateColumns_Name()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_CreateColumns_Name");
		}

		public static string FirmwareUpdateSdkDialog_CreateColumns_Version()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_CreateColumns_Version");
		}

		public static string FirmwareUpdateSdkDialog_CreateColumns_New_Version()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_CreateColumns_New_Version");
		}

		public static string FirmwareUpdateSdkDialog_CreateColumns_Status()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_CreateColumns_Status");
		}

		public static string FirmwareUpdateSdkDialog_CreateColumns_Model()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_CreateColumns_Model");
		}

		public static string FirmwareUpdateController_OnUpdatePress_Confirm_Update()
		{
			return StringResources.GetString("FirmwareUpdateController_OnUpdatePress_Confirm_Update");
		}

		public static string FirmwareUpdateSdkDialog_OnFormClosing_Unable_to_close_until_the_current_operation_completes()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_OnFormClosing_Unable_to_close_until_the_current_operation_completes");
		}

		public static string FirmwareUpdateController_ConfirmationToUpdateComplete_Updating_sensors__press_cancel_to_abort_at_the_next_safe_opportunity()
		{
			return StringResources.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Updating_sensors__press_cancel_to_abort_at_the_next_safe_opportunity");
		}

		public static string FirmwareUpdateController_ConfirmationToUpdateComplete_Updating___()
		{
			return StringResources.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Updating___");
		}

		public static string FirmwareUpdateSdkDialog_OnLoad_()
		{
			return StringResources.GetString("FirmwareUpdateSdkDialog_OnLoad_");
		}

		public static string FirmwareUpdateController_SelectToConfirmation_Update_Vision_System_Firmware()
		{
			return StringResources.GetString("FirmwareUpdateController_SelectToConfirmation_Update_Vision_System_Firmware");
		}

		public static string FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update()
		{
			return StringResources.GetString("FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update");
		}

		/// <summary>
		/// The key ends in __0_ and the method takes one argument, which goes into the single array
		/// slot.
		/// </summary>
		public static string FirmwareUpdateWorkingSensorModel_ModelType_Faulted__0_(object arg0)
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_ModelType_Faulted__0_", new object[] { arg0 });
		}

		public static string FirmwareUpdateController_ConfirmationToUpdateComplete_Firmware_Update_Complete()
		{
			return StringResources.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Firmware_Update_Complete");
		}

		public static string FirmwareUpdateController_UpdateFirmware_The_firmware_update_of_one_or_more_vision_systems_has_failed()
		{
			return StringResources.GetString("FirmwareUpdateController_UpdateFirmware_The_firmware_update_of_one_or_more_vision_systems_has_failed");
		}

		/// <summary>
		/// Ends in an underscore like the other keys that do, and takes no argument.
		/// </summary>
		public static string FirmwareUpdateController_UpdateFirmware_()
		{
			return StringResources.GetString("FirmwareUpdateController_UpdateFirmware_");
		}

		public static string FirmwareUpdateWorkingSensorModel_NewVersion_Cancelled()
		{
			return StringResources.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Cancelled");
		}

		public static string FirmwareUpdateSdk_InitializeFailureMessage()
		{
			return StringResources.GetString("FirmwareUpdateSdk_InitializeFailureMessage");
		}

		/// <summary>
		/// CommunicationError and AnUnexpectedError are generic entries without arguments.
		/// </summary>
		public static string CommunicationError()
		{
			return StringResources.GetString("CommunicationError");
		}

		public static string AnUnexpectedError()
		{
			return StringResources.GetString("AnUnexpectedError");
		}

		public static string UseSDCard()
		{
			return StringResources.GetString("UseSDCard");
		}

		public static string HostNameColumn()
		{
			return StringResources.GetString("HostNameColumn");
		}

		public static string ColumnChooserHeaderText()
		{
			return StringResources.GetString("ColumnChooserHeaderText");
		}

		/// <summary>
		/// The NetworkGridColumn entries are separate from the plain column headers earlier, even
		/// where the names overlap, as with NameColumn and NetworkGridColumnName.
		/// </summary>
		public static string NetworkGridColumnName()
		{
			return StringResources.GetString("NetworkGridColumnName");
		}

		public static string NetworkGridColumnModel()
		{
			return StringResources.GetString("NetworkGridColumnModel");
		}

		public static string NetworkGridColumnIP()
		{
			return StringResources.GetString("NetworkGridColumnIP");
		}

		public static string NetworkGridColumnMAC()
		{
			return StringResources.GetString("NetworkGridColumnMAC");
		}

		public static string NetworkGridColumnVersion()
		{
			return StringResources.GetString("NetworkGridColumnVersion");
		}

		public static string NewGroupDefaultName()
		{
			return StringResources.GetString("NewGroupDefaultName");
		}

		/// <summary>
		/// The grid operation texts Group, UnGroup and MoveTo, and NetworkGridRenameGroup further
		/// down, are plain lookups.
		/// </summary>
		public static string NetworkGridOperationGroup()
		{
			return StringResources.GetString("NetworkGridOperationGroup");
		}

		public static string NetworkGridOperationUnGroup()
		{
			return StringResources.GetString("NetworkGridOperationUnGroup");
		}

		public static string NetworkGridOperationMoveTo()
		{
			return StringResources.GetString("NetworkGridOperationMoveTo");
		}

		public static string AllNodeText()
		{
			return StringResources.GetString("AllNodeText");
		}

		public static string ClearFilterMenuText()
		{
			return StringResources.GetString("ClearFilterMenuText");
		}

		/// <summary>
		/// OpenWebBrowserView and the HMI entries take no argument, while
		/// ShowWebBrowserViewGenericError below takes one.
		/// </summary>
		public static string OpenWebBrowserView()
		{
			return StringResources.GetString("OpenWebBrowserView");
		}

		public static string HMIServerNotEnabled()
		{
			return StringResources.GetString("HMIServerNotEnabled");
		}

		public static string ErrorRetrievingHMISettings()
		{
			return StringResources.GetString("ErrorRetrievingHMISettings");
		}

		/// <summary>
		/// Takes one argument, wrapped in a new array on each call.
		/// </summary>
		public static string ShowWebBrowserViewGenericError(object arg0)
		{
			return StringResources.GetString("ShowWebBrowserViewGenericError", new object[] { arg0 });
		}

		public static string HMILogOnError()
		{
			return StringResources.GetString("HMILogOnError");
		}

		public static string NetworkGridRenameGroup()
		{
			return StringResources.GetString("NetworkGridRenameGroup");
		}

		public static string NoNetworkGridDataAvailable()
		{
			return StringResources.GetString("NoNetworkGridDataAvailable");
		}

		/// <summary>
		/// The last accessor, a plain lookup like most top-level ones. New members can go anywhere,
		/// since declaration order never affects lookup.
		/// </summary>
		public static string Unavailable()
		{
			return StringResources.GetString("Unavailable");
		}
	}

	#pragma warning restore 1591
}
