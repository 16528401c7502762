/*
 * Holds one job validation plan and moves it to and from XML: variant names, the image,
 * setup-action, test-action and validation-action folder trees, FTP credentials, and the results
 * of the last run. AddVariant, MoveVariant, DeleteVariant and RenameVariant keep matching
 * per-variant folders in the setup, test and validation trees in step, finding them by browse
 * names that the folder classes derive from the variant name. The Execute overloads clear old
 * results, write an in-progress code to an optional status tag, run a TelvarenValidationEngine
 * over a validation folder, then collect results and write a final code taken from OverallStatus.
 * Read deserializes through one shared, lazily built XmlSerializer with element-name overrides and
 * then calls CleanupAfterLoad to relink actions and refresh image variant status.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Net.Implementation.Security;
using Cognex.Telvaren.Services;



namespace Cognex.Telvaren.JobValidation
{
    /// <summary>
    /// Job Validation data class.
    /// </summary>
	public class TelvarenValidationInfo : ITelvarenUserCredentials
	{
        #region Const Members

        // ReSharper disable InconsistentNaming
		private const string ValidationKey = "VALD";
		/// <summary>
		/// Browse names of the fixed hardware and cleanup folders under the validation root.
		/// AddVariant, CreateHardwareFolder, CreateCleanupActions and the Get...Hardware/Cleanup
		/// lookups all match folders by these exact strings, so a folder only counts as the
		/// hardware or cleanup folder when it carries the same text.
		/// </summary>
		private const string ValidationHardwareBrowseName = "Hardware";
		private const string ValidationHardwareSetupBrowseName = "Hardware Setup";
		private const string ValidationHardwareTestsBrowseName = "Hardware Tests";
		private const string ValidationCleanupBrowseName = "Cleanup";
		/// <summary>
		/// Public because it names the acquire step that CreateHardwareFolder puts in the hardware
		/// folder, and FindAction builds a new AcquireImage when a referenced path equals this
		/// string exactly.
		/// </summary>
		public const string ValidationAcquireImageBrowseName = "AcquireImage";

        // ReSharper restore InconsistentNaming

        #endregion

        #region private Members

// ReSharper disable InconsistentNaming

		private ImageFolder _imageFolder;
		/// <summary>
		/// Root of the test-action tree; per-variant limit and defect test folders and the hardware
		/// test folder are children of it, found by browse name.
		/// </summary>
		private TestActionFolder _testActionFolder;
		/// <summary>
		/// Root of the setup-action tree; per-variant setup folders, the hardware setup folder and
		/// the cleanup setup folder hang under it.
		/// </summary>
		private SetupActionFolder _setupActionFolder;
		/// <summary>
		/// Root of the validation tree. The engine runs it, ClearResults and GetResults act on it,
		/// and every per-variant, hardware and cleanup validation folder is created beneath it.
		/// </summary>
		private TelvarenValidationActionFolder	_validationActionFolder;
		/// <summary>
		/// Engine of the latest Execute or ReplayUpTo call; each call replaces it, and Execute
		/// keeps it so its finally block can unhook the step handler from the same instance it
		/// hooked.
		/// </summary>
		private ITelvarenValidationEngine			_validationEngine;
        /// <summary>
        /// Format version written by default; each new instance copies it into _version, and
        /// VersionString overwrites that copy when XML is read.
        /// </summary>
        private static readonly Version __latestVersion = new Version(1, 0);
        /// <summary>
        /// Built on first use by the Serializer property, then shared by every instance, every
        /// ToString and every Read call.
        /// </summary>
        private static XmlSerializer __serializer = null;

		/// <summary>
		/// Index into VariantNames. It is not persisted and not range-checked here;
		/// CurrentVariantName returns null when it points outside the list.
		/// </summary>
		private int	_variantIndex;
		/// <summary>
		/// This holds the type of Unknown Image handling to use.
		/// </summary>
		public enum UnknownImageHandling
		{
            /// <summary>
		    /// The Ignore
		    /// </summary>
		    Ignore = 0, 
		    /// <summary>
		    /// The assume pass
		    /// </summary>
		    AssumePass = 1, 
		    /// <summary>
		    /// The assume fail
		    /// </summary>
		    AssumeFail = 2 
		};
		/// <summary>
		/// With the default Ignore, AddUnknownImageTests only removes earlier unknown-image entries
		/// and adds none.
		/// </summary>
		private UnknownImageHandling _unknownImageHandling = UnknownImageHandling.Ignore;

// ReSharper restore InconsistentNaming
		
		#endregion private Members
	
		#region Events

		/// <summary>
		/// VariantsChanged
		/// </summary>
		public event EventHandler VariantsChanged;

		/// <summary>
		/// VariantRenamed
		/// </summary>
		public event VariantRenamedHandler VariantRenamed;

		#endregion Events

		#region Public Members

		/// <summary>
		/// Ordered variant names. AddVariant never adds a name twice, and MoveVariant and
		/// RenameVariant keep each name at the position that its validation folder is meant to
		/// match.
		/// </summary>
		private List<string> _variantNames = new List<string>();

		/// <summary>
		/// Tag name for the run status; an empty name turns every UpdateValidationStatusTag call
		/// into a no-op.
		/// </summary>
		private string _validationStatusTag = string.Empty;
		/// <summary>
		/// Integer codes written to the status tag: -2 Unknown, -1 Fail, 0 Incomplete, 1 Pass, 2
		/// InProgress. Execute writes InProgress first and then one of the others, depending on
		/// OverallStatus.
		/// </summary>
		private enum ValidationStatusTagValue
		{
			Unknown = -2,
			Fail = -1,
			Incomplete = 0,
			Pass = 1,
			InProgress = 2,
		}

		/// <summary>
		/// Readonly and never replaced, so a caller holding the Results list sees ClearResults
		/// empty it and Execute refill it.
		/// </summary>
		private readonly List<TelvarenValidationResult> _results = new List<TelvarenValidationResult>();
		/// <summary>
		/// Built from the text of __latestVersion so each instance owns its own Version object; a
		/// file with no Version attribute keeps 1.0.
		/// </summary>
		private Version _version = new Version(__latestVersion.ToString());
		private string _UserName = string.Empty;
		/// <summary>
		/// Stays 21 unless the XML or a caller supplies another port.
		/// </summary>
		private int _FtpPortNumber = 21; // Default FTP port number

        /// <summary>
        /// Only the byte form is serialized, through Password. _password caches the plain text and
        /// is null until it is first read or set, and again whenever Password is assigned.
        /// </summary>
        private byte[] _encryptedPassword;
        private string _password;

		/// <summary>
		/// This holds the encrypted password used to transfer file(s) across
		/// FTP resource(s).
		/// </summary>
        public byte[] Password
		{
            get { return _encryptedPassword; }
            // Setting new bytes drops the cached text, so the next PasswordInternal read converts
            // the new bytes rather than returning the old password.
            set { _encryptedPassword = value; _password = null; }
		}

		/// <summary>
		/// This holds the password used to transfer file(s) across
		/// FTP resource(s).
		/// </summary>
		[XmlIgnore]
		public string PasswordInternal
		{
			get
			{
				// Lazy conversion: on the first read the bytes are passed through
				// Encrypt.av_decrypt and decoded as UTF-8, and the text is then reused until
				// Password or this setter changes it.
				if (_password == null)
				{
					byte[] decrypted = Encrypt.av_decrypt(_encryptedPassword);
					_password = Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
				}
				return _password;
			}
			set
			{
				// Assigning the same text again leaves the stored bytes untouched; any other value
				// is converted by Encrypt.av_encrypt and replaces the byte form.
				if (_password != value)
				{
					_password = value;
					_encryptedPassword = Encrypt.av_encrypt(_password);
				}
			}
		}

		private string _Domain;
		/// <summary>
		/// True by default; it is handed to the engine's ReplayUpTo on every replay.
		/// </summary>
		private bool _streamlinedReplay = true;

        // ReSharper disable ConvertToAutoProperty

		/// <summary>
		/// Gets the number of variants.
		/// </summary>
		[XmlIgnore]
		public int NumberOfVariants
		{
			get
			{
                return VariantNames.Count;
			}
		}

		/// <summary>
		/// Gets or sets the name of the current variant.
		/// </summary>
		[XmlIgnore]
		public string CurrentVariantName
		{
			get { 
				// Example: with names [A, B], index 1 returns B, and index 2 or -1 returns null
				// instead of throwing.
				int index = VariantIndex;
				if ((index >= 0) && (index < VariantNames.Count))
					return VariantNames[index];
				else
					return null;
			}
			set {
				// An unknown name leaves VariantIndex where it was rather than resetting it.
				int index = VariantNames.IndexOf(value);
				if (index >= 0)
					VariantIndex = index;
			}
		}

		/// <summary>
		/// Gets or sets the variant names.
		/// </summary>
		/// <value>The variant names.</value>
		public List<string> VariantNames
		{
			get
			{
				return _variantNames;
			}
			set
			{
				// Replaces the list reference itself; it raises no event and does not create or
				// remove any per-variant folders.
				_variantNames = value;
			}
		}

		/// <summary>
		/// Gets or sets the variant index.
		/// </summary>
		/// <value>The index of the variant.</value>
		[XmlIgnore]
        public int VariantIndex
		{
			get { return _variantIndex; }
			// No check against VariantNames.Count, so readers must test the range the way
			// CurrentVariantName does.
			set { _variantIndex = value; }
		}

		/// <summary>
		/// This holds the list of validation results for validation run.
		/// </summary>
		/// <value></value>
		[XmlIgnore]
		public List<TelvarenValidationResult> Results
		{
			get { return _results; }
		}

		/// <summary>
		/// This holds the overall status of validation run.
		/// </summary>
		/// <value></value>
		[XmlIgnore]
		public TelvarenValidationStatus OverallStatus
		{
			get
			{
				// Starts at Unknown and folds every result in with Downgrade, so the outcome
				// depends on how Downgrade ranks the statuses. An empty list leaves Unknown.
				TelvarenValidationStatus overallStatus = TelvarenValidationStatus.Unknown;

				if (_results != null)
				{
					foreach (TelvarenValidationResult resultsItem in _results)
					{
						overallStatus = TelvarenValidationStatusUtilities.Downgrade(overallStatus, resultsItem.Status);
					}

					// If the last result is still Unknown, the run is treated as unfinished and
					// CannotEvaluate is folded in as well.
					int count = _results.Count;
					if ((count > 0) && (_results[count - 1].Status == TelvarenValidationStatus.Unknown))
					{
						overallStatus = TelvarenValidationStatusUtilities.Downgrade(overallStatus, TelvarenValidationStatus.CannotEvaluate);
					}
				}

				return overallStatus;
			}
		}

		/// <summary>
		/// Tag name of the "Validation Status" tag
		/// </summary>
		/// <value></value>
		public string ValidationStatusTag
		{
			// Coalescing in both directions means readers never get null, even when null is
			// assigned.
			get { return _validationStatusTag ?? string.Empty; }
			set { _validationStatusTag = value ?? string.Empty; }
		}
        
		/// <summary>
		/// Gets or sets the handling of unknown images.
		/// </summary>
		/// <value>The unknown image handling.</value>
		public UnknownImageHandling UnknownImage
		{
			get { return _unknownImageHandling; }
			set { _unknownImageHandling = value; }
		}

		/// <summary>
		/// Gets or sets the file format version number.
		/// </summary>
		/// <value>The version.</value>
		[XmlAttribute("Version")]
		public string VersionString
		{
			set
			{
				try
				{
					_version = new Version(value);
				}
				catch
				{
					_version = new Version("0.0.0.0");
				}
			}
			get { return _version.ToString(); }
		}
		
		/// <summary>
		/// Sets or gets the username used to transfer files across
		/// FTP resource(s).
		/// </summary>
		/// <value>The user name.</value>
		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}

		/// <summary>
		/// Sets or gets the Domain name (ie: sub domain)used to transfer files to account(s)
		/// located on a seperate remote domain.
		/// </summary>
		/// <value>The Domain name.</value>
		public string Domain
		{
			get { return _Domain; }
			set { _Domain = value; }
		}

		/// <summary>
		/// Sets or gets the FTP port number used to transfer files across
		/// FTP resource(s).
		/// </summary>
		/// <value>The FTP port number.</value>
		public int FtpPortNumber
		{
			get { return _FtpPortNumber; }
			set { _FtpPortNumber = value; }
		}

		/// <summary>
		/// Gets or sets whether replays are streamlined.
		/// </summary>
		public bool StreamlinedReplay
		{
			get { return _streamlinedReplay; }
			set { _streamlinedReplay = value; }
		}
        
		#endregion Public Members

        // ReSharper restore ConvertToAutoProperty

        #region Constructor and Initial Values

        /// <summary>
		/// Initializes a new instance of the <see cref="TelvarenValidationInfo"/> class.
		/// </summary>
		public TelvarenValidationInfo()
		{
			// Creates the four empty roots named from resources. The methods below read these
			// roots without null checks, and deserialization can replace them through the property
			// setters.
			ImageFolder = new ImageFolder(Properties.String.ImageFolder);
			SetupActionFolder = new SetupActionFolder(Properties.String.SetupActionFolder);
			TestActionFolder = new TestActionFolder(Properties.String.TestActionFolder);
			ValidationFolder = new TelvarenValidationActionFolder(Properties.String.TestRunFolder);
		}

		#endregion Constructor and Initial Values

        #region VisualChecks Functions

		/// <summary>
		/// Gets the setup action folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public SetupActionFolder GetSetupActionFolder(string variantName)
		{
			// The variant name is turned into a browse name by SetupActionFolder and searched
			// under the setup root; the result is null until AddVariant or InitWizardFolders has
			// created that folder.
			string browseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);

			SetupActionFolder folder = SetupActionFolder.FindByBrowseName(browseName) as SetupActionFolder;
			
			return folder;
		}

		/// <summary>
		/// Gets the limit tests folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TestActionFolder GetLimitTestsFolder(string variantName)
		{
			// Limit and defect test folders of a variant live side by side under the test root and
			// differ only in the browse name that TestActionFolder derives from the variant.
			string browseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);

			TestActionFolder folder = TestActionFolder.FindByBrowseName(browseName) as TestActionFolder;

			return folder;
		}

		/// <summary>
		/// Gets the defect tests folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TestActionFolder GetDefectTestsFolder(string variantName)
		{
			// Used by the image-test build, which creates one validation step per action in this
			// folder for every image of the variant.
			string browseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);

			TestActionFolder folder = TestActionFolder.FindByBrowseName(browseName) as TestActionFolder;
			
			return folder;
		}

		/// <summary>
		/// Gets the hardware setup action folder.
		/// </summary>
		/// <returns></returns>
		public SetupActionFolder GetHardwareSetupActionFolder()
		{
			// The hardware setup folder has one fixed browse name, independent of any variant.
			string browseName = SetupActionFolder.GetHardwareSetupFolderBrowseName();

			SetupActionFolder folder = SetupActionFolder.FindByBrowseName(browseName) as SetupActionFolder;

			return folder;
		}

		/// <summary>
		/// Gets the hardware test action folder.
		/// </summary>
		/// <returns></returns>
		public TestActionFolder GetHardwareTestActionFolder()
		{
			// Its actions become the Tests part of the hardware validation folder in
			// CreateHardwareFolder.
			string browseName = TestActionFolder.GetHardwareTestFolderBrowseName();

			TestActionFolder folder = TestActionFolder.FindByBrowseName(browseName) as TestActionFolder;

			return folder;
		}
		
		/// <summary>
		/// Gets the cleanup setup action folder.
		/// </summary>
		/// <returns></returns>
		public SetupActionFolder GetCleanupSetupActionFolder()
		{
			// Its actions become the cleanup validation folder in CreateCleanupActions.
			string browseName = SetupActionFolder.GetCleanupSetupFolderBrowseName();

			SetupActionFolder folder = SetupActionFolder.FindByBrowseName(browseName) as SetupActionFolder;

			return folder;
		}

		/// <summary>
		/// Gets the validation folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationFolder(string variantName)
		{
			// Per-variant validation folders are direct children of the validation root; the three
			// lookups below search inside the folder found here.
			string browseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);

			TelvarenValidationActionFolder folder = ValidationFolder.FindByBrowseName(browseName) as TelvarenValidationActionFolder;
			
			return folder;
		}

		/// <summary>
		/// Gets the validation setup action folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationSetupActionFolder(string variantName)
		{
			TelvarenValidationActionFolder folder = null;

			// A missing variant folder returns null without searching the root again for the
			// child.
			TelvarenValidationActionFolder variantFolder = GetValidationFolder(variantName);
			
			if (variantFolder != null)
			{
				// The child browse name is also derived from the variant, so each variant's setup,
				// limit and image test folders have distinct browse names.
				string browseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(variantName);

				folder = variantFolder.FindByBrowseName(browseName) as TelvarenValidationActionFolder;
			}
			return folder;
		}

		/// <summary>
		/// Gets the validation limit tests folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationLimitTestsFolder(string variantName)
		{
			TelvarenValidationActionFolder folder = null;

			TelvarenValidationActionFolder variantFolder = GetValidationFolder(variantName);

			if (variantFolder != null)
			{
				string browseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(variantName);

				folder = variantFolder.FindByBrowseName(browseName) as TelvarenValidationActionFolder;
			}
			return folder;
		}

		/// <summary>
		/// Gets the validation image tests folder.
		/// </summary>
		/// <param name="variantName">Name of the variant.</param>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationImageTestsFolder(string variantName)
		{
			TelvarenValidationActionFolder folder = null;

			TelvarenValidationActionFolder variantFolder = GetValidationFolder(variantName);

			if (variantFolder != null)
			{
				string browseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(variantName);

				folder = variantFolder.FindByBrowseName(browseName) as TelvarenValidationActionFolder;
			}
			return folder;
		}
		/// <summary>
		/// Gets the validation hardware folder.
		/// </summary>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationHardwareFolder()
		{
			// The hardware folder exists only after CreateHardwareFolder has found at least one
			// hardware setup or test action.
			TelvarenValidationActionFolder folder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;

			return folder;
		}

		/// <summary>
		/// Gets the validation hardware setup action folder.
		/// </summary>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationHardwareSetupActionFolder()
		{
			TelvarenValidationActionFolder folder = null;

			// Two-level lookup: the hardware folder first, then its Hardware Setup child; null
			// when either is missing.
			TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;

			if (hardwareFolder != null)
			{
				folder = hardwareFolder.FindByBrowseName(ValidationHardwareSetupBrowseName) as TelvarenValidationActionFolder;
			}
			return folder;
		}

		/// <summary>
		/// Gets the validation hardware tests folder.
		/// </summary>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationHardwareTestsFolder()
		{
			TelvarenValidationActionFolder folder = null;

			// Same two-level lookup for the Hardware Tests child, which only exists when hardware
			// test actions were present.
			TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;

			if (hardwareFolder != null)
			{
				folder = hardwareFolder.FindByBrowseName(ValidationHardwareTestsBrowseName) as TelvarenValidationActionFolder;
			}
			return folder;
		}

		/// <summary>
		/// Gets the validation cleanup setup action folder.
		/// </summary>
		/// <returns></returns>
		public TelvarenValidationActionFolder GetValidationCleanupSetupActionFolder()
		{
			// The cleanup folder sits directly under the validation root and exists only after
			// CreateCleanupActions found cleanup setup actions.
			TelvarenValidationActionFolder folder = ValidationFolder.FindByBrowseName(ValidationCleanupBrowseName) as TelvarenValidationActionFolder;

			return folder;
		}

		#endregion Visual Checks Functions

		#region Execution

		/// <summary>
		/// Add a variant to this validation info
		/// </summary>
		/// <param name="variantName">Variant name</param>
		public void AddVariant(string variantName)
		{
			// Only a new name raises VariantsChanged. The find-or-create steps below also run for
			// existing names, which is how InitWizardFolders fills in folders missing for known
			// variants.
			bool changedCollection = false;

			// Add the variant name
			if (! VariantNames.Contains(variantName))
			{
				VariantNames.Add(variantName);
				changedCollection = true;
			}

			// Each block is find-or-create keyed by browse name, so calling AddVariant twice with
			// one name adds no duplicate folders.
			string setupFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);

			SetupActionFolder setupFolder = SetupActionFolder.FindByBrowseName(setupFolderBrowseName) as SetupActionFolder;

			if (setupFolder == null)
			{
				string setupFolderName = SetupActionFolder.GetSetupFolderName(variantName);
				setupFolder = new SetupActionFolder(setupFolderName, setupFolderBrowseName);
				SetupActionFolder.Add(setupFolder);
			}

			string limitTestFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);
			
			TestActionFolder limitTestFolder = TestActionFolder.FindByBrowseName(limitTestFolderBrowseName) as TestActionFolder;

			if (limitTestFolder == null)
			{
				string limitTestFolderName = TestActionFolder.GetLimitTestFolderName(variantName);
				limitTestFolder = new TestActionFolder(limitTestFolderName, limitTestFolderBrowseName);
				TestActionFolder.Add(limitTestFolder);
			}

			string defectTestFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);

			TestActionFolder defectTestFolder = TestActionFolder.FindByBrowseName(defectTestFolderBrowseName) as TestActionFolder;

			if (defectTestFolder == null)
			{
				string defectTestFolderName = TestActionFolder.GetDefectTestFolderName(variantName);
				defectTestFolder = new TestActionFolder(defectTestFolderName, defectTestFolderBrowseName);
				TestActionFolder.Add(defectTestFolder);
			}

			// The variant validation folder goes under the root; its setup, limit tests and image
			// tests children are then looked up inside it rather than from the root.
			string variantFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);

			TelvarenValidationActionFolder variantFolder = ValidationFolder.FindByBrowseName(variantFolderBrowseName) as TelvarenValidationActionFolder;
			
			if (variantFolder == null)
			{
				string variantFolderName = TelvarenValidationActionFolder.GetTestsFolderName(variantName);
				variantFolder = new TelvarenValidationActionFolder(variantFolderName, variantFolderBrowseName);
				ValidationFolder.Add(variantFolder);
			}

			string setupValFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(variantName);

			TelvarenValidationActionFolder setupValFolder = variantFolder.FindByBrowseName(setupValFolderBrowseName) as TelvarenValidationActionFolder;
			
			if (setupValFolder == null)
			{
				string setupValFolderName = TelvarenValidationActionFolder.GetSetupFolderName(variantName);
				setupValFolder = new TelvarenValidationActionFolder(setupValFolderName, setupValFolderBrowseName);
				variantFolder.Add(setupValFolder);
			}

			string limitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(variantName);
			
			TelvarenValidationActionFolder limitTestsFolder = variantFolder.FindByBrowseName(limitTestsFolderBrowseName) as TelvarenValidationActionFolder;
			
			if (limitTestsFolder == null)
			{
				string limitTestsFolderName = TelvarenValidationActionFolder.GetLimitTestsFolderName(variantName);
				limitTestsFolder = new TelvarenValidationActionFolder(limitTestsFolderName, limitTestsFolderBrowseName);
				variantFolder.Add(limitTestsFolder);
			}

			string imageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(variantName);
			
			TelvarenValidationActionFolder imageTestsFolder = variantFolder.FindByBrowseName(imageTestsFolderBrowseName) as TelvarenValidationActionFolder;
			
			if (imageTestsFolder == null)
			{
				string imageTestsFolderName = TelvarenValidationActionFolder.GetImageTestsFolderName(variantName);
				imageTestsFolder = new TelvarenValidationActionFolder(imageTestsFolderName, imageTestsFolderBrowseName);
				variantFolder.Add(imageTestsFolder);
			}

			// Removing and re-adding moves the hardware folder to the end of the root, after any
			// variant folder just added.
			TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;

			if (hardwareFolder != null)
			{
				ValidationFolder.Remove(hardwareFolder);
				ValidationFolder.Add(hardwareFolder);
			}
			
			// Cleanup is moved last in the same way, so the root ends with the hardware folder
			// followed by the cleanup folder.
			TelvarenValidationActionFolder cleanupFolder = GetValidationCleanupSetupActionFolder();

			if (cleanupFolder != null)
			{
				ValidationFolder.Remove(cleanupFolder);
				ValidationFolder.Add(cleanupFolder);
			}

			if (changedCollection)
			{
				FireVariantsChanged();
			}
		}

		/// <summary>
		/// Move a variant in the order of a validation tree
		/// </summary>
		/// <param name="variantName"></param>
		/// <param name="index"></param>
		public void MoveVariant(string variantName, int index)
		{
			// The name is reinserted only if it was present, but the folder move below and the
			// event run either way.
			if (VariantNames.Remove(variantName))
			{
				VariantNames.Insert(index, variantName);
			}

			// The same index is used in the validation root. Example: names [A, B, C] with C moved
			// to 0 give [C, A, B], and C's folder is inserted at position 0 of the root.
			string variantFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
			TelvarenValidationActionFolder variantFolder = ValidationFolder.FindByBrowseName(variantFolderBrowseName) as TelvarenValidationActionFolder;
			if (variantFolder != null)
			{
				ValidationFolder.Remove(variantFolder);
				ValidationFolder.Insert(index, variantFolder);
			}

			FireVariantsChanged();
		}

		/// <summary>
		/// Delete a variant from this validation tree
		/// </summary>
		/// <param name="variantName"></param>
		public void DeleteVariant(string variantName)
		{
			// Remove variant name
			VariantNames.Remove(variantName);

			// Remove the variant from the images
			UpdateImageVariantName(ImageFolder, variantName, string.Empty);

			// Remove setup folder
			string setupFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);

			// Each removal happens only if the folder exists, so deleting an unknown name changes
			// no folders but still raises VariantsChanged.
			SetupActionFolder setupFolder = SetupActionFolder.FindByBrowseName(setupFolderBrowseName) as SetupActionFolder;
			
			if (setupFolder != null)
			{
				SetupActionFolder.Remove(setupFolder);
			}

			// Remove limit test folder
			string limitTestFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);

			TestActionFolder limitTestFolder = TestActionFolder.FindByBrowseName(limitTestFolderBrowseName) as TestActionFolder;
			
			if (limitTestFolder != null)
			{
				TestActionFolder.Remove(limitTestFolder);
			}

			// Remove image defect folder
			string defectTestFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);

			TestActionFolder defectTestFolder = TestActionFolder.FindByBrowseName(defectTestFolderBrowseName) as TestActionFolder;

			if (defectTestFolder != null)
			{
				TestActionFolder.Remove(defectTestFolder);
			}

			// Remove Validation folder
			string variantFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
			
			TelvarenValidationActionFolder variantFolder = ValidationFolder.FindByBrowseName(variantFolderBrowseName) as TelvarenValidationActionFolder;
			
			if (variantFolder != null)
			{
				// Removing the variant validation folder takes its setup, limit tests and image
				// tests children with it.
				ValidationFolder.Remove(variantFolder);
			}

			FireVariantsChanged();
		}

		/// <summary>
		/// Rename a variant within this validation tree
		/// </summary>
		/// <param name="oldName"></param>
		/// <param name="newName"></param>
		public void RenameVariant(string oldName, string newName)
		{
			// When oldName is absent nothing is renamed and no event is raised.
			int index = VariantNames.IndexOf(oldName);

			if (index >= 0)
			{
				// Replacing at the same index keeps the variant's position in the list.
				VariantNames.RemoveAt(index);
				VariantNames.Insert(index, newName);

				// Images are renamed first. Each folder is then found by its old browse name and
				// given the new display and browse names, so its contents and position are kept.
				UpdateImageVariantName(ImageFolder, oldName, newName);

				string setupFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(oldName);

				SetupActionFolder setupFolder = SetupActionFolder.FindByBrowseName(setupFolderBrowseName) as SetupActionFolder;

				if (setupFolder != null)
				{
					string setupFolderName = SetupActionFolder.GetSetupFolderName(newName);
					setupFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(newName);
					setupFolder.Name = setupFolderName;
					setupFolder.BrowseName = setupFolderBrowseName;
				}

				string limitTestFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(oldName);
				
				TestActionFolder limitTestFolder = TestActionFolder.FindByBrowseName(limitTestFolderBrowseName) as TestActionFolder;
				
				if (limitTestFolder != null)
				{
					string limitTestFolderName = TestActionFolder.GetLimitTestFolderName(newName);
					limitTestFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(newName);
					limitTestFolder.Name = limitTestFolderName;
					limitTestFolder.BrowseName = limitTestFolderBrowseName;
				}

				string defectTestFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(oldName);

				TestActionFolder defectTestFolder = TestActionFolder.FindByBrowseName(defectTestFolderBrowseName) as TestActionFolder;
				
				if (defectTestFolder != null)
				{
					string defectTestFolderName = TestActionFolder.GetDefectTestFolderName(newName);
					defectTestFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(newName);
					defectTestFolder.Name = defectTestFolderName;
					defectTestFolder.BrowseName = defectTestFolderBrowseName;
				}

				string variantFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(oldName);

				TelvarenValidationActionFolder variantFolder = ValidationFolder.FindByBrowseName(variantFolderBrowseName) as TelvarenValidationActionFolder;
				
				if (variantFolder != null)
				{
					string variantFolderName = TelvarenValidationActionFolder.GetTestsFolderName(newName);
					variantFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(newName);
					variantFolder.Name = variantFolderName;
					variantFolder.BrowseName = variantFolderBrowseName;

					// The children are searched by their old browse names inside the variant
					// folder whose own names were just changed; only that folder's identity
					// changed, not its children.
					string setupValFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(oldName);

					TelvarenValidationActionFolder setupValFolder = variantFolder.FindByBrowseName(setupValFolderBrowseName) as TelvarenValidationActionFolder;
					
					if (setupValFolder != null)
					{
						string setupValFolderName = TelvarenValidationActionFolder.GetSetupFolderName(newName);
						setupValFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(newName);
						setupValFolder.Name = setupValFolderName;
						setupValFolder.BrowseName = setupValFolderBrowseName;
					}

					string limitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(oldName);
					
					TelvarenValidationActionFolder limitTestsFolder = variantFolder.FindByBrowseName(limitTestsFolderBrowseName) as TelvarenValidationActionFolder;
					
					if (limitTestsFolder != null)
					{
						string limitTestsFolderName = TelvarenValidationActionFolder.GetLimitTestsFolderName(newName);
						limitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(newName);
						limitTestsFolder.Name = limitTestsFolderName;
						limitTestsFolder.BrowseName = limitTestsFolderBrowseName;
					}

					string imageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(oldName);

					TelvarenValidationActionFolder imageTestsFolder = variantFolder.FindByBrowseName(imageTestsFolderBrowseName) as TelvarenValidationActionFolder;
					
					if (imageTestsFolder != null)
					{
						string imageTestsFolderName = TelvarenValidationActionFolder.GetImageTestsFolderName(newName);
						imageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(newName);
						imageTestsFolder.Name = imageTestsFolderName;
						imageTestsFolder.BrowseName = imageTestsFolderBrowseName;
					}
				}

				// Only a rename raises VariantRenamed; VariantsChanged is not raised here.
				FireVariantRenamed(oldName, newName);
			}
		}

		/// <summary>
		/// Serializes this validation info as an XML string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// this is UTF-8 instead of Unicode because CNV2 strongly prefers that
			StringWriterWithEncoding writer = new StringWriterWithEncoding(Encoding.UTF8);
			// The shared serializer writes into a StringWriter whose Encoding reports UTF-8, so
			// the XML declaration says utf-8 even though the text is held as a .NET string.
			Serializer.Serialize(writer, this);

			return writer.ToString();
		}

		/// <summary>
		/// This is a work around of a bug in .Net Standard, Compact Edition (v1.2) Framework.
		/// It makes sure that the the encoding of this stream is 'utf-8'.
		/// </summary>
		private class StringWriterWithEncoding : StringWriter
		{

		private readonly Encoding _encoding;

		public StringWriterWithEncoding(Encoding encoding)
		{
			_encoding = encoding;
		}

		/// <summary>
		/// XmlSerializer takes the encoding for the declaration from the writer's Encoding
		/// property; a plain StringWriter would report UTF-16.
		/// </summary>
		public override Encoding Encoding { get { return _encoding; } }

		}

        /// <summary>
        /// Gets the XML serializer used to serialize the contents of this class.
        /// </summary>
        /// <returns>The XmlSerializer object.</returns>
		private static XmlSerializer Serializer
		{
			// Created once with the element-name overrides from CreateOverrides and reused. Read
			// attaches and detaches its UnknownElement handler on this shared instance.
			get { return __serializer ?? (__serializer = new XmlSerializer(typeof(TelvarenValidationInfo), CreateOverrides())); }
		}

		/// <summary>
		/// Executes the specified validation folder.
		/// </summary>
		/// <param name="folder">The folder.</param>
		/// <param name="valService">The val service.</param>
        /// <param name="stepWhen">The step things to validate</param>
        /// <param name="stepHandler">The step event handler</param>
		public void Execute(TelvarenValidationActionFolder folder, ITelvarenVisionValidationService valService,
                            TelvarenValidationActionType stepWhen, ValidationStepCompleteEventHandler stepHandler)
		{
			try
			{
				// Results are cleared before the engine starts, so a run that fails early reports
				// no results left over from the previous run.
				ClearResults();
				
				// Set the Validation Status Tag to "In Progress"
				UpdateValidationStatusTag(ValidationStatusTagValue.InProgress, valService);

				// Perform the validation
				_validationEngine = new TelvarenValidationEngine(valService, this);

				if (stepHandler != null)
				{
                    // The caller's handler is hooked only for this run and is unhooked again in
                    // the finally block.
                    _validationEngine.ValidationStepComplete += stepHandler;
				}

				_validationEngine.Run(folder);
			}
			catch (TelvarenNotConnectedException ex)
			{
				// Not-connected errors are traced and rethrown so callers can tell a lost
				// connection apart. Other exceptions are traced and swallowed, and the finally
				// block still collects whatever results exist.
				TelvarenTrace.TraceWarning("Validation execution failed: " + ex.Message);
				throw;
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceWarning("Validation execution failed: " + ex.Message);
			}
			finally
			{
                if (stepHandler != null)
				{
                    _validationEngine.ValidationStepComplete -= stepHandler;
				}

				// The image folder is disconnected whether or not the run succeeded.
				_imageFolder.Disconnect();

				try
				{
					// Transfer all the results
					_validationActionFolder.GetResults(_results, valService);

					// Update the Validation Status Tag
					ValidationStatusTagValue status;
					// OverallStatus maps to tag codes as Fail→Fail, Pass→Pass and
					// CannotEvaluate→Incomplete; any other status, Unknown included, writes
					// Unknown (-2).
					switch (OverallStatus)
					{
						case TelvarenValidationStatus.Fail:	
							status = ValidationStatusTagValue.Fail;
							break;
						case TelvarenValidationStatus.Pass:	
							status = ValidationStatusTagValue.Pass;
							break;
						case TelvarenValidationStatus.CannotEvaluate: 
							status = ValidationStatusTagValue.Incomplete;
							break;
						default:
							status = ValidationStatusTagValue.Unknown;
							break;
					}

					UpdateValidationStatusTag(status, valService);
				}
				catch (Exception ex)
				{
					// If collecting results fails, the tag is set to Unknown so it does not stay
					// at InProgress.
					TelvarenTrace.TraceWarning("Validation results collection failed: " + ex.Message);
					UpdateValidationStatusTag(ValidationStatusTagValue.Unknown, valService);
				}
			}
		}

        /// <summary>
        /// Clears any previous validation results
        /// </summary>
        public void ClearResults()
        {
            // Clears both the per-action results stored in the validation tree and the flat
            // results list.
            _validationActionFolder.ClearResults();
            _results.Clear();
        }

        /// <summary>
        /// Executes the specified validation folder.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="valService">The val service.</param>
        public void Execute(TelvarenValidationActionFolder folder, ITelvarenVisionValidationService valService)
		{
			try
			{
                // Runs with All and no handler. A not-connected exception rethrown by the main
                // overload is swallowed here, so this overload never passes it on.
                Execute(folder, valService, TelvarenValidationActionType.All, null);
			}
			catch (TelvarenNotConnectedException) 
			{
			}
		}
        
        /// <summary>
        /// Executes the specified walk validation.
        /// </summary>
        /// <param name="valService">The val service.</param>
        /// <param name="stepWhen">The step things to validate</param>
        /// <param name="stepHandler"></param>
        public void Execute(ITelvarenVisionValidationService valService,
                            TelvarenValidationActionType stepWhen, ValidationStepCompleteEventHandler stepHandler)
		{
			try
			{
				// Runs the whole validation root; unlike the main overload, this one swallows the
				// rethrown not-connected exception.
				Execute(ValidationFolder, valService, stepWhen, stepHandler);
			}
			catch (TelvarenNotConnectedException) 
			{
			}
		}

        /// <summary>
        /// Executes the specified walk validation.
        /// </summary>
        /// <param name="valService">The val service.</param>
        public void Execute(ITelvarenVisionValidationService valService)
		{
			try
			{
				// Whole validation root with None as the step setting and no handler; a
				// not-connected exception is swallowed.
				Execute(ValidationFolder, valService, TelvarenValidationActionType.None, null);
			}
			catch (TelvarenNotConnectedException) 
			{
			}
		}

		/// <summary>
		/// Returns the image step that governs an action. A folder is searched from its first
		/// child; any other action is searched for within its parent folder.
		/// FindAssociatedImageActionInFolder gives the exact order.
		/// </summary>
		public TelvarenValidationAction FindAssociatedImageAction(TelvarenValidationActionBase currentAction)
		{
			if (currentAction is TelvarenValidationActionFolder)
			{
				return FindAssociatedImageActionInFolder(null, currentAction as TelvarenValidationActionFolder);
			}
			else
			{
				return FindAssociatedImageActionInFolder(currentAction, currentAction.ParentFolder);
			}
		}

		public void ReplayUpTo(TelvarenValidationAction targetAction, ITelvarenVisionValidationService valService)
		{
			ReplayUpTo(ValidationFolder, targetAction, valService);
		}

		/// <summary>
		/// Builds a fresh engine to replay the folder up to targetAction, passing
		/// StreamlinedReplay. Failures are only traced, and the image folder is disconnected
		/// afterwards, as in Execute.
		/// </summary>
		public void ReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction targetAction, ITelvarenVisionValidationService valService)
		{
			try
			{
				_validationEngine = new TelvarenValidationEngine(valService, this);
				_validationEngine.ReplayUpTo(folder, targetAction, _streamlinedReplay);
			}
			catch (Exception ex)
			{
				TelvarenTrace.TraceWarning("Validation replay failed: " + ex.Message);
			}
			finally
			{
				_imageFolder.Disconnect();
			}
		}

		public bool ContainsAction(TelvarenValidationActionBase action)
		{
			return ContainsAction(action, ValidationFolder);
		}

		/// <summary>
		/// Depth-first search by reference identity, not by path or name. The folder itself counts
		/// as contained, and a match in any nested folder returns true.
		/// </summary>
		public bool ContainsAction(TelvarenValidationActionBase action, TelvarenValidationActionFolder folder)
		{
			if (ReferenceEquals(folder, action))
			{
				return true;
			}
			else
			{
				foreach(TelvarenValidationActionBase actionBase in folder.Actions)
				{
					if (ReferenceEquals(actionBase, action))
					{
						return true;
					}
					else if (actionBase is TelvarenValidationActionFolder)
					{
						if (ContainsAction(action, actionBase as TelvarenValidationActionFolder))
						{
							return true;
						}
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Caller-supplied test that marks which defect tests decide whether the job fails;
		/// CreateImageTests uses it to reconcile expected results with each image's pass/fail
		/// status.
		/// </summary>
		public delegate bool IsJobFailDefectTest(TestAction testAction);

		/// <summary>
		/// The current expected results are captured as a defects table before the rebuild, so the
		/// regenerated tests keep them.
		/// </summary>
		public void CreateImageTests(string variantName, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
		{
			Hashtable defectsHashTable = GetDefectsHashTable(variantName);
			CreateImageTests(variantName, defectsHashTable, isJobFailDefectTest, imagesCorrect);
		}
        
		/// <summary>
		/// Moves each Custom action from backup into the folder at the same path under imageTests,
		/// then recurses into backup's subfolders. Actions whose referenced action is a TestAction
		/// go right after the last non-custom action; all others go to the front. Walking backward
		/// keeps indexes valid while RemoveAt shrinks the list, and with these insert positions the
		/// moved actions keep their original order.
		/// </summary>
		private void TransferCustomValidationActions(TelvarenValidationActionFolder imageTests, TelvarenValidationActionFolder backup)
		{
			// The backup's path is looked up in the rebuilt tree. A custom action whose folder no
			// longer exists there stays in the backup and is discarded with it.
			string folderPath = backup.Path;

			for (int backupIndex = backup.Actions.Length - 1; backupIndex >= 0; backupIndex--)
			{
				TelvarenValidationActionBase backupAction = backup.Actions[backupIndex];

				if (backupAction.Custom)
				{
					TelvarenValidationActionFolder imageTestsFolder = imageTests.FindByPath(folderPath) as TelvarenValidationActionFolder;

					if (imageTestsFolder != null)
					{
						// An action leaves the backup only once a destination folder has been
						// found.
						backup.RemoveAt(backupIndex);

						bool optionalSetup = true;
						TelvarenValidationAction validationAction = backupAction as TelvarenValidationAction;
						
						if (validationAction != null)
						{
							TestAction testAction = validationAction.RefAction as TestAction;

							if (testAction != null)
							{
								optionalSetup = false;
							}
						}

						if (optionalSetup)
						{
							imageTestsFolder.Insert(0, backupAction);
						}
						else
						{
							// Example: a destination [img, t1, t2, c1] with c1 custom gives
							// insertIndex 3, so the moved test lands after t2 and before c1. If
							// every action is custom, or there are none, it goes to index 0.
							int insertIndex = 0;
							for (int imageTestsIndex = imageTestsFolder.Actions.Length - 1; imageTestsIndex >= 0; imageTestsIndex--)
							{
								TelvarenValidationActionBase imageTestsActionBase = imageTestsFolder.Actions[imageTestsIndex];

								if (! imageTestsActionBase.Custom)
								{
									insertIndex = imageTestsIndex + 1;
									break;
								}
							}

							imageTestsFolder.Insert(insertIndex, backupAction);
						}
					}
				}
			}

			// This second pass recurses into the subfolders still left in the backup after the
			// move loop.
			foreach (TelvarenValidationActionBase actionBase in backup.Actions)
			{
				TelvarenValidationActionFolder actionFolder = actionBase as TelvarenValidationActionFolder;

				if (actionFolder != null)
				{
					TransferCustomValidationActions(imageTests, actionFolder);
				}
			}
		}

		/// <summary>
		/// Rebuilds one variant's image tests. Existing actions are moved into a backup folder, the
		/// folder is regenerated from the image tree and the defect tests, and custom actions are
		/// moved back. Nothing happens when the variant has no image tests folder.
		/// </summary>
		public void CreateImageTests
			(string variantName, Hashtable defectsHashTable, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
		{
			TestActionFolder defectTestActionFolder = GetDefectTestsFolder(variantName);
			TelvarenValidationActionFolder folderActionFolder = GetValidationImageTestsFolder(variantName);

			if (folderActionFolder != null)
			{
				TelvarenValidationActionFolder backupActionFolder = new TelvarenValidationActionFolder(folderActionFolder.Path);

				// Iterating backward with Insert(0) gives the backup the same order as the
				// original folder.
				for (int index = folderActionFolder.Actions.Length - 1; index >= 0; index--)
				{
					TelvarenValidationActionBase actionBase = folderActionFolder.Actions[index];
					folderActionFolder.RemoveAt(index);
					backupActionFolder.Insert(0, actionBase);
				}

				folderActionFolder.Clear();
				
				// Starting from the root ImageFolder makes the private overload build the nested
				// image structure recursively.
				CreateImageTests(variantName, ImageFolder, defectTestActionFolder, defectsHashTable, folderActionFolder, isJobFailDefectTest, imagesCorrect);
			
				TransferCustomValidationActions(folderActionFolder, backupActionFolder);
			}
		}

		/// <summary>
		/// Discards any existing hardware validation folder and rebuilds it from the hardware setup
		/// and test folders; when both are missing or empty, no folder is left behind.
		/// </summary>
		public void CreateHardwareFolder(ITelvarenVisionValidationService VisionValidationService)
		{
			TelvarenValidationActionFolder folder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
			SetupActionFolder setupActionFolder = GetHardwareSetupActionFolder();
			TestActionFolder testActionFolder = GetHardwareTestActionFolder();

			if (folder != null)
			{
				ValidationFolder.Remove(folder);
			}

			// A new hardware folder is built only if at least one source folder has actions.
			if ((setupActionFolder != null && setupActionFolder.Actions.Length > 0 ||
				testActionFolder != null && testActionFolder.Actions.Length > 0))
			{
				TelvarenValidationActionFolder validationSetupFolder = null;
				TelvarenValidationActionFolder validationTestFolder = null;

				folder = new TelvarenValidationActionFolder(Properties.String.HardwareTests, ValidationHardwareBrowseName);

				ValidationFolder.Add(folder);
								
				if (setupActionFolder != null && setupActionFolder.Actions.Length > 0)
				{
					validationSetupFolder = new TelvarenValidationActionFolder(Properties.String.SetupActions, ValidationHardwareSetupBrowseName);
					folder.Add(validationSetupFolder);

					foreach (SetupAction setupAction in setupActionFolder.Actions)
					{
						TelvarenValidationAction validationAction = new TelvarenValidationAction(setupAction);
						// Hardware setup steps are expected to pass.
						validationAction.ExpectedResult = TelvarenValidationStatus.Pass;
						validationSetupFolder.Add(validationAction);
					}
				}

				if (testActionFolder != null && testActionFolder.Actions.Length > 0)
				{
					// An acquire step, browse-named with ValidationAcquireImageBrowseName, is
					// added ahead of the tests folder; FindAction returns a new AcquireImage for a
					// path equal to that name.
					AcquireImage acquireAction = new AcquireImage(Properties.String.AcquireImage);
					TelvarenValidationAction acquireValAction = new TelvarenValidationAction(Properties.String.AcquireImage, ValidationAcquireImageBrowseName, acquireAction);
					folder.Add(acquireValAction);

					validationTestFolder = new TelvarenValidationActionFolder(Properties.String.Tests, ValidationHardwareTestsBrowseName);
					folder.Add(validationTestFolder);

					validationTestFolder.Clear();

					foreach (TestAction testAction in testActionFolder.Actions)
					{
						// Hardware tests keep whatever expected result TelvarenValidationAction
						// gives them by default; only the setup steps are set to Pass.
						TelvarenValidationAction validationAction = new TelvarenValidationAction(testAction);
						validationTestFolder.Add(validationAction);
					}
				}

				// The cleanup folder is moved back to the end, behind the newly added hardware
				// folder.
				TelvarenValidationActionFolder cleanupFolder = GetValidationCleanupSetupActionFolder();

				if (cleanupFolder != null)
				{
					ValidationFolder.Remove(cleanupFolder);
					ValidationFolder.Add(cleanupFolder);
				}
			}
		}

		/// <summary>
		/// Rebuilds the cleanup validation folder at the end of the root from the cleanup setup
		/// folder. With no cleanup actions, the old folder is removed and nothing replaces it.
		/// </summary>
		public void CreateCleanupActions(ITelvarenVisionValidationService VisionValidationService)
		{
			SetupActionFolder setupActionFolder = GetCleanupSetupActionFolder();
			TelvarenValidationActionFolder validationFolder = GetValidationCleanupSetupActionFolder();

			if (validationFolder != null)
			{
				ValidationFolder.Remove(validationFolder);
			}

			if (setupActionFolder != null && setupActionFolder.Actions.Length > 0)
			{
				validationFolder = new TelvarenValidationActionFolder(Properties.String.CleanupActions, ValidationCleanupBrowseName);
				ValidationFolder.Add(validationFolder);

				foreach (SetupAction setupAction in setupActionFolder.Actions)
				{
					TelvarenValidationAction validationSetupAction = new TelvarenValidationAction(setupAction);
					validationSetupAction.ExpectedResult = TelvarenValidationStatus.Pass;
					validationFolder.Add(validationSetupAction);
				}
			}
		}

		/// <summary>
        /// This function transfers the results of a user validation run from this object to
        /// the log object.
        /// </summary>
        /// <param name="log">The log object.</param>
		public void LogResults(TelvarenValidationLog log)
		{
			// A closed log receives nothing; otherwise each result is written in list order.
			if (log.Closed)
			{
				return;
			}

			if (_results != null && _results.Count > 0)
			{
				foreach (TelvarenValidationResult result in _results)
				{
					log.WriteResult(result);
				}
			}
		}
		
		#endregion Execution

		#region Properties

		/// <summary>
		/// This holds the setup action(s).
		/// </summary>
		public SetupActionFolder SetupActionFolder
		{
			get { return _setupActionFolder; }
			set { _setupActionFolder = value; }
		}

        /// <summary>
        /// This holds the test action(s).
        /// </summary>
		public TestActionFolder TestActionFolder
		{
			get { return _testActionFolder; }
			set { _testActionFolder = value; }
		}

		/// <summary>
		/// Replaces the image root and, when a per-variant table is given, regenerates each
		/// variant's image tests with images treated as correct. variantHash maps a variant name to
		/// a defects table shaped like GetDefectsHashTable's; a missing entry gives null, so every
		/// defect test then expects Fail.
		/// </summary>
		public void SetImageFolder(ImageFolder folder, Hashtable variantHash, IsJobFailDefectTest isJobFailDefectTest)
		{
			ImageFolder = folder;
			if (variantHash != null)
			{
				foreach (string variantName in VariantNames)
				{
					Hashtable defectsHashTable = variantHash[variantName] as Hashtable;
					CreateImageTests(variantName, defectsHashTable, isJobFailDefectTest, true);
				}
			}
		}

		public ImageFolder ImageFolder
		{
			get { return _imageFolder; }
			set 
			{
				_imageFolder = value; 
			}
		}

		/// <summary>
		/// Copies IsNew and the variant statuses from an image in an old tree to the image at the
		/// same relative path under newFolder, moves the defects-table entries from the old full
		/// path to the new one, and recurses into old subfolders. An image with no match in the new
		/// tree is skipped together with its children.
		/// </summary>
		private void TransferImageProperties(ImageBase oldBase, ImageFolder newFolder, Hashtable variantHash)
		{
			string oldFullPath = oldBase.Path;
			string newFullPath = TelvarenMappedFolder.Combine(newFolder.Name, oldBase.RelativePath);

			ImageBase newImageBase = newFolder.FindByPath(newFullPath);

			if (newImageBase != null)
			{
				newImageBase.IsNew = oldBase.IsNew;

				if (newImageBase is ImageAction)
				{
					foreach (ImageStatus imageStatus in oldBase.Variants)
					{
						newImageBase.AddVariant(imageStatus.Variant, imageStatus.Status);
					}
				}

				foreach (string variant in VariantNames)
				{
					// Every name in VariantNames is expected to have a table in variantHash.
					Hashtable variantDefectsHashTable = variantHash[variant] as Hashtable;

					Hashtable defectsHashTable = variantDefectsHashTable[oldFullPath] as Hashtable;

					if( defectsHashTable != null )
					{
						// Remove then Add moves the entry to its new key; Add throws if
						// newFullPath is already a key.
						variantDefectsHashTable.Remove(oldFullPath);
						variantDefectsHashTable.Add(newFullPath, defectsHashTable);
					}
				}

				ImageFolder oldImageFolder = oldBase as ImageFolder;

				if (oldImageFolder != null)
				{
					foreach (ImageBase imageBase in oldImageFolder.Images)
					{
						TransferImageProperties(imageBase, newFolder, variantHash);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the validation folder.
		/// </summary>
		/// <value>The validation folder.</value>
		public TelvarenValidationActionFolder ValidationFolder
		{
			get { return _validationActionFolder; }
			set { _validationActionFolder = value; }
		}

		/// <summary>
		/// True when there is no validation folder or it holds nothing. Left out of the XML.
		/// </summary>
		[XmlIgnore]
		public bool EmptyValidationFolder
		{
			get { return _validationActionFolder == null || _validationActionFolder.Count == 0; }
		}

		/// <summary>
		/// Path-to-action cache that stays empty until UpdateMaps runs. Tree edits do not update
		/// it, so it has to be rebuilt after changes.
		/// </summary>
		private readonly Dictionary<string, TelvarenValidationActionBase> _validationActionMap = new Dictionary<string, TelvarenValidationActionBase>();

		/// <summary>
		/// Finds a validation action by its path: in the map once UpdateMaps has filled it, else by walking the folder.
		/// </summary>
		public TelvarenValidationActionBase FindValidationAction(string path)
		{
			if (string.IsNullOrEmpty(path) || _validationActionFolder == null)
			{
				return null;
			}
			// Once the map holds anything, it is the only source: a path added to the tree after
			// the last UpdateMaps returns null instead of falling back to the tree walk.
			if (_validationActionMap.Count > 0)
			{
				TelvarenValidationActionBase action;
				_validationActionMap.TryGetValue(path, out action);
				return action;
			}
			return _validationActionFolder.FindByPath(path);
		}

		/// <summary>
		/// Rebuilds the path map of the validation actions after the tree has changed.
		/// </summary>
		public void UpdateMaps()
		{
			// Clearing first means actions removed since the last build drop out of the map.
			_validationActionMap.Clear();
			if (_validationActionFolder != null)
			{
				AddToMap(_validationActionFolder);
			}
		}

		private void AddToMap(TelvarenValidationActionFolder folder)
		{
			foreach (TelvarenValidationActionBase action in folder.Actions)
			{
				// Actions without a path are not mapped, and a later action with the same path
				// replaces an earlier one; subfolders are walked right after their own entry.
				if (!string.IsNullOrEmpty(action.Path))
				{
					_validationActionMap[action.Path] = action;
				}
				var subFolder = action as TelvarenValidationActionFolder;
				if (subFolder != null)
				{
					AddToMap(subFolder);
				}
			}
		}

		/// <summary>
		/// Links every validation action again to the setup or test action its path names, as after reading.
		/// </summary>
		public void NormalizeActions()
		{
			// Resolve receives this object, which CleanupAfterLoad also passes after reading, so
			// the tree is relinked against the current setup, test and image roots.
			ValidationFolder.Resolve(this);
		}

		/// <summary>
		/// Takes the results of a validation report into the actions of the same path; others are skipped.
		/// </summary>
		public void FillValidationFromReport(TelvarenValidationReport report)
		{
			if (report == null || report.Results == null)
			{
				return;
			}
			foreach (TelvarenValidationReportResult result in report.Results)
			{
				// Only TelvarenValidationAction entries take results; a folder at a matching path,
				// or a path not found, is skipped.
				var action = FindValidationAction(result.Path) as TelvarenValidationAction;
				if (action != null)
				{
					action.FillFromReport(result);
				}
			}
		}

		#endregion Properties

		#region Read and Write

		/// <summary>
		/// Writes this Validation Info to a specified filename
		/// </summary>
		/// <param name="fileName"></param>
		public void Write(string fileName)
		{
			// StreamWriter's default UTF-8 matches the encoding that ToString declares in the XML
			// header.
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				writer.Write(ToString());
			}
		}

		/// <summary>
		/// Writes this Validation Info to the Backup Plan
		/// </summary>
		public void Write(ITelvarenVisionValidationService valService)
		{
            // The whole tree is serialized for the trace only when verbose tracing is on, since
            // ToString is costly.
            if (TelvarenTrace.Switch.TraceVerbose)
            {
                TelvarenTrace.TraceVerbose("ValidationInfo.Write(valService)");
                TelvarenTrace.TraceVerbose(ToString());
            }
            Write(valService, this);
		}

		/// <summary>
		/// Writes this Validation Info to the specified Backup Plan
		/// </summary>
		public static void Write(ITelvarenVisionValidationService valService, TelvarenValidationInfo validationInfo)
		{
			// A null service does nothing. A failure assigning the specification is traced, not
			// thrown, so callers cannot tell that the write failed.
			if (valService != null)
			{
				try
				{
					valService.VisionValidationSpecification = validationInfo.ToString();
				}
				catch (Exception exc)
				{
					TelvarenTrace.TraceWarning("Write ValidationInfo failed: " + exc.Message);
				}
			}
		}
		
		/// <summary>
		/// Reads the validation info from the backup plan.
		/// </summary>
		/// <returns></returns>
		public static TelvarenValidationInfo Read(ITelvarenVisionValidationService valService)
		{
			// Defaults to returning a new empty instance when nothing can be read.
			return Read(valService, true);
		}

		/// <summary>
		/// Reads the validation info from the Backup Plan.
		/// </summary>
		/// <param name="createIfNotFound">If set to <c>true</c> [create if not found].</param>
		/// <returns></returns>
		public static TelvarenValidationInfo Read(ITelvarenVisionValidationService valService, bool createIfNotFound)
		{
			TelvarenValidationInfo validationInfo = null;

			if (valService != null)
			{
				try
				{
					// A missing or empty specification skips deserialization and goes to the
					// createIfNotFound handling below.
					string plan = valService.VisionValidationSpecification;
					
					if (! string.IsNullOrEmpty(plan))
					{
						StringReader reader = new StringReader(plan);
						// The handler is attached to the shared serializer only around
						// Deserialize, and the finally block removes it even when parsing throws.
						Serializer.UnknownElement += Load_UnknownElement;
						validationInfo = (TelvarenValidationInfo)Serializer.Deserialize(reader);
						reader.Close();
					}
				}
				catch (Exception exc)
				{
					// A parse failure is traced and then handled like a missing specification.
					TelvarenTrace.TraceWarning("Read ValidationInfo failed: " + exc.Message);
				}
				finally
				{
					Serializer.UnknownElement -= Load_UnknownElement;
				}
			}

			if (validationInfo == null)
			{
				if (createIfNotFound)
				{
					validationInfo = new TelvarenValidationInfo();
				}
			}

			if (validationInfo != null)
			{
				// Every instance returned, whether read or newly created, passes through
				// CleanupAfterLoad.
				validationInfo.CleanupAfterLoad();

				if (TelvarenTrace.Switch.TraceInfo)
				{
                    TelvarenTrace.TraceInformation("ValidationInfo.Read(valService)");
					TelvarenTrace.TraceVerbose(validationInfo.ToString());
				}
			}

			return validationInfo;
		}

		/// <summary>
		/// Cleanups the after load.
		/// </summary>
		private void CleanupAfterLoad()
		{
			// Test folders are tidied first, then validation actions are resolved against this
			// object's roots, and finally image New flags are reset and each variant's image
			// status is recomputed.
			TestActionFolder.CleanupAfterLoad();
			ValidationFolder.Resolve(this);

			ImageFolder.ResetNew();
			foreach (string variant in VariantNames)
			{
				ImageFolder.UpdateVariantStatus(variant);
			}
		}

		/// <summary>
		/// Makes sure the wizard has folders to edit: a default variant named from resources when
		/// there are none, otherwise every per-variant folder for each existing name, plus the
		/// hardware setup, hardware test and cleanup source folders. Calling AddVariant inside the
		/// loop leaves VariantNames unchanged, because each name is already present.
		/// </summary>
		public void InitWizardFolders()
		{
			if (NumberOfVariants == 0)
			{
				AddVariant(Properties.String.Job);
			}
			else
			{
				foreach (string variantName in VariantNames)
				{
					AddVariant(variantName);
				}
			}

			SetupActionFolder hardwareSetupFolder = GetHardwareSetupActionFolder();
			if (hardwareSetupFolder == null)
			{
				hardwareSetupFolder = new SetupActionFolder(Properties.String.HardwareSetup, SetupActionFolder.GetHardwareSetupFolderBrowseName());
				SetupActionFolder.Add(hardwareSetupFolder);
			}

			TestActionFolder hardwareTestFolder = GetHardwareTestActionFolder();
			if (hardwareTestFolder == null)
			{
				hardwareTestFolder = new TestActionFolder(Properties.String.HardwareTests, TestActionFolder.GetHardwareTestFolderBrowseName());
				TestActionFolder.Add(hardwareTestFolder);
			}

			SetupActionFolder cleanupSetupFolder = GetCleanupSetupActionFolder();
			if (cleanupSetupFolder == null)
			{
				cleanupSetupFolder = new SetupActionFolder(Properties.String.Cleanup, SetupActionFolder.GetCleanupSetupFolderBrowseName());
				SetupActionFolder.Add(cleanupSetupFolder);
			}
		}
		
		/// <summary>
		/// Reads the specified file name.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		public static TelvarenValidationInfo Read(string fileName)
		{
			// Unlike the service overload, this always returns an instance: an unreadable or
			// missing file is traced and replaced by a new empty one, which still goes through
			// CleanupAfterLoad.
			TelvarenValidationInfo validationInfo = null;

			try
			{
				using (StreamReader reader = new StreamReader(fileName))
				{
					Serializer.UnknownElement += Load_UnknownElement;
					validationInfo = (TelvarenValidationInfo)Serializer.Deserialize(reader);
				}
			}
			catch (Exception exc)
			{
				TelvarenTrace.TraceWarning(" Read ValidationInfor from file:" + exc.Message);
			}
			finally
			{
				Serializer.UnknownElement -= Load_UnknownElement;
			}

			if (validationInfo == null)
			{
				validationInfo = new TelvarenValidationInfo();
			}

			validationInfo.CleanupAfterLoad();
			return validationInfo;
		}
		
		/// <summary>
		/// Handles elements the serializer has no member for. A Path element inside a validation
		/// action sets RefPath; Variant and Bad inside an image status set Variant and Status, with
		/// Bad true meaning Fail. Bad text other than true or false makes Convert.ToBoolean throw,
		/// and Read traces that as a failed load.
		/// </summary>
		private static void Load_UnknownElement(object sender, XmlElementEventArgs e)
		{
			TelvarenValidationAction action = e.ObjectBeingDeserialized as TelvarenValidationAction;

			if (action != null && e.Element.Name.Equals("Path"))
			{
				action.RefPath = e.Element.InnerText;
			}

			ImageStatus imageStatus = e.ObjectBeingDeserialized as ImageStatus;

			if (imageStatus != null)
			{
				switch (e.Element.Name)
				{
					case "Variant":

						imageStatus.Variant = e.Element.InnerText;
						break;

					case "Bad":
						
						bool failStatus = Convert.ToBoolean(e.Element.InnerText);
						imageStatus.Status = failStatus ? ImagePassFailStatus.Fail : ImagePassFailStatus.Pass;
						break;
				}
			}

			TelvarenValidationInfo validationInfo = e.ObjectBeingDeserialized as TelvarenValidationInfo;

			if (validationInfo != null)
			{
				// Unknown elements on the root object are only traced; their content is dropped.
				validationInfo.LoadUnknownElement(e.Element);
			}
		}

		private void LoadUnknownElement(XmlElement element)
		{
			TelvarenTrace.TraceWarning("Unknown " + GetType().Name + " element: " + element.Name);
		}

		#endregion Read and Write

		#region Private Methods

		/// <summary>
		/// Finds the action.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public ITelvarenReferencedAction FindAction(string path)
		{
			// Chooses the tree by the start of the path: setup root name, then test root name,
			// then image root name, and lastly an exact match on the acquire browse name, which
			// yields a new AcquireImage on every call. Because StartsWith is a plain prefix test,
			// the first matching branch wins. A null or empty path returns null.
			ITelvarenReferencedAction refAction = null;

			if (! string.IsNullOrEmpty(path))
			{
				if (path.StartsWith(SetupActionFolder.Name))
				{
					refAction = SetupActionFolder.FindByPath(path);
				}
				else if (path.StartsWith(TestActionFolder.Name))
				{
					refAction = TestActionFolder.FindByPath(path);
				}
				else if (path.StartsWith(ImageFolder.Name))
				{
					refAction = ImageFolder.FindByPath(path);
				}
				else if (path.Equals(ValidationAcquireImageBrowseName))
				{
					refAction = new AcquireImage(Properties.String.AcquireImage);
				}
			}

			return refAction;
		}

		/// <summary>
		/// Renames a variant in the images of the specified folder and its sub folders.
		/// </summary>
		private void UpdateImageVariantName(ImageFolder folder, string oldName, string newName)
		{
			// Renames the variant on the folder itself and on each child, recursing into
			// subfolders. DeleteVariant passes an empty new name.
			if (folder.BelongsToVariant(oldName))
			{
				folder.RenameVariant(oldName, newName);
			}

			foreach (ImageBase imageBase in folder.Images)
			{
				if (imageBase.BelongsToVariant(oldName))
				{
					imageBase.RenameVariant(oldName, newName);
				}

				if (imageBase is ImageFolder)
				{
					UpdateImageVariantName((ImageFolder)imageBase, oldName, newName);
				}
			}
		}

		/// <summary>
		/// Fires the variants changed.
		/// </summary>
		private void FireVariantsChanged()
		{
			// Copying the delegate is not done, so a handler removed on another thread between the
			// check and the call is a concern the caller must manage.
			if (VariantsChanged != null)
				VariantsChanged(this, EventArgs.Empty);
		}

		private void FireVariantRenamed(string oldName, string newName)
		{
			if (VariantRenamed != null)
				VariantRenamed(this, new VariantRenamedArgs (oldName, newName));
		}

		/// <summary>
		/// If the action itself references an image or AcquireImage, it is returned. Otherwise the
		/// folder is scanned in order, tracking the last action that references an ImageAction.
		/// Reaching the current action returns that image if one was seen, else the first image
		/// after it; a null current action matches at the first child. Example: [img1, t1, img2,
		/// t2] gives img1 for t1 and img2 for t2. AcquireImage steps are not picked up during the
		/// scan.
		/// </summary>
		private TelvarenValidationAction FindAssociatedImageActionInFolder(TelvarenValidationActionBase currentAction, TelvarenValidationActionFolder folder)
		{
			if (currentAction is TelvarenValidationAction)
			{
				TelvarenValidationAction valAction = currentAction as TelvarenValidationAction;
				ITelvarenReferencedAction refAction = valAction.RefAction;

				if (refAction is ImageAction || refAction is AcquireImage)
				{
					return valAction;
				}
			}

			bool foundCurrentAction = false;

			TelvarenValidationAction nearestImageAction = null;

			foreach (TelvarenValidationActionBase actionBase in folder.Actions)
			{
				if (ReferenceEquals(actionBase, currentAction) || (currentAction == null))
				{
					foundCurrentAction = true;

					if (nearestImageAction != null)
					{
						return nearestImageAction;
					}
				}
				
				if (actionBase is TelvarenValidationAction)
				{
					TelvarenValidationAction valAction = actionBase as TelvarenValidationAction;

					if (valAction.RefAction is ImageAction)
					{
						nearestImageAction = valAction;

						if (foundCurrentAction)
						{
							return nearestImageAction;
						}
					}
				}
			}

			return nearestImageAction;
		}

		/// <summary>
		/// Builds a table of image path → (test name → bool) for the variant's images, where true
		/// means the saved validation expected that defect test to pass. Every image path gets a
		/// table, even one with no tests, and a duplicate path from GetPaths makes Add throw.
		/// </summary>
		public Hashtable GetDefectsHashTable(string variantName)
		{
			Hashtable defectsHashTable = new Hashtable();

			List<string> imageFiles = ImageFiles.GetPaths(ImageFolder, ImageFilterMode.CurrentVariant, variantName);

			foreach (string imageFile in imageFiles)
			{
				Hashtable defectHash = new Hashtable();
				defectsHashTable.Add(imageFile, defectHash);
			}

			TelvarenValidationActionFolder validationFolder = GetValidationImageTestsFolder(variantName);

			UpdateImageDefects(imageFiles, defectsHashTable, validationFolder);

			return defectsHashTable;
		}

		/// <summary>
		/// Walks the image tests tree. An action that references one of the listed images selects
		/// that image's table, and the test actions after it record their expected results there.
		/// This fits the layout CreateImageTests builds, where each image folder starts with its
		/// image step. A test name seen twice for one image makes Add throw.
		/// </summary>
		private void UpdateImageDefects(List<string> imageFiles, Hashtable defectHashTable, TelvarenValidationActionFolder folder)
		{
			Hashtable defectHash = null;

			if (folder != null)
			{
				foreach (TelvarenValidationActionBase actionBase in folder.Actions)
				{
					TelvarenValidationAction validationAction = actionBase as TelvarenValidationAction;

					if (validationAction != null)
					{
						ImageAction refImageAction = validationAction.RefAction as ImageAction;
						
						if (refImageAction != null && imageFiles.Contains(refImageAction.Path))
						{
							defectHash = defectHashTable[refImageAction.Path] as Hashtable;
						}

						if (defectHash != null)
						{
							TestAction refTestAction = validationAction.RefAction as TestAction;

							if (refTestAction != null)
							{
								// Expected Pass is stored as true; any other expected result is
								// stored as false.
								if (validationAction.ExpectedResult == TelvarenValidationStatus.Pass)
								{
									defectHash.Add(refTestAction.Name, true);
								}
								else
								{
									defectHash.Add(refTestAction.Name, false);
								}
							}
						}
					}
					
					TelvarenValidationActionFolder subFolder = actionBase as TelvarenValidationActionFolder;

					if (subFolder != null)
					{
						UpdateImageDefects(imageFiles, defectHashTable, subFolder);
					}
				}
			}
		}

		/// <summary>
		/// For each image of the variant, adds a folder named after the image that holds the image
		/// step and one step per defect test. Image subfolders become nested validation folders,
		/// and the build recurses only into those that contain the variant.
		/// </summary>
		private void CreateImageTests(string variantName, ImageFolder imageFolder, TestActionFolder defectTestActionFolder, Hashtable defectHashTable, TelvarenValidationActionFolder actionFolder, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
		{
			if (imageFolder.ContainsVariant(variantName))
			{
				foreach (ImageBase imageBase in imageFolder.Images)
				{
					ImageAction imageAction = imageBase as ImageAction;

					if (imageAction != null && imageBase.BelongsToVariant(variantName))
					{
						// Add Image Action Folder
						TelvarenValidationActionFolder validationImageFolder = new TelvarenValidationActionFolder(imageAction.Name);
						actionFolder.Add(validationImageFolder);

						TelvarenValidationAction validationImageAction = new TelvarenValidationAction(imageAction);
						validationImageFolder.Add(validationImageAction);

						Hashtable defectsHash = defectHashTable[imageAction.Path] as Hashtable;

						foreach (TestAction testAction in defectTestActionFolder.Actions)
						{
							TelvarenValidationAction validationTestAction = new TelvarenValidationAction(testAction);

							// The expected result comes from the defects table, with true giving
							// Pass and false giving Fail; a test with no boolean entry expects
							// Fail.
							if (defectsHash != null && defectsHash.Contains(testAction.Name) && defectsHash[testAction.Name] is bool)
							{
								bool defectFound = (bool)defectsHash[testAction.Name];
								validationTestAction.ExpectedResult = defectFound ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
							}
							else
							{
								validationTestAction.ExpectedResult = TelvarenValidationStatus.Fail;
							}

							// Turn off will fail test if results match between bad image and Walk test.
							if (isJobFailDefectTest != null && isJobFailDefectTest(testAction))
							{
								ImagePassFailStatus walkImageStatus = imageAction.GetVariantStatus(variantName);
								bool walkImageFailed = walkImageStatus == ImagePassFailStatus.Fail;
								bool isTestFail = validationTestAction.ExpectedResult == TelvarenValidationStatus.Pass;

								if (walkImageFailed != isTestFail)
								{
									if (imagesCorrect)
									{
										validationTestAction.ExpectedResult =
											walkImageFailed ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;

									}
									else
									{
										imageAction.SetVariantStatus(variantName,
																	 isTestFail ? ImagePassFailStatus.Fail : ImagePassFailStatus.Pass);
									}
								}
							}
							
							// Add the test action
							validationImageFolder.Add(validationTestAction);
						}
					}

					// Checked separately from the image case, so a child that is an ImageFolder
					// containing the variant gets its own nested validation folder.
					ImageFolder subImageFolder = imageBase as ImageFolder;

					if (subImageFolder != null && subImageFolder.ContainsVariant(variantName))
					{
						TelvarenValidationActionFolder subFolder = new TelvarenValidationActionFolder(subImageFolder.Name);
						actionFolder.Add(subFolder);
						CreateImageTests(variantName, subImageFolder, defectTestActionFolder, defectHashTable, subFolder, isJobFailDefectTest, imagesCorrect);
					}
				}
			}
		}

		/// <summary>
		/// Skipped when there is no service or no tag name. Write errors are traced rather than
		/// thrown, so a tag problem does not stop a run or its result collection.
		/// </summary>
		private void UpdateValidationStatusTag(ValidationStatusTagValue status, ITelvarenVisionValidationService valService)
		{
			if (valService != null && ! string.IsNullOrEmpty(_validationStatusTag))
			{
				try
				{
					valService.SetValue(_validationStatusTag, (int)status);
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceWarning(string.Format("Unable to write Validation Status Tag \"{0}\": {1}", _validationStatusTag, ex.Message));
				}
			}
		}

		/// <summary>
		/// Adds the unknown image tests.
		/// </summary>
		public void AddUnknownImageTests()
		{
			// Earlier unknown-image entries are always removed first, so Ignore leaves none and
			// repeated calls do not stack them.
			DeleteUnknownImageTests();

			if (_unknownImageHandling == UnknownImageHandling.Ignore)
			{
				return;
			}

			TestAction jobFailAction = null;
			
			// Variants are searched in order for a defect test at the path '<defect folder>/Job
			// Fail'; the first one found is used for every variant, and without one nothing more
			// is added.
			foreach (string variant in VariantNames)
			{
				TestActionFolder defectTestActionFolder = TestActionFolder.FindByBrowseName(TestActionFolder.GetDefectTestFolderBrowseName(variant)) as TestActionFolder;

				if (defectTestActionFolder != null)
				{
					jobFailAction =
						defectTestActionFolder.FindByPath(TelvarenMappedFolder.Combine(defectTestActionFolder.Path, "Job Fail")) as TestAction;
				}

				if (jobFailAction != null)
				{
					// found a Job Fail Action
					break;
				}
			}

			if (jobFailAction == null)
			{
				return;
			}

			// Adds a _UnKnOwN_iMaGeS_ image folder for files found on disk with no match in the
			// image tree. Then, for each variant, it collects the images that do not belong to
			// that variant and builds validation folders for them.
			AddUnknownImages();

			foreach (string variant in VariantNames)
			{               
				// Named like the image root; GetUnusedImagesFrom fills it with copies that carry
				// only a name and a comment.
				ImageFolder unknownImagesFolder = new ImageFolder(ImageFolder.Name);

				GetUnusedImagesFrom(ImageFolder, variant, unknownImagesFolder);

				if (unknownImagesFolder.Count > 0)
				{
					// The target path is '<validation root>/<variant> Tests/Images'; if that
					// folder is not found, the variant gets no unknown-image tests.
					string variantFolderImagePath = TelvarenMappedFolder.Combine(ValidationFolder.Path, TelvarenMappedFolder.Combine(variant + " Tests", "Images"));
					TelvarenValidationActionFolder variantImageFolder = ValidationFolder.FindByPath(variantFolderImagePath) as TelvarenValidationActionFolder;

					if (variantImageFolder != null)
					{
						// Added under the variant's Images folder only if the walk below gives it
						// at least one action.
						TelvarenValidationActionFolder unknownImageValRoot = new TelvarenValidationActionFolder("_UnKnOwN_iMaGeS_", "Unknown Images");
						AddUnknownImageValidationActions(unknownImagesFolder, unknownImageValRoot, jobFailAction);

						if (unknownImageValRoot.Count > 0)
						{
							variantImageFolder.Add(unknownImageValRoot);
						}
					}
				}
			}
		}

		/// <summary>
		/// Deletes the unknown image tests.
		/// </summary>
		public void DeleteUnknownImageTests()
		{
			// The marker name _UnKnOwN_iMaGeS_ has to match what AddUnknownImages and
			// AddUnknownImageTests create, or the old entries are not found and removed.
			ImageBase unknownBase = ImageFolder.FindByPath(TelvarenMappedFolder.Combine(ImageFolder.Path, "_UnKnOwN_iMaGeS_"));
			
			if (unknownBase != null)
			{
				ImageFolder.Remove(unknownBase);
			}

			foreach (string variant in VariantNames)
			{
				// The same variant path that AddUnknownImageTests builds; the unknown folder is
				// looked up beneath it and removed if present.
				string variantFolderPath = TelvarenMappedFolder.Combine(ValidationFolder.Path, TelvarenMappedFolder.Combine(variant + " Tests", "Images"));
				string unknownFolderPath = TelvarenMappedFolder.Combine(variantFolderPath, "_UnKnOwN_iMaGeS_");
				TelvarenValidationActionFolder variantFolder = ValidationFolder.FindByPath(variantFolderPath) as TelvarenValidationActionFolder;

				if (variantFolder != null)
				{
					TelvarenValidationActionFolder unknownActionFolder = variantFolder.FindByPath(unknownFolderPath) as TelvarenValidationActionFolder;

					if (unknownActionFolder != null)
					{
						variantFolder.Remove(unknownActionFolder);
					}
				}
			}
		}

		/// <summary>
		/// Derives the image directory from the first image whose file can be found, builds a
		/// folder tree from what ImageFiles finds there, and moves the entries with no match in the
		/// image tree into a new _UnKnOwN_iMaGeS_ folder. That folder is added only when it is not
		/// empty.
		/// </summary>
		private void AddUnknownImages()
		{
			ImageAction imageAction = FindAnImage(ImageFolder);

			if (imageAction == null)
			{
				return;
			}

			// Cutting the relative part off the full path leaves the base. Example: the path
			// 'root/a/b.bmp' with relative path 'a/b.bmp' gives 'root/'.
			string imagePath = imageAction.Path.Substring(0, imageAction.Path.Length - imageAction.RelativePath.Length);

			ImageFolder filesFolder = ImageFiles.CreateImageFolder(imagePath, this);
			ImageFolder Unknownfolder = new ImageFolder("_UnKnOwN_iMaGeS_");

			ExtractUnknownImages(filesFolder, Unknownfolder);

			if (Unknownfolder.Count > 0)
			{
				ImageFolder.Add(Unknownfolder);
			}
		}

		/// <summary>
		/// Depth-first, entering a subfolder before later siblings. It returns the first image
		/// whose FindImageFile finds a file, or null if none does.
		/// </summary>
		private ImageAction FindAnImage(ImageFolder imgFolder)
		{
			ImageAction foundAction = null;

			foreach (ImageBase imageBase in imgFolder.Images)
			{
				//walk the underlying images, then the variant images
				if (imageBase is ImageFolder)
				{
					foundAction = FindAnImage(imageBase as ImageFolder);

					if (foundAction != null)
					{
						return foundAction;
					}
				}
				else if (imageBase is ImageAction)
				{
					foundAction = imageBase as ImageAction;
					if (foundAction.FindImageFile(foundAction.Path, this) != null)
					{
						return foundAction;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Mirrors the folder structure into toFolder, adding an UnknownImageAction for each
		/// scanned image with no image at the same relative path in the image tree. Matched images
		/// are removed from fromFolder only after the loop over Images, so the collection is not
		/// changed while it is being enumerated.
		/// </summary>
		private void ExtractUnknownImages(ImageFolder fromFolder, ImageFolder toFolder)
		{
			List<ImageBase> removeImages = new List<ImageBase>();

			//extract unknown underyling user images into the unknown folder
			foreach (ImageBase imageBase in fromFolder.Images)
			{
				if (imageBase is ImageFolder)
				{
					ImageFolder imageFolder = imageBase as ImageFolder;
					ImageFolder unknownFolder = new ImageFolder(imageBase.Name);
					toFolder.Add(unknownFolder);

					ExtractUnknownImages(imageFolder, unknownFolder);

					// Mirrored folders that received nothing are removed again.
					if (unknownFolder.Count <= 0)
					{
						toFolder.Remove(unknownFolder);
					}

					if (fromFolder.Count <= 0)
					{
						removeImages.Add(imageBase);
					}
				}
				else if (imageBase is ImageAction)
				{
					string canonicalPath = TelvarenMappedFolder.Combine(ImageFolder.Path, imageBase.RelativePath);
					ImageAction rfoundAction = ImageFolder.FindByPath(canonicalPath) as ImageAction;

					if (rfoundAction == null)
					{
						UnknownImageAction unknownAction = new UnknownImageAction(imageBase.Name);
						toFolder.Add(unknownAction);
						removeImages.Add(imageBase);
					}
				}
			}

			foreach (ImageBase removeImage in removeImages)
			{
				fromFolder.Remove(removeImage);
			}
		}

		/// <summary>
		/// Copies each image that does not belong to the variant as a new action carrying only its
		/// name and comment; an UnknownImageAction stays an UnknownImageAction. A subfolder appears
		/// in toFolder only if it ends up non-empty.
		/// </summary>
		private void GetUnusedImagesFrom(ImageFolder fromFolder, string variant, ImageFolder toFolder)
		{
			//collect the images that don't belong to the variant
			foreach (ImageBase imageBase in fromFolder.Images)
			{
				if (imageBase is ImageFolder)
				{
					ImageFolder imageFolder = imageBase as ImageFolder;

					ImageFolder unknownFolder = new ImageFolder(imageFolder.Name);
					GetUnusedImagesFrom(imageFolder, variant, unknownFolder);

					if (unknownFolder.Count > 0)
					{
						toFolder.Add(unknownFolder);
					}
				}
				else if (imageBase is ImageAction)
				{
					// The image is looked up again by its path in the main image tree, and only
					// images found there are considered.
					ImageAction imageAction = ImageFolder.FindByPath(imageBase.Path) as ImageAction;

					if (imageAction != null && !imageAction.BelongsToVariant(variant))
					{
						ImageAction unknownAction = imageAction is UnknownImageAction ? new UnknownImageAction() : new ImageAction();
						unknownAction.Name = imageAction.Name;
						unknownAction.Comment = imageAction.Comment;
						toFolder.Add(unknownAction);
					}
				}
			}
		}

		/// <summary>
		/// Turns the collected tree into validation folders. The _UnKnOwN_iMaGeS_ folder is
		/// flattened into actionFolder, other subfolders reuse a child of the same name or get a
		/// new one, and each image gets a folder with an image step expecting Pass followed by a
		/// Job Fail step.
		/// </summary>
		private void AddUnknownImageValidationActions(ImageFolder imageFolder, TelvarenValidationActionFolder actionFolder, TestAction jobFailAction)
		{
			foreach (ImageBase imageBase in imageFolder.Images)
			{
				TelvarenValidationActionFolder validationFolder = null;

				if (imageBase is ImageFolder)
				{
					if (imageBase.Name.Equals("_UnKnOwN_iMaGeS_"))
					{
						AddUnknownImageValidationActions(imageBase as ImageFolder, actionFolder, jobFailAction);
					}
					else
					{
						string oldPath = TelvarenMappedFolder.Combine(actionFolder.Path, imageBase.Name);
						var oldFolder = actionFolder.FindByPath(oldPath) as TelvarenValidationActionFolder;

						if (oldFolder == null)
						{
							validationFolder = new TelvarenValidationActionFolder(imageBase.Name);
							oldFolder = validationFolder;
						}

						AddUnknownImageValidationActions(imageBase as ImageFolder, oldFolder, jobFailAction);
					}
				}
				else if (imageBase is ImageAction)
				{
					validationFolder = new TelvarenValidationActionFolder(imageBase.Name);
					// The image step references the image found by path in the main tree; the
					// step's name and browse name are the image name.
					TelvarenValidationAction passAction = new TelvarenValidationAction(imageBase.Name, imageBase.Name, ImageFolder.FindByPath(imageBase.Path));
					passAction.ExpectedResult = TelvarenValidationStatus.Pass;
					validationFolder.Add(passAction);

					TelvarenValidationAction failAction = new TelvarenValidationAction(jobFailAction.Name, jobFailAction.BrowseName, jobFailAction);
					// AssumeFail makes the Job Fail test expected to pass; AssumePass makes it
					// expected to fail.
					failAction.ExpectedResult = _unknownImageHandling == UnknownImageHandling.AssumeFail ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
					validationFolder.Add(failAction);
				}

				// When an existing folder was reused, validationFolder stays null, so it is not
				// added a second time; new folders are added only when they are not empty.
				if (validationFolder != null && validationFolder.Count > 0)
				{
					actionFolder.Add(validationFolder);
				}
			}
		}

		#endregion Private Methods

		#region Overrides ITelvarenUserCredentials

		/// <summary>
		/// The explicit interface members give the credential consumer the plain password through
		/// PasswordInternal, while the public Password property carries only the byte form.
		/// </summary>
		string ITelvarenUserCredentials.UserName
		{
			get { return this.UserName; }
		}

		string ITelvarenUserCredentials.Password
		{
			get { return this.PasswordInternal; }
		}

		string ITelvarenUserCredentials.Domain
		{
			get { return this.Domain; }
		}

		int ITelvarenUserCredentials.FtpPortNumber
		{
			get { return this.FtpPortNumber; }
		}


		#endregion

		#region Xml Serialization Overrides

		/// <summary>
		/// Built once by CreateOverrides and then shared by every call that needs it.
		/// </summary>
		private static XmlAttributeOverrides _overrideTestCache = null;

		/// <summary>
		/// Registers, for each polymorphic collection member, which element name stands for which
		/// concrete type, so items write as elements such as Image or IsEqual and read back as the
		/// same type. The result is cached in _overrideTestCache.
		/// </summary>
		private static XmlAttributeOverrides CreateOverrides()
		{
			if (_overrideTestCache == null)
			{
				XmlAttributeOverrides testOverrideCache = new XmlAttributeOverrides();

				XmlAttributes imageFolderElements = new XmlAttributes();
				imageFolderElements.XmlElements.Add(CreateElementAttribute(typeof(ImageFolder), "ImageFolder"));
				imageFolderElements.XmlElements.Add(CreateElementAttribute(typeof(ImageAction), "Image"));
				imageFolderElements.XmlElements.Add(CreateElementAttribute(typeof(UnknownImageAction), "UnknownImage"));
				// The Images member of ImageFolder may hold subfolders, images and unknown images.
				testOverrideCache.Add(typeof(ImageFolder), "Images", imageFolderElements);

				XmlAttributes setupActionFolderElements = new XmlAttributes();
				setupActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(SetupActionFolder), "SetupFolder"));
				setupActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(SetupActionProperty), "SetupProperty"));
				setupActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(SetupActionButton), "SetupButton"));
				// The Actions member of SetupActionFolder may hold subfolders, property setters
				// and buttons.
				testOverrideCache.Add(typeof(SetupActionFolder), "Actions", setupActionFolderElements);

				XmlAttributes testActionFolderElements = new XmlAttributes();
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(TestActionFolder), "TestFolder"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsEqual), "IsEqual"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsNotEqual), "IsNotEqual"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterThan), "IsGreaterThan"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterThanOrEqual), "IsGreaterThanOrEqual"));
				// Each registered name is accepted when reading, so both spellings of the
				// greater-or-equal and less-or-equal tests load, each as its own type.
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterOrEqualThan), "IsGreaterOrEqualThan"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsInRange), "IsInRange"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsOutOfRange), "IsOutOfRange"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsLessThan), "IsLessThan"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsLessThanOrEqual), "IsLessThanOrEqual"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsLessOrEqualThan), "IsLessOrEqualThan"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsTrue), "IsTrue"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsFalse), "IsFalse"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsError), "IsError"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsNotError), "IsNotError"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(IsRegularExpressionMatch), "IsRegularExpressionMatch"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(ContainsString), "ContainsString"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(StartsWith), "StartsWith"));
				testActionFolderElements.XmlElements.Add(CreateElementAttribute(typeof(EndsWith), "EndsWith"));
				testOverrideCache.Add(typeof(TestActionFolder), "Actions", testActionFolderElements);

				XmlAttributes validationFolderElements = new XmlAttributes();
				validationFolderElements.XmlElements.Add(CreateElementAttribute(typeof(TelvarenValidationActionFolder), "ValidationFolder"));
				validationFolderElements.XmlElements.Add(CreateElementAttribute(typeof(TelvarenValidationAction), "Validate"));
				// Validation folders hold nested folders as ValidationFolder elements and steps as
				// Validate elements, the element that Load_UnknownElement inspects for Path.
				testOverrideCache.Add(typeof(TelvarenValidationActionFolder), "Actions", validationFolderElements);

				XmlAttributes targetValueElements = new XmlAttributes();
				// The element name records the primitive type of the value: an int is written as
				// TargetInt and read back as an int rather than as text.
				targetValueElements.XmlElements.Add(CreateElementAttribute(typeof(int), "TargetInt"));
				targetValueElements.XmlElements.Add(CreateElementAttribute(typeof(float), "TargetFloat"));
				targetValueElements.XmlElements.Add(CreateElementAttribute(typeof(string), "TargetString"));
				targetValueElements.XmlElements.Add(CreateElementAttribute(typeof(bool), "TargetBool"));
				testOverrideCache.Add(typeof(SetupActionProperty), "TargetValue", targetValueElements);

				XmlAttributes expectedTagValueElements = new XmlAttributes();
				expectedTagValueElements.XmlElements.Add(CreateElementAttribute(typeof(int), "ExpectedInt"));
				expectedTagValueElements.XmlElements.Add(CreateElementAttribute(typeof(float), "ExpectedFloat"));
				expectedTagValueElements.XmlElements.Add(CreateElementAttribute(typeof(string), "ExpectedString"));
				expectedTagValueElements.XmlElements.Add(CreateElementAttribute(typeof(bool), "ExpectedBool"));
				// The expected value of IsEqual follows the same name-per-type pattern with
				// Expected... element names.
				testOverrideCache.Add(typeof(IsEqual), "ExpectedTagValue", expectedTagValueElements);

				_overrideTestCache = testOverrideCache;
				return testOverrideCache;
			}
			else
			{
				return _overrideTestCache;
			}
		}

		/// <summary>
		/// Setting ElementName and Type together makes one name-to-type mapping entry for an
		/// XmlAttributes list.
		/// </summary>
		private static XmlElementAttribute CreateElementAttribute(Type type, string name)
		{
			XmlElementAttribute elementAttribute = new XmlElementAttribute();
			elementAttribute.ElementName = name;
			elementAttribute.Type = type;
 
			return elementAttribute;
		}
		#endregion
	}
}
