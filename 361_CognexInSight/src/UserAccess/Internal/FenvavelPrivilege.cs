/*
 * Builds and converts a tree of privileges. Product privileges are created in code from fixed
 * dotted IDs, with localized names taken from resources, and the stored tree is loaded from an
 * LDAP directory under the privilege OU, starting at the single ALL entry. Each node holds its
 * children and a back-link to its parent; AddSubPrivilege and the constructors keep these in step,
 * and DN walks the back-links to rebuild the node's directory path. GetAllAsCognexPrivilege
 * flattens a tree depth-first into CognexPrivilege records that carry parent IDs, and the
 * CognexPrivilege constructor rebuilds nodes from such records. Localized text is held as a
 * language-to-text dictionary and exchanged as "language=text" strings.
 */
using System.Collections.Generic;
using System.DirectoryServices.Protocols;
using System.Resources;
using System.Runtime.Serialization;
using Cognex.InSight.Resources;
using Cognex.InSight.Sensor;
using Cognex.DirectoryServer.ServiceBase.Internal;

namespace Cognex.InSight.UserAccess.Internal
{
    [DataContract(
         Name = "FenvavelPrivilege",
         Namespace = "Cognex.InSight.UserAccess.Internal")]
    internal class FenvavelPrivilege : BasePrivilege, ISolmetorPrivilege
    {
        #region Public Methods

        /// <summary>
        /// Only the root gets the optional controller. The ALL node is not stored, so
        /// AsCognexPrivilege returns null for it when it is converted without a parent.
        /// </summary>
        public static FenvavelPrivilege CreateRootPrivilege(
            FenvavelAccess controller = null)
        {
            return CreatePrivilege(controller, "ALL");
        }

        /// <summary>
        /// Builds the IS branch, attaches it under the given node and returns it. IS holds IS.CFG,
        /// IS.IMAGE, IS.MNT, IS.OPS and IS.JOB. IS.MNT holds IS.FILE, which holds IS.OPENFILE and
        /// IS.WRITEFILE. IS.JOB holds IS.OPENJOB, IS.EDITJOB and IS.SAVEALL. IS.EDITJOB holds
        /// IS.CFGJOB, which holds IS.CSTMALL, and IS.2AUTH. IS.SAVEALL holds IS.SAVE and
        /// IS.SAVEJOBAS. Every node gets a null controller, and a null argument throws at the first
        /// AddSubPrivilege.
        /// </summary>
        public static FenvavelPrivilege CreateInSightPrivileges(FenvavelPrivilege all)
        {
            FenvavelPrivilege isPrivilege =
                CreatePrivilege(null, "IS");
            all.AddSubPrivilege(isPrivilege);

            isPrivilege.AddSubPrivilege(
                CreatePrivilege(null, "IS.CFG"));
            isPrivilege.AddSubPrivilege(CreatePrivilege(
                                            null, "IS.IMAGE"));

            FenvavelPrivilege mntPermission =
                CreatePrivilege(null, "IS.MNT");
            isPrivilege.AddSubPrivilege(mntPermission);
            FenvavelPrivilege fileTransferPermission =
                CreatePrivilege(null, "IS.FILE");
            fileTransferPermission.AddSubPrivilege(
                CreatePrivilege(null, "IS.OPENFILE"));
            fileTransferPermission.AddSubPrivilege(
                CreatePrivilege(null, "IS.WRITEFILE"));
            mntPermission.AddSubPrivilege(fileTransferPermission);

            isPrivilege.AddSubPrivilege(
                CreatePrivilege(null, "IS.OPS"));

            FenvavelPrivilege jobPermission =
                CreatePrivilege(null, "IS.JOB");
            jobPermission.AddSubPrivilege(
                    CreatePrivilege(null, "IS.OPENJOB"));
            FenvavelPrivilege editjob =
                CreatePrivilege(null, "IS.EDITJOB");
            jobPermission.AddSubPrivilege(editjob);
            FenvavelPrivilege cfgjob =
                CreatePrivilege(null, "IS.CFGJOB");
            editjob.AddSubPrivilege(cfgjob);
            FenvavelPrivilege override2Auth =
                CreatePrivilege(null, "IS.2AUTH");
            editjob.AddSubPrivilege(override2Auth);

            // IS.CSTMALL is the node that AsCognexPrivilege looks up by path as the parent of
            // every user-defined privilege.
            cfgjob.AddSubPrivilege(CreatePrivilege(
                                       null, "IS.CSTMALL"));
            FenvavelPrivilege saveall =
                CreatePrivilege(null, "IS.SAVEALL");
            saveall.AddSubPrivilege(
                CreatePrivilege(null, "IS.SAVE"));
            saveall.AddSubPrivilege(
                CreatePrivilege(null, "IS.SAVEJOBAS"));
            jobPermission.AddSubPrivilege(saveall);

            isPrivilege.AddSubPrivilege(jobPermission);

            return isPrivilege;
        }

