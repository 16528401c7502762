/*
 * Holds a complete job-validation specification: the image tree, the setup and test action trees,
 * the validation action tree built from them, the variant list and stored login values. It reads
 * and writes all of it as XML through one cached XmlSerializer. Variant operations keep matching
 * per-variant folders in the setup, test and validation trees in step, finding them by browse
 * names that the folder types compute from the variant name. CreateImageTests,
 * CreateHardwareFolder, CreateCleanupActions and the unknown-image methods regenerate parts of the
 * validation tree from the other trees. Execute and ReplayUpTo hand the validation tree to a new
 * TelvarenValidationEngine; Execute then collects the results and reports an overall status to a
 * service tag. After deserializing, Read rebuilds the path lookup maps and then resolves and
 * normalizes the loaded actions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.Net.Implementation.Security;
using Cognex.Telvaren.Net.Implementation;
using Cognex.Telvaren.Services;

using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.JobValidation.ImageActions;
using Cognex.Telvaren.JobValidation.SetupActions;
using Cognex.Telvaren.JobValidation.TestActions;

namespace Cognex.Telvaren.JobValidation
{
    public partial class TelvarenValidationInfo : ITelvarenUserCredentials
    {
        #region Constants

        /// <summary>
        /// Browse names of the fixed validation folders. CreateHardwareFolder and
        /// CreateCleanupActions create folders under these names, and the GetValidationHardware and
        /// GetValidationCleanupSetupActionFolder lookups, AddVariant and CreateHardwareFolder find
        /// them again by the same strings.
        /// </summary>
        private const string ValidationHardwareBrowseName = "Hardware";
        private const string ValidationHardwareSetupBrowseName = "Hardware Setup";
        internal const string ValidationHardwareTestsBrowseName = "Hardware Tests";
        private const string ValidationCleanupBrowseName = "Cleanup";
        /// <summary>
        /// Public because it is the browse name given to the AcquireImage validation step.
        /// FindAction maps a path equal to this exact string to a new AcquireImage instead of
        /// searching a folder.
        /// </summary>
        public const string ValidationAcquireImageBrowseName = "AcquireImage";

        #endregion Constants

        #region Fields
        //these fields are due to hiding the test actions
        private ImageFolder                            _imageFolder;
        /// <summary>
        /// The four root trees. The constructor and deserialization each replace them through their
        /// property setters, and every Get...Folder lookup below searches one of them by browse
        /// name.
        /// </summary>
        private TestActionFolder                       _testActionFolder;
        private SetupActionFolder                      _setupActionFolder;
        private TelvarenValidationActionFolder              _validationActionFolder;
        /// <summary>
        /// Engine of the most recent Execute or ReplayUpTo call. A new one is created for each
        /// call, and this field only keeps it after the call returns.
        /// </summary>
        private ITelvarenValidationEngine                   _validationEngine;

        /// <summary>
        /// Not persisted, because VariantIndex is XmlIgnore. Every loaded or new instance therefore
        /// starts at index 0, which is the first entry of VariantNames if there is one.
        /// </summary>
        private int                                    _variantIndex = 0;
        /// <summary>
        /// Ignore makes AddUnknownImageTests remove earlier unknown-image tests and add none. The
        /// value is serialized through the UnknownImage property.
        /// </summary>
        private UnknownImageHandling                   _unknownImageHandling = UnknownImageHandling.Ignore;
        #endregion //FIELDS

        #region Serialization information

        /// <summary>
        /// Built once per process on first use of Serializer and shared by all instances, including
        /// the UnknownElement handler that Read attaches and detaches around each deserialization.
        /// </summary>
        private static XmlSerializer __serializer = null;


        /// <summary>
        /// Lazily constructs the serializer with the overrides from CreateOverrides, which name the
        /// XML elements for each polymorphic list. Those overrides are fixed when the serializer is
        /// constructed, so later changes to the cache are not picked up.
        /// </summary>
        private static XmlSerializer Serializer
        {
            get 
            {
                if (__serializer == null)
                {
                    // create the serializer only when we need it.
                    __serializer = new XmlSerializer(typeof(TelvarenValidationInfo), CreateOverrides());
                }

                return __serializer; 
            }
        }



        #endregion Serialization information

        #region Constructors (6)

        /// <summary>
        /// Creates the four root folders with localized display names. Assigning ImageFolder goes
        /// through its setter, which also rebuilds the image path map for the new empty tree.
        /// </summary>
        public TelvarenValidationInfo()
        {
            ImageFolder = new ImageFolder(Cognex.Telvaren.JobValidation.Properties.String.ImageFolder);
            SetupActionFolder = new SetupActionFolder(Cognex.Telvaren.JobValidation.Properties.String.SetupActionFolder);
            TestActionFolder = new TestActionFolder(Cognex.Telvaren.JobValidation.Properties.String.TestActionFolder);
            ValidationFolder = new TelvarenValidationActionFolder(Cognex.Telvaren.JobValidation.Properties.String.TestRunFolder); 
        }

        #endregion Constructors

        #region Properties (14)

        /// <summary>
        /// Derived from VariantNames and not serialized separately.
        /// </summary>
        [XmlIgnore]
        public int NumberOfVariants
        {
            get { return this.VariantNames.Count; }
        }

        /// <summary>
        /// Returns null when VariantIndex is outside 0..Count-1, for example when the variant list
        /// is empty. Setting a name that is not in VariantNames leaves the index unchanged instead
        /// of throwing.
        /// </summary>
        [XmlIgnore]
        public string CurrentVariantName
        {
            get
            {
                int idx = this.VariantIndex;
                if (0 <= idx && idx < this.VariantNames.Count)
                    return this.VariantNames[idx];
                return null;
            }
            set
            {
                int idx = this.VariantNames.IndexOf(value);
                if (0 <= idx)
                    this.VariantIndex = idx;
            }
        }

        /// <summary>
        /// Order matters: MoveVariant keeps this list and the per-variant validation folders at the
        /// same index. The setter replaces the list object without touching any folder.
        /// </summary>
        private List<string> _variantNames = new List<string>();
        public List<string> VariantNames
        {
            get { return this._variantNames; }
            set { this._variantNames = value; }
        }

        /// <summary>
        /// Not range-checked; CurrentVariantName treats an out-of-range value as no current
        /// variant.
        /// </summary>
        [XmlIgnore]
        public int VariantIndex
        {
            get { return this._variantIndex; }
            set { this._variantIndex = value; }
        }

        /// <summary>
        /// Execute clears this list at the start of each run and fills it from the validation tree
        /// afterwards. The list object is never replaced, so callers holding a reference see later
        /// updates.
        /// </summary>
        private readonly List<TelvarenValidationResult> _results = new List<TelvarenValidationResult>();
        [XmlIgnore]
        public List<TelvarenValidationResult> Results { get { return _results; } }

        /// <summary>
        /// Folds every result's status into Unknown through Downgrade, in list order, so an empty
        /// list yields Unknown. When the last result is still Unknown, CannotEvaluate is folded in
        /// as well. Execute maps Fail, Pass and CannotEvaluate to tag values and maps anything else
        /// to Unknown.
        /// </summary>
        [XmlIgnore]
        public TelvarenValidationStatus OverallStatus
        {
            get
            {
                TelvarenValidationStatus status = TelvarenValidationStatus.Unknown;
                if (_results != null)
                {
                    foreach (TelvarenValidationResult result in _results)
                        status = TelvarenValidationStatusUtilities.Downgrade(status, result.Status);
                    int resultCount = _results.Count;
                    if (0 < resultCount && _results[resultCount - 1].Status == TelvarenValidationStatus.Unknown)
                        status = TelvarenValidationStatusUtilities.Downgrade(status, TelvarenValidationStatus.CannotEvaluate);
                }
                return status;
            }
        }

        /// <summary>
        /// Name of the service value that receives the numeric ValidationStatusTagValue. Null is
        /// stored as empty, and an empty name makes UpdateValidationStatusTag write nothing.
        /// </summary>
        private string                                 _validationStatusTag = String.Empty;
        public string ValidationStatusTag
        {
            get { return _validationStatusTag ?? String.Empty; }
            set { _validationStatusTag = value ?? String.Empty; }
        }

        /// <summary>
        /// Serialized setting read by AddUnknownImageTests and AddUnknownImageValidationActions. It
        /// decides whether unknown images get tests and what their Job Fail step expects.
        /// </summary>
        public UnknownImageHandling UnknownImage
        {
            get { return _unknownImageHandling; }
            set { _unknownImageHandling = value; }
        }

        /// <summary>
        /// Starts at the latest format version and is overwritten when a document carries a Version
        /// attribute. Documents without that attribute keep the latest version.
        /// </summary>
        private Version _version = new Version(__latestVersion.ToString());
        [XmlAttribute("Version")]
        public string VersionString
        {
            get { return _version.ToString(); }
            set
            {
                try
                {
                    _version = new Version(value);
                }
                catch
                {
                    _version = new Version("0.0.0.0"); // set version back to this very old version if unable to parse the string
                }
            }
        }

        /// <summary>
        /// Path-keyed caches rebuilt by UpdateMaps. While a cache has entries, FindValidationAction
        /// or FindAction answers from it instead of walking the tree. Actions or images added after
        /// the last rebuild are therefore not found by path until the maps are rebuilt.
        /// </summary>
        private readonly Dictionary<string, TelvarenValidationActionBase> _validationActionMap = new Dictionary<string, TelvarenValidationActionBase>();
        private readonly Dictionary<string, ImageBase> _imageMap = new Dictionary<string, ImageBase>();


        #region Serialized File Credentials


        /// <summary>
        /// Login values stored in the XML and exposed through ITelvarenUserCredentials in the other
        /// part of this class.
        /// </summary>
        private string _UserName = string.Empty;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        /// <summary>
        /// Encrypted bytes as serialized. Assigning them drops the cached plain-text password, so
        /// the next read of PasswordInternal decrypts the new bytes.
        /// </summary>
        private byte[] _encryptedPassword;
        public byte[] Password
        {
            get { return _encryptedPassword; }
            set { _encryptedPassword = value; _password = null; }
        }

        /// <summary>
        /// Plain-text cache. The getter decrypts Password once with Encrypt.av_decrypt, decodes the
        /// bytes as UTF-8 and reuses that string on later reads. The setter re-encrypts only when
        /// the value differs, so assigning the same string again leaves Password's bytes alone.
        /// </summary>
        private string _password = null;
        [XmlIgnore]
        public string PasswordInternal
        {
            get
            {
                if (_password == null)
                {
                    byte[] buffer = Encrypt.av_decrypt(_encryptedPassword);
                    _password = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                }
                return _password;
            }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    _encryptedPassword = Encrypt.av_encrypt(_password);
                }
            }
        }

        /// <summary>
        /// Defaults to 21, the standard FTP control port, when the document does not set it.
        /// </summary>
        private int _FtpPortNumber = 21;
        public int FtpPortNumber
        {
            get { return _FtpPortNumber; }
            set { _FtpPortNumber = value; }
        }

        private string _Domain;
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }


        #endregion Serialized File Credentials

        /// <summary>
        /// Passed to the engine's ReplayUpTo as its streamlined flag; defaults to true.
        /// </summary>
        private bool _streamlinedReplay = true;
        public bool StreamlinedReplay
        {
            get { return _streamlinedReplay; }
            set { _streamlinedReplay = value; }
        }

        #endregion Properties

        #region Methods (36)

        #region OVERALL METHODS (starting with Get, Set, Add, Find, Contains, Execute, Replay) (19)

        // Starting with Add (3) 
        public void AddVariant(string variantName)
        {
            // Idempotent per variant. The name is appended only if it is missing. Each of the
            // seven per-variant folders (setup, limit tests, defect tests, and the validation
            // tests folder with its setup, limit and image subfolders) is created only when no
            // folder with its browse name exists. Calling this for an existing variant therefore
            // only fills in missing folders, and VariantsChanged fires only when the name was new.
            bool changed = false;
            if (!VariantNames.Contains(variantName))
            {
                VariantNames.Add(variantName);
                changed = true;
            }

            string setupActionFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);
            SetupActionFolder setupActionFolder = SetupActionFolder.FindByBrowseName(setupActionFolderBrowseName) as SetupActionFolder;
            if (setupActionFolder == null)
            {
                string setupActionFolderName = SetupActionFolder.GetSetupFolderName(variantName);
                setupActionFolder = new SetupActionFolder(setupActionFolderName, setupActionFolderBrowseName);
                SetupActionFolder.Add(setupActionFolder);
            }

            string limitTestsFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);
            TestActionFolder limitTestActionFolder = TestActionFolder.FindByBrowseName(limitTestsFolderBrowseName) as TestActionFolder;
            if (limitTestActionFolder == null)
            {
                string limitTestFolderName = TestActionFolder.GetLimitTestFolderName(variantName);
                limitTestActionFolder = new TestActionFolder(limitTestFolderName, limitTestsFolderBrowseName);
                TestActionFolder.Add(limitTestActionFolder);
            }

            string defectTestsFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);
            TestActionFolder defectTestActionFolder = TestActionFolder.FindByBrowseName(defectTestsFolderBrowseName) as TestActionFolder;
            if (defectTestActionFolder == null)
            {
                string defectTestFolderName = TestActionFolder.GetDefectTestFolderName(variantName);
                defectTestActionFolder = new TestActionFolder(defectTestFolderName, defectTestsFolderBrowseName);
                TestActionFolder.Add(defectTestActionFolder);
            }

            string validationTestsFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationTestsFolder = ValidationFolder.FindByBrowseName(validationTestsFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationTestsFolder == null)
            {
                string validationTestsFolderName = TelvarenValidationActionFolder.GetTestsFolderName(variantName);
                validationTestsFolder = new TelvarenValidationActionFolder(validationTestsFolderName, validationTestsFolderBrowseName);
                ValidationFolder.Add(validationTestsFolder);
            }

            string validationSetupFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(variantName);
            // These three validation subfolders are looked up and added inside the variant's tests
            // folder rather than at the validation root.
            TelvarenValidationActionFolder validationSetupFolder = validationTestsFolder.FindByBrowseName(validationSetupFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationSetupFolder == null)
            {
                string validationSetupFolderName = TelvarenValidationActionFolder.GetSetupFolderName(variantName);
                validationSetupFolder = new TelvarenValidationActionFolder(validationSetupFolderName, validationSetupFolderBrowseName);
                validationTestsFolder.Add(validationSetupFolder);
            }

            string validationLimitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationLimitTestsFolder = validationTestsFolder.FindByBrowseName(validationLimitTestsFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationLimitTestsFolder == null)
            {
                string validationLimitTestsFolderName = TelvarenValidationActionFolder.GetLimitTestsFolderName(variantName);
                validationLimitTestsFolder = new TelvarenValidationActionFolder(validationLimitTestsFolderName, validationLimitTestsFolderBrowseName);
                validationTestsFolder.Add(validationLimitTestsFolder);
            }

            string validationImageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationImageTestsFolder = validationTestsFolder.FindByBrowseName(validationImageTestsFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationImageTestsFolder == null)
            {
                string validationImageTestsFolderName = TelvarenValidationActionFolder.GetImageTestsFolderName(variantName);
                validationImageTestsFolder = new TelvarenValidationActionFolder(validationImageTestsFolderName, validationImageTestsFolderBrowseName);
                validationTestsFolder.Add(validationImageTestsFolder);
            }

            //after adding a new variant, move "Hardware" to the end
            TelvarenValidationActionFolder valHardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
            // Re-adding Hardware and then Cleanup moves both to the end, so the new variant's
            // folder lands before them and Cleanup stays last. For example, [A Tests, Hardware,
            // Cleanup] plus B first becomes [A Tests, Hardware, Cleanup, B Tests] and then [A
            // Tests, B Tests, Hardware, Cleanup].
            if (valHardwareFolder != null)
            { 
                ValidationFolder.Remove(valHardwareFolder);
                ValidationFolder.Add(valHardwareFolder); 
            }

            TelvarenValidationActionFolder valCleanupFolder = GetValidationCleanupSetupActionFolder();
            if (valCleanupFolder != null)
            {
                ValidationFolder.Remove(valCleanupFolder);
                ValidationFolder.Add(valCleanupFolder);
            }

            if(changed)
                FireVariantsChanged();
        }

        /// <summary>
        /// Uses one index for both VariantNames and the validation root. The two only line up while
        /// the variant tests folders come before Hardware and Cleanup, as AddVariant arranges.
        /// VariantNames.Insert throws for an index beyond the list's count after the removal, and
        /// VariantsChanged fires on every call.
        /// </summary>
        public void MoveVariant(string variantName, int index)
        {
            if (VariantNames.Remove(variantName))
            {
                VariantNames.Insert(index, variantName);
            }
            // The tests folder moves even when the name was not in the list. Nothing moves when
            // the variant has no tests folder.
            string validationTestsFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationTestsFolder = ValidationFolder.FindByBrowseName(validationTestsFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationTestsFolder != null)
            {
                ValidationFolder.Remove(validationTestsFolder);
                ValidationFolder.Insert(index, validationTestsFolder);
            }

            FireVariantsChanged();
        }

        /// <summary>
        /// Removes the name and the variant's setup, limit-test, defect-test and validation tests
        /// folders. The validation setup, limit and image subfolders are children of the tests
        /// folder and go with it. Images are rewritten with string.Empty as the new variant name.
        /// Missing folders are skipped, and VariantsChanged fires even when the name was not
        /// listed.
        /// </summary>
        public void DeleteVariant(string variantName)
        {
            VariantNames.Remove(variantName);
            UpdateImageVariantName(ImageFolder, variantName, string.Empty);

            string setupActionFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);
            SetupActionFolder setupActionFolder = SetupActionFolder.FindByBrowseName(setupActionFolderBrowseName) as SetupActionFolder;
            if (setupActionFolder != null)
            {
                SetupActionFolder.Remove(setupActionFolder);
            }

            string limitTestsFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);
            TestActionFolder limitTestActionFolder = TestActionFolder.FindByBrowseName(limitTestsFolderBrowseName) as TestActionFolder;
            if (limitTestActionFolder != null)
            {
                TestActionFolder.Remove(limitTestActionFolder);
            }

            string defectTestsFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);
            TestActionFolder defectTestActionFolder = TestActionFolder.FindByBrowseName(defectTestsFolderBrowseName) as TestActionFolder;
            if (defectTestActionFolder != null)
            {
                TestActionFolder.Remove(defectTestActionFolder);
            }

            string validationTestsFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationTestsFolder = ValidationFolder.FindByBrowseName(validationTestsFolderBrowseName) as TelvarenValidationActionFolder;
            if (validationTestsFolder != null)
            {
                ValidationFolder.Remove(validationTestsFolder);
            }

            FireVariantsChanged();
        }

        public void RenameVariant(string oldName, string newName)
        {
            // Replaces the name in place so the variant keeps its position, then renames every
            // per-variant folder found under the old browse names. Nothing checks that newName is
            // unused, so renaming onto an existing name leaves two identical entries. An unknown
            // oldName changes nothing and raises no event.
            int index = VariantNames.IndexOf(oldName);
            if (0 <= index)
            {
                VariantNames.RemoveAt(index);
                VariantNames.Insert(index, newName);
                UpdateImageVariantName(ImageFolder, oldName, newName);

                string oldSetupActionFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(oldName);
                SetupActionFolder setupActionFolder = SetupActionFolder.FindByBrowseName(oldSetupActionFolderBrowseName) as SetupActionFolder;
                if (setupActionFolder != null)
                {
                    string name = SetupActionFolder.GetSetupFolderName(newName);
                    string browseName = SetupActionFolder.GetSetupFolderBrowseName(newName);
                    setupActionFolder.Name = name;
                    setupActionFolder.BrowseName = browseName;
                }

                string oldLimitTestsFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(oldName);
                TestActionFolder limitTestActionFolder = TestActionFolder.FindByBrowseName(oldLimitTestsFolderBrowseName) as TestActionFolder;
                if (limitTestActionFolder != null)
                {
                    string name = TestActionFolder.GetLimitTestFolderName(newName);
                    string browseName = TestActionFolder.GetLimitTestFolderBrowseName(newName);
                    limitTestActionFolder.Name = name;
                    limitTestActionFolder.BrowseName = browseName;
                }

                string oldDefectTestsFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(oldName);
                TestActionFolder defectTestActionFolder = TestActionFolder.FindByBrowseName(oldDefectTestsFolderBrowseName) as TestActionFolder;
                if (defectTestActionFolder != null)
                {
                    string name = TestActionFolder.GetDefectTestFolderName(newName);
                    string browseName = TestActionFolder.GetDefectTestFolderBrowseName(newName);
                    defectTestActionFolder.Name = name;
                    defectTestActionFolder.BrowseName = browseName;
                }

                string oldValidationTestsFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(oldName);
                TelvarenValidationActionFolder validationTestsFolder = ValidationFolder.FindByBrowseName(oldValidationTestsFolderBrowseName) as TelvarenValidationActionFolder;
                if (validationTestsFolder != null)
                {
                    string name = TelvarenValidationActionFolder.GetTestsFolderName(newName);
                    string browseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(newName);
                    validationTestsFolder.Name = name;
                    validationTestsFolder.BrowseName = browseName;

                    string oldValidationSetupFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(oldName);
                    TelvarenValidationActionFolder validationSetupFolder = validationTestsFolder.FindByBrowseName(oldValidationSetupFolderBrowseName) as TelvarenValidationActionFolder;
                    if (validationSetupFolder != null)
                    {
                        name = TelvarenValidationActionFolder.GetSetupFolderName(newName);
                        browseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(newName);
                        validationSetupFolder.Name = name;
                        validationSetupFolder.BrowseName = browseName;
                    }

                    string oldValidationLimitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(oldName);
                    TelvarenValidationActionFolder validationLimitTestsFolder = validationTestsFolder.FindByBrowseName(oldValidationLimitTestsFolderBrowseName) as TelvarenValidationActionFolder;
                    if (validationLimitTestsFolder != null)
                    {
                        name = TelvarenValidationActionFolder.GetLimitTestsFolderName(newName);
                        browseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(newName);
                        validationLimitTestsFolder.Name = name;
                        validationLimitTestsFolder.BrowseName = browseName;
                    }

                    string oldValidationImageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(oldName);
                    TelvarenValidationActionFolder validationImageTestsFolder = validationTestsFolder.FindByBrowseName(oldValidationImageTestsFolderBrowseName) as TelvarenValidationActionFolder;
                    if (validationImageTestsFolder != null)
                    {
                        name = TelvarenValidationActionFolder.GetImageTestsFolderName(newName);
                        browseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(newName);
                        validationImageTestsFolder.Name = name;
                        validationImageTestsFolder.BrowseName = browseName;
                    }

                    // Each validation action in the renamed tests folder that has a resolved
                    // RefAction gets RefPath re-read from it. Stored reference paths then agree
                    // with the referenced actions after the renames above. Actions without a
                    // RefAction keep their old RefPath.
                    IEnumerable<TelvarenValidationAction> validationActions =
                        validationTestsFolder.GetAllActions().OfType<TelvarenValidationAction>().Where(a => a.RefAction != null);
                    foreach (TelvarenValidationAction validationAction in validationActions)
                        validationAction.RefPath = validationAction.RefAction.Path;
                }

                FireVariantRenamed(oldName, newName);
            }
        }

        /// <summary>
        /// StringWriter reports UTF-16 as its Encoding, and XmlSerializer copies that into the XML
        /// declaration. Overriding it makes ToString declare utf-8, matching the UTF-8 text that
        /// Write(fileName) stores.
        /// </summary>
        private sealed class StringWriterWithEncoding : StringWriter
        {
            private readonly Encoding _encoding;
            public StringWriterWithEncoding(Encoding encoding) { _encoding = encoding; }
            public override Encoding Encoding { get { return _encoding; } }
        }

        /// <summary>
        /// Serializes the whole instance, with the CreateOverrides element names, into an XML
        /// string. Write and the trace calls use this text, so it is the stored format rather than
        /// a short description.
        /// </summary>
        public override string ToString()
        {
            StringWriter writer = new StringWriterWithEncoding(Encoding.UTF8);
            Serializer.Serialize(writer, this);
            return writer.ToString();
        }


        // Starting with Find (2)

        public TelvarenValidationActionBase FindValidationAction(string path)
        {
            // Null or empty paths return null. When the action map has entries, the answer comes
            // only from it, so a path missing from the map returns null even if the tree contains
            // it. An empty map, such as before the first UpdateMaps, falls back to searching the
            // validation tree.
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            if (_validationActionMap.Count > 0)
            {
                TelvarenValidationActionBase actionBase;
                _validationActionMap.TryGetValue(path, out actionBase);
                return actionBase;
            } 
            else
            {
                return _validationActionFolder.FindByPath(path);
            }
        }

        /// <summary>
        /// For a folder, returns the first image-referencing step directly inside it. For any other
        /// action, searches that action's parent folder around its position, as
        /// FindAssociatedImageActionInFolder does. A null action throws when ParentFolder is read.
        /// </summary>
        public TelvarenValidationAction FindAssociatedImageAction(TelvarenValidationActionBase currentAction)
        {
            if (currentAction is TelvarenValidationActionFolder)
                return FindAssociatedImageActionInFolder(null, currentAction as TelvarenValidationActionFolder);
            else
                return FindAssociatedImageActionInFolder(currentAction, currentAction.ParentFolder);
        }

        // Starting with Contains (1) 

        public bool ContainsAction(TelvarenValidationActionBase action)
        {
            // Searches from the validation root, so the root itself also counts as contained.
            return ContainsAction(action, ValidationFolder);
        }

        /// <summary>
        /// Depth-first search using ==, through every nested folder. It returns true as soon as
        /// folder is the action itself, a direct child is the action, or a subfolder contains it.
        /// </summary>
        public bool ContainsAction(TelvarenValidationActionBase action, TelvarenValidationActionFolder folder)
        {
            if (folder == action)
                return true;
            foreach (TelvarenValidationActionBase folderAction in folder.Actions)
            {
                if (folderAction == action)
                    return true;
                if ((folderAction is TelvarenValidationActionFolder) && ContainsAction(action, folderAction as TelvarenValidationActionFolder))
                    return true;
            }
            return false;
        }


        // Starting with Execute (3) 

        public void Execute(TelvarenValidationActionFolder folder, ITelvarenVisionValidationService valService, TelvarenValidationActionType stepWhen, ValidationStepCompleteEventHandler stepHandler)
        {
            // Clears results, sets the status tag to InProgress (2) and runs folder with a fresh
            // engine. TelvarenNotConnectedException is traced and rethrown; any other exception is
            // traced and swallowed. In every case the finally block detaches the handler,
            // disconnects the image folder, gathers results and sets the tag from OverallStatus:
            // Fail writes -1, Pass 1, CannotEvaluate 0 and anything else -2.
            try
            {
                ClearResults();
                UpdateValidationStatusTag(ValidationStatusTagValue.InProgress, valService);
                _validationEngine = new TelvarenValidationEngine(valService, this);
                // The handler is attached to this run's engine only and is detached again in
                // finally.
                if (stepHandler != null)
                    _validationEngine.ValidationStepComplete += stepHandler;
                _validationEngine.Run(folder);
            }
            catch (TelvarenNotConnectedException e)
            {
                TelvarenTrace.TraceWarning("Validation execution failed: " + e.Message);
                throw;
            }
            catch (System.Exception e)
            {
                TelvarenTrace.TraceWarning("Validation execution failed: " + e.Message);
            }
            finally
            {
                if (stepHandler != null)
                    _validationEngine.ValidationStepComplete -= stepHandler;
                // The image folder is disconnected after every run, including failed ones.
                _imageFolder.Disconnect();

                // A failure while gathering results or mapping the status leaves the tag at
                // Unknown (-2) rather than at InProgress.
                try
                {
                    // Results are read from the whole validation tree, not only from the folder
                    // that ran.
                    _validationActionFolder.GetResults(_results, valService);
                    ValidationStatusTagValue tagValue;
                    switch (OverallStatus)
                    {
                        case TelvarenValidationStatus.Fail: tagValue = ValidationStatusTagValue.Fail; break;
                        case TelvarenValidationStatus.Pass: tagValue = ValidationStatusTagValue.Pass; break;
                        case TelvarenValidationStatus.CannotEvaluate: tagValue = ValidationStatusTagValue.Incomplete; break;
                        default: tagValue = ValidationStatusTagValue.Unknown; break;
                    }
                    UpdateValidationStatusTag(tagValue, valService);
                }
                catch (System.Exception e)
                {
                    TelvarenTrace.TraceWarning("Validation results collection failed: " + e.Message);
                    UpdateValidationStatusTag(ValidationStatusTagValue.Unknown, valService);
                }
            }
        }

        /// <summary>
        /// Clears the per-action results in the validation tree and the collected list. Execute
        /// calls this first so a run never mixes in results from earlier runs.
        /// </summary>
        public void ClearResults()
        {
            _validationActionFolder.ClearResults();
            _results.Clear();
        }




        /// <summary>
        /// Replays from the validation root.
        /// </summary>
        public void ReplayUpTo(TelvarenValidationAction targetAction, ITelvarenVisionValidationService valService)
        {
            ReplayUpTo(ValidationFolder, targetAction, valService);
        }

        /// <summary>
        /// Uses a fresh engine with the StreamlinedReplay setting. Any exception, including a
        /// not-connected error, is traced and swallowed, and the image folder is disconnected in
        /// every case. Results and the status tag are not touched.
        /// </summary>
        public void ReplayUpTo(TelvarenValidationActionFolder folder, TelvarenValidationAction targetAction, ITelvarenVisionValidationService valService)
        {
            try
            {
                _validationEngine = new TelvarenValidationEngine(valService, this);
                _validationEngine.ReplayUpTo(folder, targetAction, _streamlinedReplay);
            }
            catch (System.Exception e)
            {
                TelvarenTrace.TraceWarning("Validation replay failed: " + e.Message);
            }
            finally
            {
                _imageFolder.Disconnect();
            }
        }

        #endregion OVERALL METHODS (starting with Get, Set, Add, Find, Contains, Execute, Replay)

        #region TEST ACTIONS (7)

        /// <summary>
        /// Root of the test action tree; the limit, defect and hardware test folders are found in
        /// it by browse name.
        /// </summary>
        public TestActionFolder                        TestActionFolder
        {
            get { return _testActionFolder; }
            set { _testActionFolder = value; }
        }

        #region GET limit, defect, hardware tests folders (3)

        // Responsible for getting the limit (non-image) tests folder for a given variant
        public TestActionFolder GetLimitTestsFolder(string variantName)
        {
            // Returns null when the variant has no limit tests folder, for example before
            // AddVariant has created it.
            string testFolderBrowseName = TestActionFolder.GetLimitTestFolderBrowseName(variantName);
            TestActionFolder limitTestsFolder = TestActionFolder.FindByBrowseName(testFolderBrowseName) as TestActionFolder;
            return limitTestsFolder;
        }

        // Responsible for getting the defect (image) tests folder for a given variant
        public TestActionFolder GetDefectTestsFolder(string variantName)
        {
            // Null when missing. CreateImageTests reads this folder's actions to build one
            // validation step per defect test for each image.
            string testFolderBrowseName = TestActionFolder.GetDefectTestFolderBrowseName(variantName);
            TestActionFolder defectTestsFolder = TestActionFolder.FindByBrowseName(testFolderBrowseName) as TestActionFolder;
            return defectTestsFolder;
        }

        /// <summary>
        /// Null until InitWizardFolders or loaded data supplies the hardware test folder.
        /// CreateHardwareFolder treats null like an empty folder.
        /// </summary>
        public TestActionFolder GetHardwareTestActionFolder()
        {
            string browseName = TestActionFolder.GetHardwareTestFolderBrowseName();
            TestActionFolder hardwareTestActionFolder = TestActionFolder.FindByBrowseName(browseName) as TestActionFolder;
            return hardwareTestActionFolder;
        }

        #endregion GET limit, defect, hardware tests folders (3)

        #endregion TEST ACTIONS (5)

        #region SETUP ACTIONS (3)
        /// <summary>
        /// Root of the setup action tree, holding the per-variant, hardware and cleanup setup
        /// folders.
        /// </summary>
        public SetupActionFolder                       SetupActionFolder
        {
            get { return _setupActionFolder; }
            set { _setupActionFolder = value; }
        }

        #region GET setup, hardware, cleanup folders (3)
        /// <summary>
        /// Null when absent; CreateHardwareFolder then builds no Setup subfolder.
        /// </summary>
        public SetupActionFolder GetHardwareSetupActionFolder()
        {
            string browseName = SetupActionFolder.GetHardwareSetupFolderBrowseName();
            SetupActionFolder hardwareSetupActionFolder = SetupActionFolder.FindByBrowseName(browseName) as SetupActionFolder;
            return hardwareSetupActionFolder;
        }

        /// <summary>
        /// Null when the variant has no setup folder.
        /// </summary>
        public SetupActionFolder GetSetupActionFolder(string variantName)
        {
            string setupFolderBrowseName = SetupActionFolder.GetSetupFolderBrowseName(variantName);
            SetupActionFolder setupActionFolder = SetupActionFolder.FindByBrowseName(setupFolderBrowseName) as SetupActionFolder;
            return setupActionFolder;
        }

        /// <summary>
        /// Null when absent. CreateCleanupActions then removes the cleanup validation folder
        /// without building a new one.
        /// </summary>
        public SetupActionFolder GetCleanupSetupActionFolder()
        {
            string cleanUpSetupFolderBrowseName = SetupActionFolder.GetCleanupSetupFolderBrowseName();
            SetupActionFolder cleanupSetupActionFolder = SetupActionFolder.FindByBrowseName(cleanUpSetupFolderBrowseName) as SetupActionFolder;
            return cleanupSetupActionFolder;
        }

        #endregion SETUP ACTIONS (6)

        #endregion SETUP ACTIONS (3)

        #region VALIDATION ACTIONS (22)

        /// <summary>
        /// Root of the validation tree that Execute runs and UpdateMaps indexes. AddVariant keeps
        /// its direct children ordered as the per-variant tests folders followed by Hardware and
        /// Cleanup.
        /// </summary>
        public TelvarenValidationActionFolder               ValidationFolder
        {
            get { return _validationActionFolder; }
            set { _validationActionFolder = value; }
        }
        //looks like real serializer barf for NamedObject (which contains a List<params> member)
        //and therefore .Count was causing infinite loop.
        [XmlIgnore]
        public bool EmptyValidationFolder
        {
            // True for a null root or a root with no direct children; nested contents are not
            // examined.
            get { return _validationActionFolder == null || _validationActionFolder.Count == 0; }
        }

        #region GET validation folders

        /// <summary>
        /// Null when the variant has no tests folder, and the three getters below then return null
        /// as well.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationFolder(string variantName)
        {
            string testsFolderBrowseName = TelvarenValidationActionFolder.GetTestsFolderBrowseName(variantName);
            TelvarenValidationActionFolder validationTestsFolder = ValidationFolder.FindByBrowseName(testsFolderBrowseName) as TelvarenValidationActionFolder;
            return validationTestsFolder;
        }

        /// <summary>
        /// Looks only inside the variant's tests folder. A folder with the same browse name
        /// elsewhere in the tree is not returned.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationSetupActionFolder(string variantName)
        {
            TelvarenValidationActionFolder validationSetupFolder = null;
            TelvarenValidationActionFolder validationTestsFolder = GetValidationFolder(variantName);
            if (validationTestsFolder != null)
            {
                string setupFolderBrowseName = TelvarenValidationActionFolder.GetSetupFolderBrowseName(variantName);
                validationSetupFolder = validationTestsFolder.FindByBrowseName(setupFolderBrowseName) as TelvarenValidationActionFolder;
            }
            return validationSetupFolder;
        }

        public TelvarenValidationActionFolder GetValidationLimitTestsFolder(string variantName)
        {
            TelvarenValidationActionFolder validationLimitTestsFolder = null;
            TelvarenValidationActionFolder validationTestsFolder = GetValidationFolder(variantName);
            if (validationTestsFolder != null)
            {
                string limitTestsFolderBrowseName = TelvarenValidationActionFolder.GetLimitTestsFolderBrowseName(variantName);
                validationLimitTestsFolder = validationTestsFolder.FindByBrowseName(limitTestsFolderBrowseName) as TelvarenValidationActionFolder;
            }
            return validationLimitTestsFolder;
        }

        public TelvarenValidationActionFolder GetValidationImageTestsFolder(string variantName)
        {
            TelvarenValidationActionFolder validationImageTestsFolder = null;
            TelvarenValidationActionFolder validationTestsFolder = GetValidationFolder(variantName);
            if (validationTestsFolder != null)
            {
                string imageTestsFolderBrowseName = TelvarenValidationActionFolder.GetImageTestsFolderBrowseName(variantName);
                validationImageTestsFolder = validationTestsFolder.FindByBrowseName(imageTestsFolderBrowseName) as TelvarenValidationActionFolder;
            }
            return validationImageTestsFolder;
        }

        /// <summary>
        /// Null when CreateHardwareFolder found no hardware setup or test actions, because it
        /// removes the folder in that case.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationHardwareFolder()
        {
            return ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
        }

        /// <summary>
        /// Both folder levels must exist; a missing Hardware folder or a missing setup subfolder
        /// gives null.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationHardwareSetupActionFolder()
        {
            TelvarenValidationActionFolder hardwareSetupFolder = null;
            TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
            if (hardwareFolder != null)
                hardwareSetupFolder = hardwareFolder.FindByBrowseName(ValidationHardwareSetupBrowseName) as TelvarenValidationActionFolder;
            return hardwareSetupFolder;
        }

        /// <summary>
        /// Returns the subfolder with the Hardware Tests browse name, or null if either level is
        /// missing.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationHardwareTestsFolder()
        {
            TelvarenValidationActionFolder hardwareTestsFolder = null;
            TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
            if (hardwareFolder != null)
                hardwareTestsFolder = hardwareFolder.FindByBrowseName(ValidationHardwareTestsBrowseName) as TelvarenValidationActionFolder;
            return hardwareTestsFolder;
        }

        /// <summary>
        /// Null when no cleanup validation folder was built, for example when the cleanup setup
        /// folder was missing or empty at the last CreateCleanupActions call.
        /// </summary>
        public TelvarenValidationActionFolder GetValidationCleanupSetupActionFolder()
        {
            return ValidationFolder.FindByBrowseName(ValidationCleanupBrowseName) as TelvarenValidationActionFolder;
        }

        #endregion GET validation folders

        #region GET RESULTS, EXECUTION

        /// <summary>
        /// These three overloads catch and discard TelvarenNotConnectedException, so only the
        /// four-argument Execute lets it reach the caller. Other failures are already swallowed
        /// there. This one runs the given folder.
        /// </summary>
        public void Execute(TelvarenValidationActionFolder folder, ITelvarenVisionValidationService valService)
        {
            try
            {
                Execute(folder, valService, TelvarenValidationActionType.All, null);
            }
            catch (TelvarenNotConnectedException)
            {
            }
        }

        // Runs against the current validation suite from a specific step handler (validation action type)
        public void Execute(ITelvarenVisionValidationService valService, TelvarenValidationActionType stepWhen, ValidationStepCompleteEventHandler stepHandler)
        {
            // Runs the whole validation tree with the handler attached for each completed step.
            try
            {
                Execute(this.ValidationFolder, valService, stepWhen, stepHandler);
            }
            catch (TelvarenNotConnectedException)
            {
            }
        }

        /// <summary>
        /// Runs the whole validation tree with no step handler.
        /// </summary>
        public void Execute(ITelvarenVisionValidationService valService)
        {
            try
            {
                Execute(this.ValidationFolder, valService, TelvarenValidationActionType.None, null);
            }
            catch (TelvarenNotConnectedException)
            {
            }
        }
        #endregion GET RESULTS, EXECUTION

        #region Sync
        /// <summary>
        /// Copies report data onto actions matched by path; report actions with no matching path
        /// are skipped. A null report or report folder does nothing. Matching goes through
        /// FindValidationAction, so it uses the action map when that is populated.
        /// </summary>
        public void FillValidationFromReport(TelvarenValidationReport report)
        {
            if (report == null || report.ValidationFolder == null)
                return;

            // Walks every action that GetAllActions yields for the report's folder and matches
            // each one separately.
            foreach (TelvarenValidationActionBase action in report.ValidationFolder.GetAllActions())
            {
                TelvarenValidationActionBase other = 
                    FindValidationAction(action.Path);

                if (other != null)
                    other.FillFromReport(action);
            }
        }

        #endregion Sync


        /// <summary>
        /// Rebuilds both path caches from the current trees. Call it after structural edits so that
        /// FindValidationAction and FindAction see the new paths.
        /// </summary>
        public void UpdateMaps()
        {
            this.UpdateValidationActionMap();
            this.UpdateImageMap();
        }

        /// <summary>
        /// Images with null or empty paths are left out. For a duplicate path, the image visited
        /// last wins, because the indexer overwrites.
        /// </summary>
        private void UpdateImageMap()
        {
            _imageMap.Clear();
            foreach (var root in from i in this.ImageFolder.GetAllImages()
                                 where !string.IsNullOrEmpty(i.Path)
                                 select i)
            {
                _imageMap[root.Path] = root;
            }
        }

        /// <summary>
        /// Actions with empty paths are skipped. For duplicate paths, the last action in
        /// GetAllActions order wins.
        /// </summary>
        private void UpdateValidationActionMap()
        {
            _validationActionMap.Clear();
            foreach (var root in from a in this.ValidationFolder.GetAllActions()
                                 where !string.IsNullOrEmpty(a.Path)
                                 select a)
            {
                _validationActionMap[root.Path] = root;
            }
        }



        #endregion VALIDATION ACTIONS

        #region SEQUENCING

        #region CREATIONS

        /// <summary>
        /// Rebuilds a variant's image tests while keeping the expectations already recorded in its
        /// current image tests, which GetDefectsHashTable reads before the tree is regenerated.
        /// imagesCorrect chooses which side wins when an image's status and its Job Fail
        /// expectation disagree.
        /// </summary>
        public void CreateImageTests(string variantName, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
        {
            var defectHashTable = this.GetDefectsHashTable(variantName);
            this.CreateImageTests(variantName, defectHashTable, isJobFailDefectTest, imagesCorrect);

        }

        //keep custom validation actions around when image tests are newly generated from the snapshot
        private void TransferCustomValidationActions(TelvarenValidationActionFolder imageTests, TelvarenValidationActionFolder backup)
        {
            // Moves custom actions from the backup tree into the rebuilt folder at the same path.
            // Walking backwards while inserting keeps their order: front customs C1, C2 are
            // inserted at 0 as C2 then C1, giving C1, C2 again. Customs C3, C4 that refer to a
            // TestAction go after the last generated step N, inserted as C4 then C3, giving N, C3,
            // C4. Customs whose path has no matching folder stay in the backup and are dropped
            // with it.
            string path = backup.Path;

            for (int i = backup.Actions.Length - 1; i >= 0; i--)
            {
                TelvarenValidationActionBase validationAction = backup.Actions[i];
                if (validationAction.Custom)
                {
                    TelvarenValidationActionFolder destination = imageTests.FindByPath(path) as TelvarenValidationActionFolder;
                    if (destination != null)
                    {
                        // An action is removed from the backup only once a destination exists.
                        // Because the loop runs backwards, removing index i leaves the indices
                        // still to visit valid.
                        backup.RemoveAt(i);

                        // Anything other than a validation action referring to a TestAction,
                        // including custom folders, goes to the front.
                        bool inFrontOfEverything = true;
                        TelvarenValidationAction validationValidationAction = validationAction as TelvarenValidationAction;
                        if ((validationValidationAction != null) && (validationValidationAction.RefAction is TestAction))
                            inFrontOfEverything = false;

                        if (inFrontOfEverything)
                        {
                            destination.Insert(0, validationAction);
                        }
                        else
                        {
                            // index stays 0 when the destination holds only custom actions, so the
                            // step then also goes to the front.
                            int index = 0;
                            for (int j = destination.Actions.Length - 1; j >= 0; j--)
                            {
                                if (!destination.Actions[j].Custom)
                                {
                                    index = j + 1;
                                    break;
                                }
                            }
                            destination.Insert(index, validationAction);
                        }
                    }
                }
            }

            // Recursion covers only the folders still in the backup; custom folders moved above
            // took their contents with them.
            foreach (TelvarenValidationActionBase action in backup.Actions)
            {
                TelvarenValidationActionFolder folder = action as TelvarenValidationActionFolder;
                if (folder != null)
                    TransferCustomValidationActions(imageTests, folder);
            }
        }

        /// <summary>
        /// Empties the variant's image tests folder into a backup, iterating backwards and
        /// inserting at 0 so the order is kept. It then regenerates the folder from the image tree,
        /// the defect tests and defectsHashTable, and returns custom actions from the backup. Old
        /// generated actions are discarded with the backup. Nothing happens when the variant has no
        /// image tests folder.
        /// </summary>
        public void CreateImageTests(string variantName, Hashtable defectsHashTable, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
        {
            TestActionFolder defectTestActionFolder = GetDefectTestsFolder(variantName);
            TelvarenValidationActionFolder validationImageTestFolder = GetValidationImageTestsFolder(variantName);
            if (validationImageTestFolder != null)
            {
                TelvarenValidationActionFolder backup = new TelvarenValidationActionFolder(validationImageTestFolder.Path);
                for (int i = validationImageTestFolder.Actions.Length - 1; i >= 0; i--)
                {
                    TelvarenValidationActionBase action = validationImageTestFolder.Actions[i];
                    validationImageTestFolder.RemoveAt(i);
                    backup.Insert(0, action);
                }
                validationImageTestFolder.Clear();

                CreateImageTests(variantName, ImageFolder, defectTestActionFolder, defectsHashTable, validationImageTestFolder, isJobFailDefectTest, imagesCorrect);

                TransferCustomValidationActions(validationImageTestFolder, backup);
            }
        }


        /// <summary>
        /// Discards any existing Hardware validation folder, including edits made in it. When the
        /// hardware setup or test folder holds at least one action, a new Hardware folder is
        /// appended with a Setup subfolder of Pass-expecting steps, an AcquireImage step and a
        /// Tests subfolder with one step per hardware test. Cleanup is then moved after it so it
        /// stays last. With no hardware actions the folder is simply gone.
        /// </summary>
        public void CreateHardwareFolder( ITelvarenVisionValidationService visionValidationService)
        {
            TelvarenValidationActionFolder hardwareFolder = ValidationFolder.FindByBrowseName(ValidationHardwareBrowseName) as TelvarenValidationActionFolder;
            SetupActionFolder hardwareSetupActionFolder = GetHardwareSetupActionFolder();
            TestActionFolder hardwareTestActionFolder = GetHardwareTestActionFolder();

            if (hardwareFolder != null)
                ValidationFolder.Remove(hardwareFolder);

            if (((hardwareSetupActionFolder != null) && (0 < hardwareSetupActionFolder.Actions.Length))
                || ((hardwareTestActionFolder != null) && (0 < hardwareTestActionFolder.Actions.Length)))
            {
                hardwareFolder = new TelvarenValidationActionFolder(Cognex.Telvaren.JobValidation.Properties.String.HardwareTests, ValidationHardwareBrowseName);
                ValidationFolder.Add(hardwareFolder);

                if ((hardwareSetupActionFolder != null) && (0 < hardwareSetupActionFolder.Actions.Length))
                {
                    TelvarenValidationActionFolder setupFolder = new TelvarenValidationActionFolder(Cognex.Telvaren.JobValidation.Properties.String.SetupActions, ValidationHardwareSetupBrowseName);
                    hardwareFolder.Add(setupFolder);
                    foreach (SetupAction setupAction in hardwareSetupActionFolder.Actions)
                    {
                        TelvarenValidationAction valSetupAction = new TelvarenValidationAction(setupAction);
                        // Setup steps are expected to pass. Test steps keep the default that
                        // TelvarenValidationAction gives them.
                        valSetupAction.ExpectedResult = TelvarenValidationStatus.Pass;
                        setupFolder.Add(valSetupAction);
                    }
                }

                if ((hardwareTestActionFolder != null) && (0 < hardwareTestActionFolder.Actions.Length))
                {
                    // Placed ahead of the Tests subfolder. Its browse name is the one FindAction
                    // maps back to a new AcquireImage.
                    AcquireImage acquireImageImage = new AcquireImage(Cognex.Telvaren.JobValidation.Properties.String.AcquireImage);
                    TelvarenValidationAction valAcquireImageImage = new TelvarenValidationAction(Cognex.Telvaren.JobValidation.Properties.String.AcquireImage, ValidationAcquireImageBrowseName, acquireImageImage);
                    hardwareFolder.Add(valAcquireImageImage);

                    TelvarenValidationActionFolder testsFolder = new TelvarenValidationActionFolder(Cognex.Telvaren.JobValidation.Properties.String.Tests, ValidationHardwareTestsBrowseName);
                    hardwareFolder.Add(testsFolder);
                    testsFolder.Clear();
                    foreach (TestAction testAction in hardwareTestActionFolder.Actions)
                    {
                        TelvarenValidationAction valTestAction = new TelvarenValidationAction(testAction);
                        testsFolder.Add(valTestAction);
                    }
                }

                TelvarenValidationActionFolder cleanupValidationActionFolder = GetValidationCleanupSetupActionFolder();
                if (cleanupValidationActionFolder != null)
                {
                    ValidationFolder.Remove(cleanupValidationActionFolder);
                    ValidationFolder.Add(cleanupValidationActionFolder);
                }
            }
        }

        // Gets the cleanup folder and sets the appropriate cleanup 
        // actions within the validation action folder
        public void CreateCleanupActions( ITelvarenVisionValidationService visionValidationService) 
        {
            // Rebuilds the Cleanup validation folder from the cleanup setup actions on every call,
            // appending it at the end of the root with every step expecting Pass. If the cleanup
            // setup folder is missing or empty, the old folder is removed and nothing replaces it.
            SetupActionFolder cleanupSetupActionFolder = GetCleanupSetupActionFolder();
            TelvarenValidationActionFolder cleanupValidationActionFolder = GetValidationCleanupSetupActionFolder();
            if (cleanupValidationActionFolder != null)
                ValidationFolder.Remove(cleanupValidationActionFolder);

            if ((cleanupSetupActionFolder != null) && (0 < cleanupSetupActionFolder.Actions.Length))
            {
                cleanupValidationActionFolder = new TelvarenValidationActionFolder(Cognex.Telvaren.JobValidation.Properties.String.CleanupActions, ValidationCleanupBrowseName);
                ValidationFolder.Add(cleanupValidationActionFolder);
                foreach (SetupAction setupAction in cleanupSetupActionFolder.Actions)
                {
                    TelvarenValidationAction valSetupAction = new TelvarenValidationAction(setupAction);
                    valSetupAction.ExpectedResult = TelvarenValidationStatus.Pass;
                    cleanupValidationActionFolder.Add(valSetupAction);
                }
            }
        }

        #endregion CREATIONS

        #region RESULTS (3)

        /// <summary>
        /// Writes the collected results in order. A closed log or an empty result list gets
        /// nothing.
        /// </summary>
        public void LogResults(TelvarenValidationLog log)
        {
            if (log.Closed)
                return;
            if (_results != null && _results.Count > 0)
            {
                foreach (TelvarenValidationResult result in _results)
                {
                    log.WriteResult(result);
                }
            }
        }


        #region Private Helpers (6)

        /// <summary>
        /// Returns currentAction itself when it references an ImageAction or AcquireImage.
        /// Otherwise it scans the folder's direct children and remembers the latest ImageAction
        /// step. On reaching currentAction it returns the nearest image step before it, else the
        /// first one after it. If currentAction is not a child, it returns the last image step
        /// seen, or null. Example: in [I1, T1, I2, T2], T2 gives I2 and T1 gives I1; in [T1, I1],
        /// T1 gives I1. A null currentAction counts as found at the first child.
        /// </summary>
        private TelvarenValidationAction FindAssociatedImageActionInFolder(TelvarenValidationActionBase currentAction, TelvarenValidationActionFolder folder)
        {
            if (currentAction is TelvarenValidationAction)
            {
                TelvarenValidationAction action = currentAction as TelvarenValidationAction;
                ITelvarenReferencedAction refAction = action.RefAction;
                if ((refAction is ImageAction) || (refAction is AcquireImage))
                    return action;
            }

            bool foundAction = false;
            TelvarenValidationAction imageAction = null;
            foreach (TelvarenValidationActionBase action in folder.Actions)
            {
                if ((action == currentAction) || (currentAction == null))
                {
                    foundAction = true;
                    if (imageAction != null)
                        return imageAction;
                }
                if (action is TelvarenValidationAction)
                {
                    TelvarenValidationAction validationAction = action as TelvarenValidationAction;
                    if (validationAction.RefAction is ImageAction)
                    {
                        imageAction = validationAction;
                        if (foundAction)
                            return imageAction;
                    }
                }
            }
            return imageAction;
        }


        #endregion Private Helpers

        #endregion RESULTS

        #region SNAPSHOT IMAGES (2)

        /// <summary>
        /// The setter rebuilds the image path map, so replacing the image tree keeps FindAction's
        /// image lookup current.
        /// </summary>
        public ImageFolder                             ImageFolder
        {
            get { return _imageFolder; }
            set { _imageFolder = value; UpdateImageMap(); }
        }

        /// <summary>
        /// Replaces the image tree and, when variantHash is given, regenerates every variant's
        /// image tests from that variant's entry, treating image statuses as correct. With a null
        /// variantHash only the tree and its map change.
        /// </summary>
        public void SetImageFolder(ImageFolder folder, Hashtable variantHash, IsJobFailDefectTest isJobFailDefectTest)
        {
            this.ImageFolder = folder;

            if (variantHash != null)
            {
                foreach (string variantName in VariantNames)
                {
                    Hashtable hashTable = variantHash[variantName] as Hashtable;
                    CreateImageTests(variantName, hashTable, isJobFailDefectTest, true);
                }
            }
        }

        #endregion SNAPSHOT IMAGES (3)

        /// <summary>
        /// Carries state from an image in an old tree to the image at the same relative path under
        /// newFolder. It copies IsNew, re-adds variant statuses for image actions and moves each
        /// variant's defect table from the old path key to the new one. A folder's children are
        /// transferred only when the folder itself exists in the new tree.
        /// </summary>
        private void TransferImageProperties(ImageBase oldBase, ImageFolder newFolder,
            Hashtable variantHash)
        {
            string oldPath = oldBase.Path;
            string newPath = TelvarenMappedFolder.Combine(newFolder.Name, oldBase.RelativePath);
            ImageBase newBase = newFolder.FindByPath(newPath);
            if (newBase != null)
            {
                newBase.IsNew = oldBase.IsNew;
                // Variant statuses are copied only onto image actions, not onto folders.
                if (newBase is ImageAction)
                    foreach (ImageStatus oldImageStatus in oldBase.Variants)
                        newBase.AddVariant(oldImageStatus.Variant, oldImageStatus.Status);
                foreach (string variantName in VariantNames)
                {
                    Hashtable variantMap = variantHash[variantName] as Hashtable;
                    Hashtable oldPathHash = variantMap[oldPath] as Hashtable;
                    if (oldPathHash != null)
                    {
                        variantMap.Remove(oldPath);
                        variantMap.Add(newPath, oldPathHash);
                    }
                }
                ImageFolder oldFolder = oldBase as ImageFolder;
                if (oldFolder != null)
                    foreach (ImageBase oldImageBase in oldFolder.Images)
                        TransferImageProperties(oldImageBase, newFolder, variantHash);
            }
        }


        #region PERSISTANCE (4)

        /// <summary>
        /// Writes the ToString XML to a file, replacing any existing file; StreamWriter encodes it
        /// as UTF-8. Unlike the service Write, exceptions reach the caller.
        /// </summary>
        public void Write(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                writer.Write(this.ToString());
            }
        }

        /// <summary>
        /// Traces the full XML only when verbose tracing is on, because building it serializes the
        /// whole instance.
        /// </summary>
        public void Write(ITelvarenVisionValidationService valService)
        {
            if (TelvarenTrace.Switch.TraceVerbose)
            {
                TelvarenTrace.TraceVerbose( "ValidationInfo.Write(valService)");
                TelvarenTrace.TraceVerbose( this.ToString() );
            }

            Write(valService, this);
        }

        /// <summary>
        /// Stores the XML as the service's validation specification. A null service does nothing,
        /// and any serialization or service failure is traced instead of thrown, so the caller is
        /// not told that the write failed.
        /// </summary>
        public static void Write(ITelvarenVisionValidationService valService, TelvarenValidationInfo validationInfo)
        {
            if (valService != null)
            {
                try
                {
                    valService.VisionValidationSpecification = validationInfo.ToString();
                }
                catch (System.Exception e)
                {
                    TelvarenTrace.TraceWarning("Write ValidationInfo failed: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Same as Read(valService, true), which returns a new empty instance when nothing can be
        /// loaded.
        /// </summary>
        public static TelvarenValidationInfo Read(ITelvarenVisionValidationService valService)
        {
            return TelvarenValidationInfo.Read(valService, true);
        }

        /// <summary>
        /// Returns the deserialized specification. When the service is null, the text is empty or
        /// deserialization fails, it returns a fresh instance if createIfNotFound is set and null
        /// otherwise. Any returned instance, fresh or loaded, gets its maps rebuilt and then
        /// CleanupAfterLoad.
        /// </summary>
        public static TelvarenValidationInfo Read(ITelvarenVisionValidationService valService, bool createIfNotFound)
        {
            TelvarenValidationInfo validationInfo = null;

            if (valService != null)
            {
                try
                {
                    string validationSpecification = valService.VisionValidationSpecification;

                    if (!string.IsNullOrEmpty(validationSpecification))
                    {
                        StringReader readerII = new StringReader(validationSpecification);
                        // The handler on the shared serializer maps legacy elements during this
                        // read. The finally block removes it again so handlers do not pile up
                        // across reads.
                        Serializer.UnknownElement += new XmlElementEventHandler(Load_UnknownElement);
                        // A document containing a DTD makes the reader from CreateSafeReader fail.
                        // That lands in the catch below and is treated like a missing
                        // specification.
                        validationInfo = (TelvarenValidationInfo)(TelvarenValidationInfo.Serializer.Deserialize(CreateSafeReader(readerII)));
                        readerII.Close();
                    }
                }
                catch (System.Exception et)
                {
                    TelvarenTrace.TraceWarning("Read ValidationInfo failed: " + et.Message);
                }
                finally
                {
                    Serializer.UnknownElement -= new XmlElementEventHandler(Load_UnknownElement);    
                }
            }

            if ((validationInfo == null) && createIfNotFound)
            {
                validationInfo = new TelvarenValidationInfo();
            }

            if (validationInfo != null)
            {
                // Maps are rebuilt first, so any path lookup made during CleanupAfterLoad sees the
                // loaded tree's paths.
                validationInfo.UpdateMaps();
                validationInfo.CleanupAfterLoad();

                if ((TelvarenTrace.Switch.TraceInfo))
                {
                    TelvarenTrace.TraceInformation("ValidationInfo.Read(valService)");
                    TelvarenTrace.TraceInformation(validationInfo.ToString());
                }
            }

            return validationInfo;
        }


        #region Methods - Loading (3)

        /// <summary>
        /// Post-load steps, in this order: test folder cleanup, resolving the validation actions'
        /// references against this instance, normalizing actions, resetting the images' new flags,
        /// and recomputing each variant's image status.
        /// </summary>
        private void CleanupAfterLoad()
        {
            TestActionFolder.CleanupAfterLoad();

            #region TestActionFolder

            //get actions from reference in automation to actions inside this validationInfo
            ValidationFolder.Resolve(this);
            NormalizeActions();

            #endregion

            #region ImageFolder

            ImageFolder.ResetNew();

            foreach (string variantName in VariantNames)
                ImageFolder.UpdateVariantStatus(variantName);

            #endregion

        }

        public void NormalizeActions()
        {
            ValidationFolder.NormalizeActions(this);
        }

        /// <summary>
        /// Creates any missing parts of the folder layout: a default variant named from the Job
        /// resource when there are none, every per-variant folder for existing variants, and the
        /// hardware setup, hardware test and cleanup setup folders. Existing folders are kept. Each
        /// listed name is already present, so AddVariant does not change VariantNames during the
        /// foreach and raises no VariantsChanged.
        /// </summary>
        public void InitWizardFolders()
        {
            if (NumberOfVariants == 0)
                AddVariant(Properties.String.Job);
            else
            {
                foreach (string variantName in VariantNames)
                    AddVariant(variantName);
            }

            //Add any other optional stuff (that automation actually looked for as well)
            SetupActionFolder hardwareSetupActionFolder = GetHardwareSetupActionFolder();
            if (hardwareSetupActionFolder == null)
            {
                hardwareSetupActionFolder = new SetupActionFolder(Properties.String.HardwareSetup, SetupActionFolder.GetHardwareSetupFolderBrowseName());
                SetupActionFolder.Add(hardwareSetupActionFolder);
            }

            TestActionFolder hardwareTestActionFolder = GetHardwareTestActionFolder();
            if (hardwareTestActionFolder == null)
            {
                hardwareTestActionFolder = new TestActionFolder(Properties.String.HardwareTests, TestActionFolder.GetHardwareTestFolderBrowseName());
                TestActionFolder.Add(hardwareTestActionFolder);
            }

            SetupActionFolder cleanupSetupActionFolder = GetCleanupSetupActionFolder();
            if (cleanupSetupActionFolder == null)
            {
                cleanupSetupActionFolder = new SetupActionFolder(Properties.String.Cleanup, SetupActionFolder.GetCleanupSetupFolderBrowseName());
                SetupActionFolder.Add(cleanupSetupActionFolder);
            }
        }

        /// <summary>
        /// Always returns an instance. A missing or unreadable file, or invalid XML, is traced and
        /// replaced by a fresh instance. That instance gets the same map rebuild and
        /// CleanupAfterLoad as a loaded one.
        /// </summary>
        public static TelvarenValidationInfo Read(string fileName)
        {
            TelvarenValidationInfo validationInfo = null;

            try
            {
                using (StreamReader readerII = new StreamReader(fileName))
                {
                    Serializer.UnknownElement += new XmlElementEventHandler(Load_UnknownElement);
                    validationInfo = (TelvarenValidationInfo)Serializer.Deserialize(CreateSafeReader(readerII));
                }
            }
            catch (System.Exception e)
            {
                TelvarenTrace.TraceWarning(" Read ValidationInfor from file:" + e.Message);
            }
            finally
            {
                Serializer.UnknownElement -= new XmlElementEventHandler(Load_UnknownElement);
            }

            if (validationInfo == null)
            {
                validationInfo = new TelvarenValidationInfo();
            }

            validationInfo.UpdateMaps();
            validationInfo.CleanupAfterLoad();
            return validationInfo;
        }


        #endregion Methods - Loading
        #region Methods - Backwards Compatibility

        /// <summary>
        /// Resolves a reference path by the root name it starts with, checking setup, then test,
        /// then image, so the first prefix match decides. A path equal to the AcquireImage browse
        /// name yields a new AcquireImage on each call. Anything else, or a null or empty path,
        /// returns null.
        /// </summary>
        public ITelvarenReferencedAction FindAction(string path)
        {
            ITelvarenReferencedAction action = null;

            if ((!string.IsNullOrEmpty(path)) && (path != ""))
            {
                if (path.StartsWith(this.SetupActionFolder.Name))
                {
                    action = this.SetupActionFolder.FindByPath(path);
                }
                else if (path.StartsWith(this.TestActionFolder.Name))
                {
                    action = this.TestActionFolder.FindByPath(path);
                }
                else if (path.StartsWith(this.ImageFolder.Name))
                {
                    // With a populated image map the tree is not searched, so an image missing
                    // from the map returns null.
                    if (_imageMap.Count > 0)
                    {
                        ImageBase root;
                        if (_imageMap.TryGetValue(path, out root))
                            action = root;
                    }
                    else
                        action = this.ImageFolder.FindByPath(path);
                }
                else if (path.Equals(ValidationAcquireImageBrowseName))
                {
                    action = new AcquireImage(Properties.String.AcquireImage);
                }
            }

            return action;
        }


        //backwards compatibility function to load old validation info file unknown elements
        private static void Load_UnknownElement(object sender, 
            XmlElementEventArgs e)
        {
            //backwards compatibility
            if ((e.ObjectBeingDeserialized is TelvarenValidationAction)
                && e.Element.Name.Equals("Path"))
            {
                ((TelvarenValidationAction)e.ObjectBeingDeserialized).RefPath = e.Element.InnerText;
            }
            else if ((e.ObjectBeingDeserialized is ImageStatus)
                && e.Element.Name.Equals("Variant"))
            {
                ((ImageStatus)e.ObjectBeingDeserialized).Variant = e.Element.InnerText;
            }
            else if ((e.ObjectBeingDeserialized is ImageStatus)
                && e.Element.Name.Equals("Bad"))
            {

                // A legacy Bad element on an image status becomes its pass/fail status: true maps
                // to Fail and false to Pass. Convert.ToBoolean accepts only True or False,
                // ignoring case, so any other text throws during deserialization.
                bool isBad = Convert.ToBoolean(e.Element.InnerText);
                ((ImageStatus)e.ObjectBeingDeserialized).Status = isBad ? ImagePassFailStatus.Fail : ImagePassFailStatus.Pass; 
            }
            else
            {
                // Elements that no rule above recognizes are traced when they belong to this class
                // and silently ignored for every other type.
                TelvarenValidationInfo internalVinfo = e.ObjectBeingDeserialized as TelvarenValidationInfo;
                if (internalVinfo != null)
                {
                    internalVinfo.LoadUnknownElement(e.Element);
                }
            }
        }

        /// <summary>
        /// Logs the element and drops it, so loading continues.
        /// </summary>
        private void LoadUnknownElement(XmlElement element)
        {
            TelvarenTrace.TraceWarning("Unknown " + GetType().Name + " element: " + element.Name);
        }

        #endregion Methods - Backwards Compatibility

        #endregion PERSISTANCE (2)

        #endregion

        #endregion METHODS



        #region Events Related Code (12)

        /// <summary>
        /// Raised by AddVariant only when a name was added, and by MoveVariant and DeleteVariant on
        /// every call.
        /// </summary>
        public event EventHandler VariantsChanged;
        private void FireVariantsChanged()
        {
            if (VariantsChanged != null)
                VariantsChanged( this, System.EventArgs.Empty );
        }

        /// <summary>
        /// Raised only by a RenameVariant that found oldName, after all folders have been renamed.
        /// </summary>
        public event VariantRenamedHandler VariantRenamed;
        private void FireVariantRenamed(string oldName, string newName)
        {
            if (VariantRenamed != null)
                VariantRenamed( this, new VariantRenamedArgs( oldName, newName ) );
        }
        /// <summary>
        /// Decides whether a defect test is the job's overall fail test. CreateImageTests then
        /// reconciles that step's expectation with the image's pass/fail status.
        /// </summary>
        public delegate bool IsJobFailDefectTest(TestAction testAction);

        #endregion Events Related Code

        #region Nested Types

        /// <summary>
        /// Controls how AddUnknownImageValidationActions treats unknown images. Ignore adds no
        /// tests. AssumeFail makes their Job Fail step expect Pass, and AssumePass makes it expect
        /// Fail.
        /// </summary>
        public enum UnknownImageHandling
        {
            Ignore = 0,
            AssumePass = 1,
            AssumeFail = 2,
        }

        /// <summary>
        /// Integer codes written to the status tag by UpdateValidationStatusTag. These numbers are
        /// what the service stores, so renumbering changes what readers of the tag see.
        /// </summary>
        private enum ValidationStatusTagValue
        {
            Unknown = -2,
            Fail = -1,
            Incomplete = 0,
            Pass = 1,
            InProgress = 2,
        }

        #endregion Nested Types

        #region Helper Code (3)

        /// <summary>
        /// Recursively renames the variant on the folder itself and on every image and subfolder
        /// that belongs to it. DeleteVariant uses it with an empty new name.
        /// </summary>
        private void UpdateImageVariantName(ImageFolder folder, string oldName, string newName)
        {
            if (folder.BelongsToVariant(oldName))
                folder.RenameVariant(oldName, newName);
            foreach (ImageBase image in folder.Images)
            {
                if (image.BelongsToVariant(oldName))
                    image.RenameVariant(oldName, newName);
                if ((image is ImageFolder))
                    UpdateImageVariantName((ImageFolder)image, oldName, newName);
            }
        }

        /// <summary>
        /// Builds a table keyed by each of the variant's image file paths. Each entry is a table
        /// from defect test name to true (step expected Pass) or false. Example: if image a.png has
        /// Scratch expected Pass and Job Fail expected Fail, its entry becomes {Scratch: true, Job
        /// Fail: false}. Images with no recorded steps get an empty table, and a duplicate path
        /// makes Hashtable.Add throw.
        /// </summary>
        public Hashtable GetDefectsHashTable(string variantName)
        {
            Hashtable defectsHashTable = new Hashtable();

            List<string> imageFiles = ImageFiles.GetPaths(ImageFolder, ImageFilterMode.CurrentVariant, variantName);
            foreach (string s in imageFiles)
            {
                Hashtable hashTable = new Hashtable();
                defectsHashTable.Add(s, hashTable);
            }

            TelvarenValidationActionFolder validationImageTestFolder = GetValidationImageTestsFolder(variantName);
            UpdateImageDefects(imageFiles, defectsHashTable, validationImageTestFolder);

            return defectsHashTable;
        }

        /// <summary>
        /// Mirrors the image tree into actionFolder for one variant. Each image in the variant gets
        /// a folder named after it, holding one step for the image and one step per defect test.
        /// Each subfolder that contains the variant gets a matching folder, filled recursively.
        /// Folders without the variant are skipped.
        /// </summary>
        private void CreateImageTests(string variantName, ImageFolder imageFolder, 
            TestActionFolder defectTestActionFolder, Hashtable defectHashTable,
            TelvarenValidationActionFolder actionFolder, IsJobFailDefectTest isJobFailDefectTest, bool imagesCorrect)
        {
            if (imageFolder.ContainsVariant(variantName))
            {
                foreach (ImageBase image in imageFolder.Images)
                {
                    ImageAction imageAction = image as ImageAction;
                    if ((imageAction != null) && image.BelongsToVariant(variantName))
                    {
                        TelvarenValidationActionFolder imageActionFolder = new TelvarenValidationActionFolder(imageAction.Name);
                        actionFolder.Add(imageActionFolder);
                        TelvarenValidationAction validationValidationAction  = new TelvarenValidationAction(imageAction);
                        imageActionFolder.Add(validationValidationAction);
                        // Null when the image has no entry, in which case every defect step for it
                        // expects Fail.
                        Hashtable h = defectHashTable[imageAction.Path] as Hashtable;
                        foreach (TestAction defectAction in defectTestActionFolder.Actions)
                        {
                            TelvarenValidationAction validationDefectAction = new TelvarenValidationAction(defectAction);
                            // A recorded true gives Pass and false gives Fail; a missing name or a
                            // non-bool value falls back to Fail.
                            if ((h != null) && (h.Contains(defectAction.Name)) && (h[defectAction.Name] is bool))
                            {
                                bool b = (bool)h[defectAction.Name];
                                validationDefectAction.ExpectedResult = b ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                            }
                            else
                            {
                                validationDefectAction.ExpectedResult = TelvarenValidationStatus.Fail;
                            }

                            // Example: an image whose status is Fail for the variant, with a
                            // recorded false, gives an expected Fail, so jobFail is true and
                            // jobFailTestPass false. With imagesCorrect the step changes to expect
                            // Pass; otherwise the image status changes to Pass to match the step.
                            // The two agree when a failing image expects the Job Fail test to
                            // pass.
                            if (isJobFailDefectTest != null && isJobFailDefectTest(defectAction))
                            {
                                bool jobFail = imageAction.GetVariantStatus(variantName) == ImagePassFailStatus.Fail;
                                bool jobFailTestPass = validationDefectAction.ExpectedResult == TelvarenValidationStatus.Pass;
                                if (jobFail != jobFailTestPass)
                                {
                                    if (imagesCorrect)
                                        validationDefectAction.ExpectedResult = jobFail ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                                    else
                                        imageAction.SetVariantStatus(variantName, jobFailTestPass ? ImagePassFailStatus.Fail : ImagePassFailStatus.Pass);
                                }
                            }

                            imageActionFolder.Add(validationDefectAction);
                        }
                    }
                    ImageFolder imageActionImageFolder = image as ImageFolder;
                    if ((imageActionImageFolder != null) && imageActionImageFolder.ContainsVariant(variantName))
                    {
                        TelvarenValidationActionFolder folder = new TelvarenValidationActionFolder(imageActionImageFolder.Name);
                        actionFolder.Add(folder);
                        CreateImageTests(variantName, imageActionImageFolder, defectTestActionFolder, defectHashTable, folder, isJobFailDefectTest, imagesCorrect);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the validation image tests tree and records expectations into defectHashTable. h
        /// holds the table of the most recent image step in this folder whose path is in
        /// imageFiles. The defect steps that follow it in the same folder, as CreateImageTests lays
        /// them out, are recorded under that image. A subfolder starts again with none, and a test
        /// name already recorded for an image makes Hashtable.Add throw.
        /// </summary>
        private void UpdateImageDefects(List<string> imageFiles, Hashtable defectHashTable, TelvarenValidationActionFolder folder)
        {
            Hashtable h = null;
            if (folder != null)
            {
                foreach (TelvarenValidationActionBase actionBase in folder.Actions)
                {
                    TelvarenValidationAction action = actionBase as TelvarenValidationAction;
                    if (action != null)
                    {
                        ImageAction imageAction = action.RefAction as ImageAction;
                        if ((imageAction != null) && (imageFiles.Contains(imageAction.Path)))
                            h = defectHashTable[imageAction.Path] as Hashtable;
                        if (h != null)
                        {
                            TestAction testAction = action.RefAction as TestAction;
                            if (testAction != null)
                            {
                                if (action.ExpectedResult == TelvarenValidationStatus.Pass)
                                    h.Add(testAction.Name, true);
                                else
                                    h.Add(testAction.Name, false);
                            }
                        }
                    }
                    TelvarenValidationActionFolder validationFolder = actionBase as TelvarenValidationActionFolder;
                    if (validationFolder != null)
                        UpdateImageDefects(imageFiles, defectHashTable, validationFolder);
                }
            }
        }

        /// <summary>
        /// Skips when there is no service or no tag name. A failing SetValue is traced, so tag
        /// problems never stop a run.
        /// </summary>
        private void UpdateValidationStatusTag(ValidationStatusTagValue status, ITelvarenVisionValidationService valService)
        {
            if ((valService == null) || (string.IsNullOrEmpty(_validationStatusTag)))
                return;

            try
            {
                valService.SetValue(_validationStatusTag, (int)status);
            }
            catch (System.Exception e)
            {
                Cognex.Telvaren.Diagnostics.TelvarenTrace.TraceWarning(string.Format("Unable to write Validation Status Tag \"{0}\": {1}", _validationStatusTag, e.Message));
            }
        }

        #endregion Helper Code

        #region Unknown Image Tests Stuff

        /// <summary>
        /// Removes old unknown-image tests first, then stops for Ignore or when no variant's defect
        /// folder has a Job Fail test; the first one found is used for all variants. Otherwise,
        /// disk images missing from the tool are added under _UnKnOwN_iMaGeS_. For each variant,
        /// the images it does not use become an Unknown Images folder inside its Tests/Images
        /// folder. Variants without that folder or without unused images get nothing.
        /// </summary>
        public void AddUnknownImageTests()
        {
            DeleteUnknownImageTests();

            if (_unknownImageHandling == UnknownImageHandling.Ignore)
                return;

            TestAction jobFailTest = null;
            foreach (string variantName in VariantNames)
            {
                TestActionFolder defectTestsFolder = TestActionFolder.FindByBrowseName(TestActionFolder.GetDefectTestFolderBrowseName(variantName)) as TestActionFolder;
                if (defectTestsFolder != null)
                {
                    // The test is found by the literal name Job Fail under each variant's defect
                    // folder, checked in VariantNames order.
                    jobFailTest = defectTestsFolder.FindByPath(TelvarenMappedFolder.Combine(defectTestsFolder.Path, "Job Fail"));
                    if (jobFailTest != null)
                        break;
                }
            }

            if (jobFailTest == null)
                return;

            AddUnknownImages();

            foreach (string variantName in VariantNames)
            {
                // Rooted at a folder with the image root's name, so the copied paths match those
                // in ImageFolder.
                ImageFolder unknownFolder = new ImageFolder(ImageFolder.Name);
                GetUnusedImagesFrom(ImageFolder, variantName, unknownFolder);
                if (unknownFolder.Count > 0)
                {
                    // The path is built from the variant name plus " Tests" and "Images", so the
                    // folder must carry exactly those names to be found.
                    string imageTestsPath = TelvarenMappedFolder.Combine(ValidationFolder.Path, TelvarenMappedFolder.Combine(variantName + " Tests", "Images"));
                    TelvarenValidationActionFolder imageTestsFolder = ValidationFolder.FindByPath(imageTestsPath) as TelvarenValidationActionFolder;
                    if (imageTestsFolder != null)
                    {
                        TelvarenValidationActionFolder validationAllUnknownImageActionsFolder = new TelvarenValidationActionFolder("_UnKnOwN_iMaGeS_", "Unknown Images");
                        AddUnknownImageValidationActions(unknownFolder, validationAllUnknownImageActionsFolder, jobFailTest);
                        if (validationAllUnknownImageActionsFolder.Count > 0)
                            imageTestsFolder.Add(validationAllUnknownImageActionsFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Removes what AddUnknownImageTests adds: the _UnKnOwN_iMaGeS_ image folder and each
        /// variant's unknown-images folder under its Tests/Images path. Missing folders are
        /// ignored.
        /// </summary>
        public void DeleteUnknownImageTests()
        {
            ImageBase unknownFolder = ImageFolder.FindByPath(TelvarenMappedFolder.Combine(ImageFolder.Path, "_UnKnOwN_iMaGeS_"));
            if (unknownFolder != null)
                ImageFolder.Remove(unknownFolder);

            foreach (string variantName in VariantNames)
            {
                string path1 = TelvarenMappedFolder.Combine(ValidationFolder.Path, TelvarenMappedFolder.Combine(variantName + " Tests", "Images"));
                string path2 = TelvarenMappedFolder.Combine(path1, "_UnKnOwN_iMaGeS_");
                TelvarenValidationActionFolder folder1 = ValidationFolder.FindByPath(path1) as TelvarenValidationActionFolder;
                if (folder1 != null)
                {
                    TelvarenValidationActionFolder folder2 = folder1.FindByPath(path2) as TelvarenValidationActionFolder;
                    if (folder2 != null)
                        folder1.Remove(folder2);
                }

            }
        }

        /// <summary>
        /// Finds the disk root from the first image whose file can be located, by cutting
        /// RelativePath's length off the end of Path. For example, Path Root/Sub/a.png (14
        /// characters) with RelativePath Sub/a.png (9 characters) keeps the first 5, giving Root/.
        /// It then loads the on-disk tree and keeps only the images the tool lacks. An empty result
        /// adds nothing, and if no image's file is found nothing changes.
        /// </summary>
        private void AddUnknownImages()
        {
            ImageAction anImage = FindAnImage(ImageFolder);
            if (anImage == null)
                return;

            string folderPath = anImage.Path.Substring(0, anImage.Path.Length - anImage.RelativePath.Length);
            ImageFolder onDiskImages = ImageFiles.CreateImageFolder(folderPath, this);

            ImageFolder unknownImageFolder = new ImageFolder("_UnKnOwN_iMaGeS_");
            ExtractUnknownImages(onDiskImages, unknownImageFolder);

            if (unknownImageFolder.Count > 0)
                ImageFolder.Add(unknownImageFolder);
        }

        /// <summary>
        /// Depth-first search that returns the first image action whose file FindImageFile locates;
        /// images whose files are missing are skipped.
        /// </summary>
        private ImageAction FindAnImage(ImageFolder imgFolder)
        {
            foreach (ImageBase img in imgFolder.Images)
            {
                if (img is ImageFolder)
                {
                    ImageAction anImage = FindAnImage(img as ImageFolder);
                    if (anImage != null)
                        return anImage;
                }
                else if (img is ImageAction)
                {
                    ImageAction anImage = img as ImageAction;
                    if (anImage.FindImageFile(anImage.Path, this) != null)
                        return anImage;
                }
            }
            return null;
        }

        //starting from the "onDisk" images (fromFolder) find any images not in the validation tool and put them in the toFolder
        private void ExtractUnknownImages(ImageFolder fromFolder, ImageFolder toFolder)
        {
            // Copies into toFolder, as UnknownImageAction entries, every on-disk image whose
            // relative path has no image action in the tool, keeping the folder structure.
            // Removals from fromFolder are collected and applied after the loop, so the collection
            // is not changed while it is enumerated.
            List<ImageBase> imagesToDelete = new List<ImageBase>();

            foreach (ImageBase img in fromFolder.Images)
            {
                if (img is ImageFolder)
                {
                    ImageFolder inFolder = img as ImageFolder;
                    ImageFolder unknownFolder = new ImageFolder(img.Name);
                    toFolder.Add(unknownFolder);
                    ExtractUnknownImages(inFolder, unknownFolder);
                    // Subfolders that received no unknown images are taken out of toFolder again.
                    if (unknownFolder.Count <= 0)
                        toFolder.Remove(unknownFolder);
                    if (fromFolder.Count <= 0)
                        imagesToDelete.Add(img);
                }
                else if (img is ImageAction)
                {
                    string pathInValidationTool = TelvarenMappedFolder.Combine(ImageFolder.Path, img.RelativePath);
                    // An image counts as known only when the tool has an image action, not a
                    // folder, at the same relative path.
                    if (!(ImageFolder.FindByPath(pathInValidationTool) is ImageAction))
                    {
                        UnknownImageAction unkImgAction = new UnknownImageAction(img.Name);
                        toFolder.Add(unkImgAction);
                        imagesToDelete.Add(img);
                    }
                }
            }
            foreach (ImageBase img in imagesToDelete)
                fromFolder.Remove(img);
        }

        /// <summary>
        /// Mirrors into toFolder the tool images that do not belong to variant, copying only name
        /// and comment and keeping UnknownImageAction as its own type. A subfolder is added only if
        /// something was copied into it.
        /// </summary>
        private void GetUnusedImagesFrom(ImageFolder fromFolder, string variant, ImageFolder toFolder)
        {
            foreach (ImageBase img in fromFolder.Images)
            {
                if (img is ImageFolder)
                {
                    ImageFolder fromInnerFolder = img as ImageFolder;
                    ImageFolder toInnerFolder = new ImageFolder(fromInnerFolder.Name);
                    GetUnusedImagesFrom(fromInnerFolder, variant, toInnerFolder);
                    if (toInnerFolder.Count > 0)
                        toFolder.Add(toInnerFolder);
                }
                else if (img is ImageAction)
                {
                    ImageAction existingImgAction = ImageFolder.FindByPath(img.Path) as ImageAction;
                    if (existingImgAction != null && !existingImgAction.BelongsToVariant(variant))
                    {
                        ImageAction imgAction;
                        if (existingImgAction is UnknownImageAction)
                            imgAction = new UnknownImageAction();
                        else
                            imgAction = new ImageAction();
                        imgAction.Name = existingImgAction.Name;
                        imgAction.Comment = existingImgAction.Comment;
                        toFolder.Add(imgAction);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the unused-image copy into validation folders. The _UnKnOwN_iMaGeS_ level is
        /// flattened into actionFolder. Other folders reuse an existing action folder at the same
        /// path, or get a new one that is added only if it ends up non-empty. Each image becomes a
        /// folder with an image step expecting Pass and a Job Fail step, which expects Pass under
        /// AssumeFail and Fail otherwise.
        /// </summary>
        private void AddUnknownImageValidationActions(ImageFolder imageFolder, TelvarenValidationActionFolder actionFolder, TestAction jobFailAction)
        {
            foreach (ImageBase image in imageFolder.Images)
            {
                TelvarenValidationActionFolder thisFolder = null;
                if (image is ImageFolder)
                {
                    if (image.Name.Equals("_UnKnOwN_iMaGeS_"))
                    {
                        AddUnknownImageValidationActions(image as ImageFolder, actionFolder, jobFailAction);
                    }
                    else
                    {
                        string thisPath = TelvarenMappedFolder.Combine(actionFolder.Path, image.Name);
                        TelvarenValidationActionFolder thisActionFolder = actionFolder.FindByPath(thisPath) as TelvarenValidationActionFolder;
                        // When the folder already exists, thisFolder stays null, so it is not
                        // added a second time below.
                        if (thisActionFolder == null)
                        {
                            thisFolder = new TelvarenValidationActionFolder(image.Name);
                            thisActionFolder = thisFolder;
                        }

                        AddUnknownImageValidationActions(image as ImageFolder, thisActionFolder, jobFailAction);
                    }
                }
                else if (image is ImageAction)
                {
                    thisFolder = new TelvarenValidationActionFolder(image.Name);

                    // The image step references the tool's image at the same path, found through
                    // ImageFolder because the copy mirrors its paths.
                    TelvarenValidationAction expects1 = new TelvarenValidationAction(image.Name, image.Name, ImageFolder.FindByPath(image.Path));
                    expects1.ExpectedResult = TelvarenValidationStatus.Pass;
                    thisFolder.Add(expects1);

                    TelvarenValidationAction expects0 = new TelvarenValidationAction(jobFailAction.Name, jobFailAction.BrowseName, jobFailAction);
                    expects0.ExpectedResult = _unknownImageHandling == UnknownImageHandling.AssumeFail ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                    thisFolder.Add(expects0);
                }

                if (thisFolder != null && thisFolder.Count > 0)
                    actionFolder.Add(thisFolder);
            }
        }

        #endregion Unknown Image Tests Stuff

        //serialization information is stored here for performance.
        #region SERIALIZATION
        private static XmlAttributeOverrides _overrideTestCache;

        /// <summary>
        /// Built once and cached. Defines the XML element name for each concrete type in the
        /// polymorphic lists, such as Image for ImageAction in ImageFolder.Images and Validate for
        /// TelvarenValidationAction. Renaming an element turns existing items into unknown elements
        /// that are dropped on load. Variant, ObservedResult and ErrorCode are excluded.
        /// TargetValue and ExpectedTagValue pick an element by runtime type, so an int target is
        /// written as TargetInt.
        /// </summary>
        private static XmlAttributeOverrides CreateOverrides()
        {
            if (_overrideTestCache == null)
            {
                // add the following code to allow derived classes to override the default Xml serializer attributes
                XmlAttributeOverrides newOverrides = new XmlAttributeOverrides();
                XmlAttributes nodeAtts = new XmlAttributes();

                // add image choices to factory
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(ImageFolder), "ImageFolder"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(ImageAction), "Image"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof (UnknownImageAction), "UnknownImage"));
                newOverrides.Add(typeof(ImageFolder), "Images", nodeAtts);

                // add action choices to factory
                nodeAtts = new XmlAttributes();
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(SetupActionFolder), "SetupFolder"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(SetupActionProperty), "SetupProperty"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(SetupActionButton), "SetupButton"));
                newOverrides.Add(typeof(SetupActionFolder), "Actions", nodeAtts);

                nodeAtts = new XmlAttributes();
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(TestActionFolder), "TestFolder"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsEqual), "IsEqual"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsNotEqual), "IsNotEqual"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterThan), "IsGreaterThan"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterThanOrEqual), "IsGreaterThanOrEqual"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsGreaterOrEqualThan), "IsGreaterOrEqualThan"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsInRange), "IsInRange"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsOutOfRange), "IsOutOfRange"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsLessThan), "IsLessThan"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsLessThanOrEqual), "IsLessThanOrEqual"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsLessOrEqualThan), "IsLessOrEqualThan"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsTrue), "IsTrue"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsFalse), "IsFalse"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsError), "IsError"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsNotError), "IsNotError"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(IsRegularExpressionMatch), "IsRegularExpressionMatch"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(ContainsString), "ContainsString"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(StartsWith), "StartsWith"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(EndsWith), "EndsWith"));
                newOverrides.Add(typeof(TestActionFolder), "Actions", nodeAtts);

                // add action choices to factory
                nodeAtts = new XmlAttributes();
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(TelvarenValidationActionFolder), "ValidationFolder"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(TelvarenValidationAction), "Validate"));
                newOverrides.Add(typeof(TelvarenValidationActionFolder), "Actions", nodeAtts);

                //local variables should never be serialized period
                nodeAtts = new XmlAttributes();
                // One XmlAttributes instance marked XmlIgnore is shared by the three members
                // below.
                nodeAtts.XmlIgnore = true;
                newOverrides.Add(typeof(TelvarenValidationActionFolder), "Variant", nodeAtts);
                newOverrides.Add(typeof(TelvarenValidationAction), "ObservedResult", nodeAtts);
                newOverrides.Add(typeof(TelvarenValidationAction), "ErrorCode", nodeAtts);

                nodeAtts = new XmlAttributes();
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(int), "TargetInt"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(float), "TargetFloat"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(string), "TargetString"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(bool), "TargetBool"));
                newOverrides.Add(typeof(SetupActionProperty), "TargetValue", nodeAtts);

                nodeAtts = new XmlAttributes();
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(int), "ExpectedInt"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(float), "ExpectedFloat"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(string), "ExpectedString"));
                nodeAtts.XmlElements.Add(CreateElementAttribute(typeof(bool), "ExpectedBool"));
                // The same set of choices serves both IsEqual and IsNotEqual.
                newOverrides.Add(typeof(IsEqual), "ExpectedTagValue", nodeAtts);
                newOverrides.Add(typeof(IsNotEqual), "ExpectedTagValue", nodeAtts);

                _overrideTestCache = newOverrides;

                return newOverrides;
            }

            return _overrideTestCache;
        }

        /// <summary>
        /// Pairs an element name with the type it stands for in a choice list.
        /// </summary>
        private static XmlElementAttribute CreateElementAttribute(Type type, string name)
        {
            XmlElementAttribute at = new XmlElementAttribute();
            at.ElementName = name;
            at.Type = type;
            return at;
        }

        /// <summary>
        /// Wraps the text in a reader that prohibits DTDs and resolves no external resources. A
        /// document with a DOCTYPE fails to deserialize, which both Read methods trace and treat as
        /// unreadable.
        /// </summary>
        private static XmlReader CreateSafeReader(TextReader reader)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            return XmlReader.Create(reader, settings);
        }
        #endregion SERIALIZATION

    }
}