        /// <summary>
        /// Builds the ISE branch under the given node. ISE holds ISE.TESTRUN, ISE.CFG (with
        /// ISE.EXIT below it), ISE.JOBEDITOR, ISE.MNT and ISE.OPS, in that order.
        /// </summary>
        public static FenvavelPrivilege CreateISEPrivileges(
            FenvavelPrivilege all)
        {
            FenvavelPrivilege isePrivilige =
                CreatePrivilege(null, "ISE");
            all.AddSubPrivilege(isePrivilige);

            isePrivilige.AddSubPrivilege(
                CreatePrivilege(null, "ISE.TESTRUN"));

            // The same ISE.CFG object is passed twice, so the Contains check in AddSubPrivilege
            // skips the second add; the branch has one ISE.CFG child, with ISE.EXIT under it.
            FenvavelPrivilege ise_cfg =
                CreatePrivilege(null, "ISE.CFG");
            isePrivilige.AddSubPrivilege(
                ise_cfg);
            isePrivilige.AddSubPrivilege(ise_cfg);
            ise_cfg.AddSubPrivilege(
                CreatePrivilege(null, "ISE.EXIT"));
            isePrivilige.AddSubPrivilege(
                CreatePrivilege(null, "ISE.JOBEDITOR"));

            isePrivilige.AddSubPrivilege(
                CreatePrivilege(null, "ISE.MNT"));
            isePrivilige.AddSubPrivilege(
                CreatePrivilege(null, "ISE.OPS"));

            return isePrivilige;
        }

        #endregion

        #region Creation/Construction Members

        /// <summary>
        /// Localized text is resolved from resources when the node is created. For "IS.SAVEALL" the
        /// resource keys are PrivilegeNameISSAVEALL and PrivilegeDescISSAVEALL.
        /// </summary>
        private static FenvavelPrivilege CreatePrivilege(
            FenvavelAccess controller, string name)
        {
            return new FenvavelPrivilege(
                controller, name, GetNames(name), GetDesc(name));
        }

        private FenvavelPrivilege(
            FenvavelAccess controller, string name,
            Dictionary<string, string> localizedNames,
            Dictionary<string, string> localizedDesc)
        {
            // The type is always Product here; only the constructors that read directory entries
            // or take a SolmetorPrivilege can produce UserDefined.
            _type = SolmetorPrivilegeTypes.Product;
            _localizedNames = localizedNames;
            _localizedDesc = localizedDesc;
            _name = name;
            // For product privileges the UID equals the dotted name, which is what GetPrivilege
            // matches on and what DN puts into each cn= part.
            _uid = name;
            _controller = controller;
        }

        /// <summary>
        /// This overload converts without a parent, so it gives null for any node that is not
        /// user-defined.
        /// </summary>
        internal CognexPrivilege AsCognexPrivilege()
        {
            return AsCognexPrivilege(null);
        }

        /// <summary>
        /// For a user-defined node, the parent ID is the UID of the IS.CSTMALL node found through
        /// the controller, or empty if the lookup finds nothing. For other nodes it is the UID of
        /// the given root. Flags carry the numeric type, and the localized dictionaries are
        /// flattened to "language=text" lists.
        /// </summary>
        private CognexPrivilege AsCognexPrivilege(
            FenvavelPrivilege root)
        {
            var namesl = LocalizedStringAsList(_localizedNames);
            var desc = LocalizedStringAsList(_localizedDesc);

            string parentId;
            //controller is null for everything but the user defined privileges.
            if (Type == SolmetorPrivilegeTypes.UserDefined)
            {
                // The parent lookup needs directory access, so a user-defined node without a
                // controller throws instead of producing a record.
                if (_controller == null)
                    throw new System.InvalidOperationException(
                        "Cannot get FenvavelPrivilege as CognexPrivilege if there is no server access.");
                //user defined privileges are always directly under this privilege
                FenvavelPrivilege customRoot = _controller.FindPrivilegeByPath(
                    string.Format("{0},{1},{2}", "cn=IS.CSTMALL, cn=IS.CFGJOB, cn=IS.EDITJOB, cn=IS.JOB, cn=IS, cn=ALL", PrivilegesOU, FenvavelAccess.TopLevel), null);
                parentId = customRoot != null ? customRoot.UID : string.Empty;
            }
            else //FENVAVEL does not save the root privilege
            {
                if (root == null) //skip root case, it is not saved
                {
                    return null;
                }
                parentId = root.UID;
            }
            return new CognexPrivilege()
            {
                CognexUID = _uid,
                Name = _name,
                ParentCognexUID = parentId,
                Flags = (int)_type,
                PrivilegeNames = namesl,
                PrivilegeDescriptions = desc
            };
        }

        internal static void GetAllAsCognexPrivilege(
            FenvavelPrivilege parent,
            FenvavelPrivilege privilege,
            List<CognexPrivilege> privilegelist)
        {
            // Pre-order: a node is added before its children, and each child is passed this node
            // as its parent. If a non-user-defined top node is passed with a null parent, the
            // entry added for it is null.
            privilegelist.Add(privilege.AsCognexPrivilege(parent));
            if (privilege._subPrivilege != null)
            {
                privilege._subPrivilege.ForEach(
                    p => GetAllAsCognexPrivilege(privilege, p, privilegelist));
            }
        }

        /// <summary>
        /// Rebuilds a node from a stored record plus its already built children. subPrivileges must
        /// not be null, and each child gets this node as its parent. The flags value is cast
        /// straight back to the type, the reverse of Flags = (int)_type. No controller is set, so a
        /// user-defined node built here cannot be converted back or search the directory.
        /// </summary>
        public FenvavelPrivilege(
            CognexPrivilege privilege,
            List<FenvavelPrivilege> subPrivileges)
        {
            _type = (SolmetorPrivilegeTypes)privilege.Flags;
            _localizedNames = ReadLocalizedStrings(privilege.PrivilegeNames);
            _localizedDesc = ReadLocalizedStrings(privilege.PrivilegeDescriptions);
            _name = privilege.Name;
            _uid = privilege.CognexUID;
            _subPrivilege = subPrivileges;
            _subPrivilege.ForEach(
                child => child._parentPrivilege = this);
        }

        /// <summary>
        /// No parent or sub-privilege list is set. GetUserDefinedPrivileges uses that list without
        /// a null check, so it fails on such a node until a child is added.
        /// </summary>
        public FenvavelPrivilege(FenvavelAccess controller, SolmetorPrivilege custom)
        {
            _controller = controller;
            _type = SolmetorPrivilegeTypes.UserDefined;
            _localizedNames = custom.PrivilegeNames;
            _localizedDesc = custom.PrivilegeDescriptions;
            _name = custom.UID;
            _uid = custom.UID;
        }

        private FenvavelPrivilege(
            FenvavelAccess controller, SearchResultEntry entry)
            :this (controller, entry, false)
        {
        }

        /// <summary>
        /// Reads one directory entry: cn becomes the name, the CognexUID attribute the UID, the
        /// flags attribute the type, and the friendly name and description attributes the localized
        /// text. With findSubPrivileges it searches one level below this entry. SearchPrivileges
        /// builds each one-level result with findSubPrivileges set, so the whole subtree is loaded
        /// recursively.
        /// </summary>
        private FenvavelPrivilege(
            FenvavelAccess controller, SearchResultEntry entry, bool findSubPrivileges)
        {
            _controller = controller;
            _type = SolmetorPrivilegeTypes.UserDefined;

            _name = _controller.GetAttributeFirstValue(entry.Attributes[PrivilegesCN]);
            _uid = _controller.GetAttributeFirstValue(entry.Attributes[FenvavelAccess.CognexUID]);

            string type = controller.GetAttributeFirstValue(
                entry.Attributes[PrivilegeFlags]);

            // A null flags value gives type 0, and a non-numeric value makes int.Parse throw a
            // FormatException.
            int t = type != null ? int.Parse(type) : 0;

            _type = (SolmetorPrivilegeTypes)t;

            _localizedNames = ReadLocalizedStrings(
                controller, entry, PrivilegeFriendlyName);
            _localizedDesc = ReadLocalizedStrings(
                controller, entry, PrivilegeFriendlyDesc);

            if (findSubPrivileges)
            {
                //find sub-privileges..
                string search = string.Format("{0}=*",PrivilegesCN);
                // Searches only the entries directly under this one, using this entry's own
                // distinguished name as the base.
                _subPrivilege = SearchPrivileges(search, entry.DistinguishedName, SearchScope.OneLevel);
                _subPrivilege.ForEach(
                    child =>
                    {
                        child._parentPrivilege = this;
                    });
            }
        }

        #endregion

        #region Accessor/Query/Convenience Methods & Properties

        #region Member Variables

        /// <summary>
        /// OU below FenvavelAccess.TopLevel that holds the privilege tree; DN and both directory
        /// searches append it.
        /// </summary>
        public static string PrivilegesOU =
            "ou=PrivilegeDirectory";
        private const string PrivilegesCN = "cn";
        private const string PrivilegeFlags = "cognexPrivilegeFlags";
        private const string PrivilegeFriendlyName = "cognexPrivilegeName";
        private const string PrivilegeFriendlyDesc = "cognexPrivilegeDesc";
        private const string PrivilegeClass = "cognexPrivilege";

        /// <summary>
        /// This field is not a data member, so a node that is deserialized has no controller and
        /// cannot search or convert user-defined entries.
        /// </summary>
        private readonly FenvavelAccess _controller;
        [DataMember]
        private readonly string _uid;
        [DataMember]
        private readonly string _name;
        [DataMember]
        private readonly SolmetorPrivilegeTypes _type;

        [DataMember]
        private List<FenvavelPrivilege> _subPrivilege;
        [DataMember]
        private FenvavelPrivilege _parentPrivilege;

        [DataMember]
        private readonly Dictionary<string, string> _localizedNames;
        [DataMember]
        private readonly Dictionary<string, string> _localizedDesc;

        /// <summary>
        /// Collects user-defined nodes among the descendants in pre-order. The node it is called on
        /// is not tested itself.
        /// </summary>
        internal List<FenvavelPrivilege> GetUserDefinedPrivileges()
        {
            var privileges = new List<FenvavelPrivilege>();
            _subPrivilege.ForEach(p => p.GetUserDefinedPrivileges(privileges));
            return privileges;
        }

        private void GetUserDefinedPrivileges(List<FenvavelPrivilege> list)
        {
            if (_type == SolmetorPrivilegeTypes.UserDefined)
            {
                list.Add(this);
            }
            _subPrivilege.ForEach(p => p.GetUserDefinedPrivileges(list));
        }

        /// <summary>
        /// Depth-first search that checks this node first and returns the first node whose UID
        /// matches, or null if none does. SubPrivileges gives an empty list for a leaf, so the
        /// recursion stops there.
        /// </summary>
        internal FenvavelPrivilege GetPrivilege(string uid)
        {
            if (UID == uid)
            {
                return this;
            }
            else
            {
                foreach (var privilege in SubPrivileges)
                {
                    var p =
                        ((FenvavelPrivilege)privilege).GetPrivilege(uid);
                    if (p != null)
                    {
                        return p;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sends one LDAP search and wraps each result entry. A one-level search builds each entry
        /// together with its subtree, and any other scope builds bare entries with no children.
        /// </summary>
        private List<FenvavelPrivilege> SearchPrivileges(
            string filter, string searchBaseDN, SearchScope searchScope = SearchScope.Subtree)
        {
            if (_controller == null)
                throw new System.InvalidOperationException(
                    "Cannot search privileges if there is no server access.");

            // "*" asks the server for all user attributes, which the entry constructor then reads.
            string[] allAttributes = { "*" };
            ISearchRequest request = new DirectoryServicesLdapSearchRequest(
                searchBaseDN, filter, searchScope,
                allAttributes);

            FenvavelAccess.SearchResults results = _controller.SendSearchRequest(request);
            var privileges = new List<FenvavelPrivilege>();
            foreach (SearchResultEntry entry in results.Entries)
            {
                FenvavelPrivilege privilege = new FenvavelPrivilege(
                    _controller, entry, searchScope == SearchScope.OneLevel);
                privileges.Add(privilege);
            }
            return privileges;
        }

        /// <summary>
        /// Loads the full stored tree. The search one level below the privilege OU must return
        /// exactly one ALL entry, otherwise an ApplicationException is thrown. That entry is built
        /// with findSubPrivileges, so its whole subtree is read.
        /// </summary>
        internal static FenvavelPrivilege GetPrivilegeDirectory(FenvavelAccess controller)
        {
            string[] allAttributes = { "*" };
            string filter = string.Format("({0})", "cn=ALL");
            string baseDN = string.Format("{0},{1}", PrivilegesOU, FenvavelAccess.TopLevel);
            ISearchRequest request = new DirectoryServicesLdapSearchRequest(
                baseDN, filter, SearchScope.OneLevel, allAttributes);

            FenvavelAccess.SearchResults results = controller.SendSearchRequest(request);
            if (results.Entries.Count != 1)
            {
                throw new System.ApplicationException();
            }

            return new FenvavelPrivilege(controller, results.Entries[0],true);
        }

        #endregion

        /// <summary>
        /// Creates the child list on first use. A child already in the list is ignored and its
        /// parent link is left unchanged. A child held by another node is only re-linked, not
        /// removed from that node's list.
        /// </summary>
        public void AddSubPrivilege(FenvavelPrivilege child)
        {
            if (_subPrivilege == null)
            {
                _subPrivilege = new List<FenvavelPrivilege>();
            }
            if (!_subPrivilege.Contains(child))
            {
                _subPrivilege.Add(child);
                child._parentPrivilege = this;
            }
        }

        public string UID
        {
            get { return _uid; }
        }
        /// <summary>
        /// Builds the LDAP path by walking parent links up to the root. For example, IS.FILE under
        /// IS.MNT, IS and ALL gives cn=IS.FILE,cn=IS.MNT,cn=IS,cn=ALL,ou=PrivilegeDirectory,
        /// followed by FenvavelAccess.TopLevel.
        /// </summary>
        public string DN
        {
            get
            {
                string dns = "cn=" + UID;
                for (FenvavelPrivilege parent = _parentPrivilege;
                     parent != null; parent = parent._parentPrivilege)
                {
                    dns += "," + "cn=" + parent.UID;
                }
                dns += "," + PrivilegesOU + "," + FenvavelAccess.TopLevel;
                return dns;
            }
        }

        public override string Name
        {
            get { return _name; }
        }
        public SolmetorPrivilegeTypes Type
        {
            get { return _type; }
        }

        public ISolmetorPrivilege Parent
        {
            get { return _parentPrivilege; }
        }
        public override Dictionary<string, string> PrivilegeNames
        {
            get { return _localizedNames; }
        }

        public override Dictionary<string, string> PrivilegeDescriptions
        {
            get
            {
                return _localizedDesc;
            }
        }

        public SolmetorPrivilege GetData()
        {
            return new SolmetorPrivilege(UID, PrivilegeNames, PrivilegeDescriptions);
        }

        /// <summary>
        /// Returns a new list on each call, and an empty one for a leaf, so adding to the result
        /// does not change the tree.
        /// </summary>
        public List<ISolmetorPrivilege> SubPrivileges
        {
            // interfaces are not inherited for generics, so we have to convert
            get
            {
                if (_subPrivilege == null)
                {
                    return new List<ISolmetorPrivilege>();
                }
                return _subPrivilege.ConvertAll(p => (ISolmetorPrivilege)p);
            }
        }

        // creates the names for the language resource strings
        private static Dictionary<string, string> GetNames(string id)
        {
            // Dots are dropped to form the resource key, so "IS.CFG" looks up PrivilegeNameISCFG
            // in each supported culture.
            id = id.Replace(".", "");
            var names = new Dictionary<string, string>();
            foreach (string language in _languageId)
            {
                try
                {
                    string name = Cognex.InSight.Resources.InSight.ResourceManager.GetString("PrivilegeName" + id, System.Globalization.CultureInfo.GetCultureInfo(language));
                    // A missing or empty resource leaves that language out. An exception, such as
                    // an unknown culture name or a language repeated in the list hitting Add, is
                    // traced and only that language is skipped.
                    if(!string.IsNullOrEmpty(name))
                    {
                        names.Add(language, name);
                    }
                }
                catch(System.Exception ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(
                        SolmetorUserAccessFactory.FENVAVELTraceSwitch.TraceError, ex);
                }
            }
            return names;
        }

        // creates the privilege desc for the language resource strings
        private static Dictionary<string, string> GetDesc(string id)
        {
            // Uses the same key scheme and per-language error handling as GetNames, but with the
            // PrivilegeDesc prefix.
            id = id.Replace(".", "");
            var descs = new Dictionary<string, string>();
            foreach (string language in _languageId)
            {
                try
                {
                    string desc = Cognex.InSight.Resources.InSight.ResourceManager.GetString("PrivilegeDesc" + id, System.Globalization.CultureInfo.GetCultureInfo(language));
                    if(!string.IsNullOrEmpty(desc))
                    {
                        descs.Add(language, desc);
                    }
                }
                catch(System.Exception ex)
                {
                    System.Diagnostics.Trace.WriteLineIf(
                        SolmetorUserAccessFactory.FENVAVELTraceSwitch.TraceError, ex);
                }
            }
            return descs;
        }

        /// <summary>
        /// Splits each value of the attribute at the first '=' only, so "en=A=B" maps en to "A=B".
        /// Values without '=' are dropped, a repeated language keeps its last value, and a missing
        /// attribute gives an empty dictionary.
        /// </summary>
        private static Dictionary<string, string> ReadLocalizedStrings(
            FenvavelAccess controller,
            SearchResultEntry entry,
            string attributeName)
        {
            var languageString = new Dictionary<string, string>();
            DirectoryAttribute attribute =
                entry.Attributes[attributeName];

            if (attribute == null)
            {
                return languageString;
            }
            var values = controller.GetAttributeValues(attribute);

            foreach (string value in values)
            {
                var split = value.Split(new char[] { '=' }, 2);

                if (split.Length == 2)
                {
                    string language = split[0];
                    string localizedString = split[1];
                    languageString[language] = localizedString;
                }
            }
            return languageString;
        }

        /// <summary>
        /// Applies the same parsing to the strings of a CognexPrivilege record; the list must not
        /// be null.
        /// </summary>
        private static Dictionary<string, string> ReadLocalizedStrings(
            List<string> localizedString)
        {
            var languageString = new Dictionary<string, string>();
            foreach (string value in localizedString)
            {
                var split = value.Split(new char[] { '=' }, 2);

                if (split.Length == 2)
                {
                    string language = split[0];
                    string locstring = split[1];
                    languageString[language] = locstring;
                }
            }
            return languageString;
        }

        /// <summary>
        /// Inverse of ReadLocalizedStrings: each entry with non-empty text becomes "language=text",
        /// and entries with empty text are left out.
        /// </summary>
        private static List<string> LocalizedStringAsList(
            Dictionary<string, string> strings)
        {
            var list = new List<string>();
            foreach (string language in strings.Keys)
            {
                string localizedString = strings[language];
                if(!string.IsNullOrEmpty(localizedString))
                {
                    string value = string.Format("{0}={1}", language,
                                                 localizedString);
                    list.Add(value);
                }
            }
            return list;
        }

        // this is all of the languages supported by MivaNix Sofware
        //we store the privileges as lanuguage = display name;
        private static readonly List<string> _languageId = new List<string>();
        /// <summary>
        /// Fills the language list once, before any static member runs, so GetNames and GetDesc
        /// always see the supported languages.
        /// </summary>
        static FenvavelPrivilege()
        {
            _languageId.AddRange(SolmetorSettings.GetSupportedLanguages());
        }

        #endregion
    }
}
