/*
 * Exposes localized strings as static read-only properties, all read through one lazily created
 * ResourceManager over the "Cognex.Designer.IDE.Properties.Resources" resources of this class's
 * assembly. Every string property builds its resource key by passing an integer to
 * l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV, either directly or through GetDecryptedString,
 * and then calls GetString with that key and the shared resourceCulture field. The manager is
 * reached in three equivalent ways: the ResourceManager property, GetResourceManagerObject cast
 * back to ResourceManager, or GetLocalizedString, which does both casts itself. Setting Culture
 * changes the culture for every later lookup from every property, and while it stays null the
 * calling thread's current UI culture is used. No call order is needed, because the manager is
 * created on first use.
 */
namespace Cognex.Designer.IDE.Properties {

    /// <summary>
    /// GeneratedCodeAttribute records the generating tool, and DebuggerNonUserCodeAttribute lets
    /// the debugger step over these members when only user code is shown.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        /// <summary>
        /// Stays null until the first read of ResourceManager and then holds the single manager
        /// that every string property below ends up calling.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Shared by all properties; while null, ResourceManager.GetString resolves against
        /// CultureInfo.CurrentUICulture at the moment of each call, so different threads can get
        /// different languages.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Internal, so only code in this assembly can create an instance; no member of the class
        /// needs one, because all lookups are static.
        /// </summary>
        internal Resources() {
            // Runs only when an instance is constructed, and nothing in this class constructs one,
            // so static property reads never reach this call.
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.V3PmZpsz7HM6m();
        }

        /// <summary>
        /// Advanced state hides the member from default IntelliSense listings without restricting
        /// access.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // The null test makes creation happen on first access only; later reads reuse the
                // same instance and its loaded resource sets.
                if ((resourceMan == null))
                {
                    // The base name plus the assembly of Resources tell the manager to load the
                    // embedded "Cognex.Designer.IDE.Properties.Resources.resources" and, for other
                    // cultures, matching satellite assemblies;
                    // GetTypeFromHandle(typeof(Resources).TypeHandle) yields the Resources type
                    // itself, so its Assembly is this class's assembly.
                    resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.IDE.Properties.Resources", GetTypeFromHandle(typeof(Resources).TypeHandle).Assembly);
                }
                // Every property path below, whether direct, through GetResourceManagerObject or
                // through GetLocalizedString, ends at this same instance.
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a culture has been assigned, meaning lookups follow the
                // current UI culture.
                return resourceCulture;
            }
            set {
                // For example, after Culture = new CultureInfo("de-DE"), each property looks in a
                // de-DE satellite, then de, then the neutral resources; assigning null restores
                // current UI culture lookups.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// The key comes from qZdWvqGMnV(5030) and is passed straight to GetString; a missing key
        /// yields null, not an exception.
        /// </summary>
        public static string _00PleaseSeeErrorsAndOutputWindowForMore {
            get {
                // GetString throws MissingManifestResourceException if no resources at all can be
                // found for the neutral culture, and InvalidOperationException if the entry exists
                // but is not a string.
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5030), resourceCulture);
            }
        }
        
        /// <summary>
        /// Reaches the manager through GetResourceManagerObject, which returns it typed as object,
        /// so the explicit cast back to ResourceManager is required before GetString can be called.
        /// </summary>
        public static string _0ProjectIssues1Errors2Warnings {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5114), resourceCulture);
            }
        }
        
        /// <summary>
        /// Both arguments travel as object: GetDecryptedString(5180) returns the key untyped and
        /// GetLocalizedString casts it to string inside, so a non-string result would fail with
        /// InvalidCastException there.
        /// </summary>
        public static string _AddToWatchList {
            get {
                // The outer cast to string is needed because GetLocalizedString returns object
                // even though it always holds the GetString result or null.
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(5180), resourceCulture);
            }
        }
        
        /// <summary>
        /// Combines the object-returning manager helper with a directly typed key from
        /// qZdWvqGMnV(5214); GetLocalizedString casts the manager back before the lookup.
        /// </summary>
        public static string _Configure {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5214), resourceCulture);
            }
        }
        
        /// <summary>
        /// Same lookup as _Configure but with the cast written inline; the argument 5238 selects
        /// this property's key.
        /// </summary>
        public static string _Delete {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5238), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct form: the typed ResourceManager property and a key from qZdWvqGMnV(5256), with no
        /// intermediate object values.
        /// </summary>
        public static string _Edit {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5256), resourceCulture);
            }
        }
        
        /// <summary>
        /// GetDecryptedString(5270) returns object, so the (string) cast precedes GetString; a null
        /// key would pass the cast and then make GetString throw ArgumentNullException.
        /// </summary>
        public static string _File {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(5270), resourceCulture);
            }
        }
        
        /// <summary>
        /// Uses argument 5284, distinct from the 8816 used by Find, so the two properties are not
        /// tied to the same key by the code shown.
        /// </summary>
        public static string _Find {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(5284), resourceCulture);
            }
        }
        
        /// <summary>
        /// The manager is fetched through GetResourceManagerObject on every read; this costs a cast
        /// but not a new manager, since the cached instance is returned.
        /// </summary>
        public static string _FindAndReplace {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5298), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5332 differs from the 8922 used by FindReferences, so changing one entry does
        /// not change the other through this code.
        /// </summary>
        public static string _FindReferences {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5332), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5366 differs from the 9064 of Help; each property reads its own key.
        /// </summary>
        public static string _Help {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(5366), resourceCulture);
            }
        }
        
        /// <summary>
        /// Full helper path: manager as object, key as object, culture as object, all cast back
        /// inside GetLocalizedString before GetString runs.
        /// </summary>
        public static string _LoadTagsFromCSV {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(5380), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct manager with an untyped key from GetDecryptedString(5416), cast to string before
        /// the call.
        /// </summary>
        public static string _NewFolder {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(5416), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5440 differs from the 10620 used by Options, so the two names resolve their
        /// keys independently.
        /// </summary>
        public static string _Options {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5440), resourceCulture);
            }
        }
        
        /// <summary>
        /// The typed ResourceManager property is passed to GetLocalizedString as object, which
        /// casts it straight back; the result is the same as calling GetString directly.
        /// </summary>
        public static string _Output {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(5460), resourceCulture);
            }
        }
        
        /// <summary>
        /// A plain direct lookup; with Culture null and a current UI culture of fr-FR, GetString
        /// tries fr-FR, then fr, then the neutral resources.
        /// </summary>
        public static string _Project {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5478), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5498 differs from the 10940 and 10964 used by Properties and Properties__2.
        /// </summary>
        public static string _Properties {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5498), resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns null when no culture in the fallback chain holds the key, so callers that format
        /// or display the value must allow for null.
        /// </summary>
        public static string _Protect {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5524), resourceCulture);
            }
        }
        
        /// <summary>
        /// Helper path with a typed manager and typed key; both are widened to object and narrowed
        /// again inside GetLocalizedString.
        /// </summary>
        public static string _Rename {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5544), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline form; if the resources hold a non-string object under this key, GetString
        /// throws InvalidOperationException rather than returning it.
        /// </summary>
        public static string _SaveAllTagsToCSV {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5562), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5600 differs from the 11714 used by Search.
        /// </summary>
        public static string _Search {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(5600), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5618 differs from the 11872 used by Settings; both read resourceCulture at the
        /// time of the call, not at class load.
        /// </summary>
        public static string _Settings {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(5618), resourceCulture);
            }
        }

        /// <summary>
        /// Argument 5640 differs from the 13544 used by Toolbox.
        /// </summary>
        public static string _Toolbox {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(5640), resourceCulture);
            }
        }
        
        /// <summary>
        /// Shares the same manager and culture as _Protect; only the argument, 5660, differs.
        /// </summary>
        public static string _Unprotect {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5660), resourceCulture);
            }
        }
        
        /// <summary>
        /// GetResourceManagerObject never returns null, so the cast here cannot produce a null
        /// manager.
        /// </summary>
        public static string _Verify {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5684), resourceCulture);
            }
        }
        
        /// <summary>
        /// The key from qZdWvqGMnV(5702) is typed string but is still passed as object into
        /// GetLocalizedString.
        /// </summary>
        public static string _View {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5702), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5716 differs from the 14358 used by WatchList.
        /// </summary>
        public static string _WatchList {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5716), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct form; the result is read fresh from the manager on each access rather than stored
        /// in a field here.
        /// </summary>
        public static string Accept {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5740), resourceCulture);
            }
        }
        
        /// <summary>
        /// The manager caches loaded resource sets per culture, so repeated reads after the first
        /// do not reload the resources.
        /// </summary>
        public static string AcqSettingsHeading {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(5756), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5796; a changed culture between two reads can make the same property return
        /// different text.
        /// </summary>
        public static string Add {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5796), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified references to the class's own ResourceManager and resourceCulture; they
        /// resolve to the same static members as the short names used elsewhere.
        /// </summary>
        public static string AddAssociation {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5806), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Untyped key from GetDecryptedString(5838), cast to string only inside
        /// GetLocalizedString.
        /// </summary>
        public static string Address {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(5838), resourceCulture);
            }
        }
        
        /// <summary>
        /// The (string) cast on GetDecryptedString(5856) happens before GetString; a non-string key
        /// object would throw InvalidCastException at this point.
        /// </summary>
        public static string AddTagToWatchList {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(5856), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 5894 differs from the 5908 of ApplyChanges, so each reads its own key.
        /// </summary>
        public static string Apply {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5894), resourceCulture);
            }
        }
        
        /// <summary>
        /// Helper path with a typed key from qZdWvqGMnV(5908).
        /// </summary>
        public static string ApplyChanges {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5908), resourceCulture);
            }
        }
        
        public static string ApplyChangesToTheFollowingItems {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(5936), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified direct lookup; behaviour matches the short ResourceManager.GetString
        /// form exactly.
        /// </summary>
        public static string AreYouSureYouWantToProceed {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6002), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6058 differs from the 6148 used by the plural property that follows.
        /// </summary>
        public static string AreYouSureYouWishToDeleteTheHighlightedItem {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6058), resourceCulture);
            }
        }
        
        /// <summary>
        /// A separate key from the singular property above, so the two texts can be changed
        /// independently.
        /// </summary>
        public static string AreYouSureYouWishToDeleteTheHighlightedItems {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6148), resourceCulture);
            }
        }

        public static string AreYouSureYouWouldLikeToOverwriteThem {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6240), resourceCulture);
            }
        }
        
        /// <summary>
        /// Culture passes through GetLocalizedString as object; a null culture survives the cast
        /// and means current UI culture.
        /// </summary>
        public static string Arguments {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(6318), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6340 differs from the 6510 used by BindingAssociations and the 7192 of
        /// CurrentAssociations.
        /// </summary>
        public static string Associations {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6340), resourceCulture);
            }
        }
        
        public static string AutoScroll {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6368), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager with an untyped key cast to string before the call.
        /// </summary>
        public static string Binding0IsDisconnected {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(6392), resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the raw resource text; nothing in this class substitutes values into it.
        /// </summary>
        public static string Binding0ReferencesAnObsoleteTag12 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(6440), resourceCulture);
            }
        }
        
        public static string BindingAssociations {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6510), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6552; like every property here it has only a getter and cannot be changed at
        /// run time except through the resources themselves.
        /// </summary>
        public static string Cancel {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6552), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct manager with an untyped key from GetDecryptedString(6568).
        /// </summary>
        public static string CannotConvertFrom0To1ModifyExpressionOr {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(6568), resourceCulture);
            }
        }
        
        public static string CannotCreateAssociation {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6650), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6700 differs from the 6748 used by
        /// CannotEditAssociationsTheTypeOfTheExpression.
        /// </summary>
        public static string CannotEditAssociations {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(6700), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified direct lookup with a typed key.
        /// </summary>
        public static string CannotEditAssociationsTheTypeOfTheExpression {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6748), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        public static string Category {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(6840), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6860 differs from the 6874 used by ClearErrors.
        /// </summary>
        public static string Clear {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6860), resourceCulture);
            }
        }
        
        public static string ClearErrors {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6874), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 6900, alongside 6920 for CollapseAll and 6946 for CollapseNode: three separate
        /// keys.
        /// </summary>
        public static string Collapse {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(6900), resourceCulture);
            }
        }
        
        public static string CollapseAll {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6920), resourceCulture);
            }
        }
        
        public static string CollapseNode {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(6946), resourceCulture);
            }
        }
        
        /// <summary>
        /// Typed manager passed through GetLocalizedString with an untyped key from
        /// GetDecryptedString(6974).
        /// </summary>
        public static string CollectionEditor {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(6974), resourceCulture);
            }
        }
        
        public static string Comment {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7010), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7028 differs from the 7058 of ConfirmDelete__2; the two properties read
        /// different keys.
        /// </summary>
        public static string ConfirmDelete {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(7028), resourceCulture);
            }
        }
        
        /// <summary>
        /// The __2 suffix marks a second property whose code differs from ConfirmDelete only in its
        /// argument.
        /// </summary>
        public static string ConfirmDelete__2 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(7058), resourceCulture);
            }
        }
        
        public static string ConfirmLayoutReset {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7094), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct form; the key from qZdWvqGMnV(7134) is evaluated on every read.
        /// </summary>
        public static string Constant {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7134), resourceCulture);
            }
        }
        
        public static string Copy {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7154), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager and untyped key; the returned text is whatever the resources hold
        /// under that key.
        /// </summary>
        public static string CSVFilescsv {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(7166), resourceCulture);
            }
        }
        
        public static string CurrentAssociations {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7192), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7234; GetString with resourceCulture null falls back through parent cultures to
        /// the neutral resources.
        /// </summary>
        public static string Cut {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(7234), resourceCulture);
            }
        }
        
        public static string DataSetEditor {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7244), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7274 differs from the 7294 used by DataType__2.
        /// </summary>
        public static string DataType {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7274), resourceCulture);
            }
        }
        
        /// <summary>
        /// A second data-type entry with its own argument, so its text need not match DataType.
        /// </summary>
        public static string DataType__2 {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7294), resourceCulture);
            }
        }
        
        public static string DefaultValue {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7320), resourceCulture);
            }
        }
        
        /// <summary>
        /// Helper path with typed manager and untyped key from GetDecryptedString(7348).
        /// </summary>
        public static string DefineApplicationTags {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7348), resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7394), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7420; a missing entry in every culture gives null.
        /// </summary>
        public static string Details {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7420), resourceCulture);
            }
        }
        
        public static string DontForgetToSave {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7438), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7474 differs from the 11614 used by Save and the 11626 of SaveProject.
        /// </summary>
        public static string DontSave {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7474), resourceCulture);
            }
        }
        
        public static string DoYouWantToOverwriteTheCurrentBinding {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7494), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct manager with a key cast from GetDecryptedString(7572).
        /// </summary>
        public static string DoYouWantToResetTheLayoutBack {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(7572), resourceCulture);
            }
        }
        
        public static string DoYouWantToSaveYourCurrentProject {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(7634), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7704 differs from the 8036 used by Errors.
        /// </summary>
        public static string E_rrors {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(7704), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7722 differs from the 5256 used by _Edit.
        /// </summary>
        public static string Edit {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(7722), resourceCulture);
            }
        }
        
        public static string EditProjectOptions {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7734), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7774 differs from the 7822 used by EnterPassword.
        /// </summary>
        public static string EnterComponentPassword {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(7774), resourceCulture);
            }
        }
        
        public static string EnterPassword {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7822), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7852; the helper casts the object manager back before calling GetString.
        /// </summary>
        public static string Error {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7852), resourceCulture);
            }
        }
        
        public static string ErrorNavigatingTo {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(7866), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 7904 differs from the 7970 used by the import counterpart below.
        /// </summary>
        public static string ErrorOccurredWhileExportingTags {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7904), resourceCulture);
            }
        }
        
        public static string ErrorOccurredWhileImportingTags {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7970), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified direct lookup with the fully qualified resourceCulture.
        /// </summary>
        public static string Errors {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8036), global::Cognex.Designer.IDE.Properties.Resources.resourceCulture);
            }
        }
        
        /// <summary>
        /// Mixes a fully qualified manager with the short resourceCulture name; both refer to the
        /// same static members.
        /// </summary>
        public static string ErrorWhileSavingEnvironmentSettings {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(8052), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager with key cast from GetDecryptedString(8126).
        /// </summary>
        public static string Exception {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(8126), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8148, with 8164 for ExpandAll and 8186 for ExpandNode: separate keys.
        /// </summary>
        public static string Expand {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(8148), resourceCulture);
            }
        }
        
        public static string ExpandAll {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8164), resourceCulture);
            }
        }
        
        public static string ExpandNode {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(8186), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct manager, untyped key from GetDecryptedString(8210).
        /// </summary>
        public static string Export_Project_Errors {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(8210), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8256 differs from the 9140 used by ImportFailed.
        /// </summary>
        public static string ExportFailed {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(8256), resourceCulture);
            }
        }
        
        public static string Exporting_WaitingDialog {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(8284), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified manager with a key cast from GetDecryptedString(8334).
        /// </summary>
        public static string ExportProject_DisplayName {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(8334), resourceCulture);
            }
        }
        
        public static string ExpressionBuilder {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(8388), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8426 differs from the 8492 of the failure counterpart below.
        /// </summary>
        public static string ExpressionValidatedSuccessfully {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8426), resourceCulture);
            }
        }
        
        public static string ExpressionValidationFailedSeeErrorsForDetails {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(8492), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8586 differs from the 12432 used by Success.
        /// </summary>
        public static string Fail {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8586), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8598 differs from the 8696 of FailedToSaveChangesToOneOrMoreOfTheFollowing.
        /// </summary>
        public static string FailedToDiscardChangesToOneOrMoreOfTheFollowing {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(8598), resourceCulture);
            }
        }
        
        public static string FailedToSaveChangesToOneOrMoreOfTheFollowing {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(8696), resourceCulture);
            }
        }
        
        public static string FilterByName {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8788), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8816, a key separate from _Find's 5284.
        /// </summary>
        public static string Find {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(8816), resourceCulture);
            }
        }
        
        public static string FindAllReferences {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(8828), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 8866 differs from the 5298 used by _FindAndReplace.
        /// </summary>
        public static string FindAndReplace {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(8866), resourceCulture);
            }
        }
        
        public static string FindErrors {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(8898), resourceCulture);
            }
        }
        
        public static string FindReferences {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(8922), resourceCulture);
            }
        }
        
        /// <summary>
        /// Typed manager into the helper with an untyped key from GetDecryptedString(8954).
        /// </summary>
        public static string Fit {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(8954), resourceCulture);
            }
        }
        
        public static string FrequentlyUsed {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8964), resourceCulture);
            }
        }
        
        public static string Function {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(8996), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager with typed key from qZdWvqGMnV(9016).
        /// </summary>
        public static string GeneralSettingsHeading {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9016), resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9064), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9076 differs from the 11920 used by ShowEmptyScripts.
        /// </summary>
        public static string HideEmptyScripts {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9076), resourceCulture);
            }
        }
        
        public static string ImportErrors {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9112), resourceCulture);
            }
        }
        
        public static string ImportFailed {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9140), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9168; the cast back to ResourceManager is needed because
        /// GetResourceManagerObject is typed object.
        /// </summary>
        public static string ImportNameConflicts {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9168), resourceCulture);
            }
        }
        
        public static string ImportSuccessful {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9210), resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns the resource text unchanged; no value is inserted into it by this class.
        /// </summary>
        public static string ImportTook0ms {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9246), resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(9276), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9292 with the typed key widened to object for GetLocalizedString.
        /// </summary>
        public static string InvalidArrayFormat {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9292), resourceCulture);
            }
        }
        
        public static string InvalidExpression {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(9332), resourceCulture);
            }
        }
        
        public static string InvalidType {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9370), resourceCulture);
            }
        }
        
        public static string Item {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9396), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9408 comes through GetDecryptedString and stays untyped until the helper casts
        /// it.
        /// </summary>
        public static string ItHasBeenMoreThan00MinutesSinceYourLastSave {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9408), resourceCulture);
            }
        }
        
        public static string LastSaved0MinutesAgo {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9498), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9542 differs from the 9556 used by Level__2.
        /// </summary>
        public static string Level {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9542), resourceCulture);
            }
        }
        
        public static string Level__2 {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9556), resourceCulture);
            }
        }
        
        public static string MapExpressionValueToAnyValue {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(9576), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9636 differs from the 9654 used by Message__2.
        /// </summary>
        public static string Message {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9636), resourceCulture);
            }
        }
        
        public static string Message__2 {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9654), resourceCulture);
            }
        }
        
        public static string MissingAssociation {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9678), resourceCulture);
            }
        }
        
        public static string MultipleItems {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9718), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 2570 breaks the ascending order of its neighbours, so a property's argument
        /// cannot be inferred from its position in the class.
        /// </summary>
        public static string Name {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(2570), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9748, a different key from Name's 2570.
        /// </summary>
        public static string Name__2 {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9748), resourceCulture);
            }
        }
        
        public static string NameAlreadyExists {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(9766), resourceCulture);
            }
        }
        
        public static string NameCanNotBeEmpty {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9804), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 9842 differs from the 9804 used by NameCanNotBeEmpty, so the two similar names
        /// read different keys.
        /// </summary>
        public static string NameCannotBeNullOrEmpty {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(9842), resourceCulture);
            }
        }
        
        public static string NameConflictWithAnExistingObjectInTheSystem {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(9892), resourceCulture);
            }
        }
        
        public static string NameIsAlreadyInUse {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(9982), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager with typed key from qZdWvqGMnV(10022).
        /// </summary>
        public static string New {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10022), resourceCulture);
            }
        }
        
        public static string No {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10032), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10040 differs from the 10062 of NoBindingWillBeAssociated.
        /// </summary>
        public static string NoBinding {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10040), resourceCulture);
            }
        }
        
        public static string NoBindingWillBeAssociated {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(10062), resourceCulture);
            }
        }

        public static string NoDefaultBrowserIsConfigured {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(10116), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10176; a culture that lacks this entry falls back to its parent, then to the
        /// neutral resources.
        /// </summary>
        public static string None {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10176), resourceCulture);
            }
        }
        
        public static string NoTypeEditorWasFoundFor01AssociationsAreNot {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(10188), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10278; the cast to ResourceManager cannot fail because GetResourceManagerObject
        /// returns that type.
        /// </summary>
        public static string OK {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10278), resourceCulture);
            }
        }

        public static string OneOrMoreErrorOccuredDuringProjectExport {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10286), resourceCulture);
            }
        }
        
        public static string OneOrMoreErrorsOccurredDuringStartup {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10370), resourceCulture);
            }
        }
        
        public static string OneOrMoreErrorsOccurredDuringTheImportProcess {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(10446), resourceCulture);
            }
        }
        
        public static string OpenTagBrowserToInsertAReferenceToATag {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10540), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10620, separate from _Options's 5440.
        /// </summary>
        public static string Options {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(10620), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10638, separate from _Output's 5460.
        /// </summary>
        public static string Output {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(10638), resourceCulture);
            }
        }
        
        public static string Overwrite {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(10654), resourceCulture);
            }
        }
        
        public static string ParameterConfiguration {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10676), resourceCulture);
            }
        }
        
        public static string Paste {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(10724), resourceCulture);
            }
        }
        
        public static string Persistent {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(10738), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 1444, far below its neighbours; like Name, its key cannot be located by
        /// position.
        /// </summary>
        public static string PinMinimap {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(1444), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10762 differs from the 10798 used by ProjectExplorer.
        /// </summary>
        public static string Project_Explorer {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(10762), resourceCulture);
            }
        }
        
        public static string ProjectExplorer {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(10798), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 1996, out of the ascending run like 2022 for ProjectPassword below.
        /// </summary>
        public static string ProjectName {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(1996), resourceCulture);
            }
        }
        
        public static string ProjectPassword {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(2022), resourceCulture);
            }
        }
        
        public static string ProjectSettings {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10832), resourceCulture);
            }
        }
        
        public static string ProjectVerification {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(10866), resourceCulture);
            }
        }
        
        public static string ProjectVersion {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10908), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 10940 differs from the 10964 of Properties__2.
        /// </summary>
        public static string Properties {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(10940), resourceCulture);
            }
        }
        
        public static string Properties__2 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(10964), resourceCulture);
            }
        }
        
        public static string PropertyName {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(10994), resourceCulture);
            }
        }
        
        public static string ProtectComponent {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(11022), resourceCulture);
            }
        }
        
        public static string ReenterPassword {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11058), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 11092 differs from the 11160 used by the type check counterpart below.
        /// </summary>
        public static string ReferencedComponent0DoesNotExist {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(11092), resourceCulture);
            }
        }
        
        public static string ReferencedComponent0IsNotOfTheCorrectType1 {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11160), resourceCulture);
            }
        }
        
        public static string ReferenceSearch {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11248), resourceCulture);
            }
        }
        
        public static string Refresh {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(11282), resourceCulture);
            }
        }

        /// <summary>
        /// Typed manager into the helper with an untyped key from GetDecryptedString(11300).
        /// </summary>
        public static string RefreshingUIPleaseWait {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(11300), resourceCulture);
            }
        }

        public static string RefreshNodes {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(11348), resourceCulture);
            }
        }
        
        public static string Remove {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11376), resourceCulture);
            }
        }
        
        public static string ResetViewLayout {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(11392), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 11426; culture is read from the shared field on every access.
        /// </summary>
        public static string RestoresTheLayoutOfTheViewToItsDefaultSetting {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11426), resourceCulture);
            }
        }
        
        public static string Result {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11520), resourceCulture);
            }
        }
        
        public static string ReturnType {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11536), resourceCulture);
            }
        }
        
        public static string RightclickToVisualize {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11560), resourceCulture);
            }
        }
        
        /// <summary>
        /// Fully qualified direct lookup for a two-letter property name; its text comes from the
        /// key only.
        /// </summary>
        public static string RO {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11606), resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(11614), resourceCulture);
            }
        }
        
        public static string SaveProject {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(11626), resourceCulture);
            }
        }
        
        public static string ScriptLanguageFilter {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11652), resourceCulture);
            }
        }
        
        public static string Scripts {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11696), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 11714, separate from _Search's 5600.
        /// </summary>
        public static string Search {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11714), resourceCulture);
            }
        }
        
        public static string SelectedPath {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11730), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct typed lookup with key from qZdWvqGMnV(11758).
        /// </summary>
        public static string SelectedPath0IsNotValid1 {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11758), resourceCulture);
            }
        }
        
        public static string SelectItemToAddToTheListBelow {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(11810), resourceCulture);
            }
        }
        
        public static string Settings {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(11872), resourceCulture);
            }
        }
        
        public static string ShowAllTypes {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(11892), resourceCulture);
            }
        }
        
        public static string ShowEmptyScripts {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11920), resourceCulture);
            }
        }
        
        public static string ShowHelp {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11956), resourceCulture);
            }
        }
        
        public static string ShowListOfAvailableConstantValues {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(11976), resourceCulture);
            }
        }
        
        public static string ShowListOfAvailableFunctions {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12046), resourceCulture);
            }
        }
        
        public static string ShowListOfAvailableTags {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12106), resourceCulture);
            }
        }
        
        public static string ShowListOfAvailableTagsFunctionsAndConstantValues {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(12156), resourceCulture);
            }
        }

        /// <summary>
        /// Argument 1468, out of the ascending run, like 1494 and 1562 used by VisualizeBlockTime
        /// and UseColoredBlocks.
        /// </summary>
        public static string ShowPinInfo {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1468), resourceCulture);
            }
        }
        
        public static string SomeItemsHaveErrorsPleaseCorrectThemBeforeTrying {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(12258), resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12358), resourceCulture);
            }
        }
        
        public static string StartupErrors {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12374), resourceCulture);
            }
        }
        
        public static string StopTestMode {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(12404), resourceCulture);
            }
        }
        
        public static string Success {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12432), resourceCulture);
            }
        }
        
        public static string SupportOnWebDisplayNameFormatString {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(12450), resourceCulture);
            }
        }
        
        /// <summary>
        /// This property is named System but, being a member, does not hide the System namespace
        /// for code that qualifies it with global::, as this class does.
        /// </summary>
        public static string System {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12524), resourceCulture);
            }
        }
        
        public static string Ta_gs {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(12540), resourceCulture);
            }
        }
        
        public static string Tag {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12554), resourceCulture);
            }
        }
        
        public static string TagConfiguration {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12564), resourceCulture);
            }
        }
        
        /// <summary>
        /// Untyped key from GetDecryptedString(12600) cast inside the helper.
        /// </summary>
        public static string TagCount0 {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(12600), resourceCulture);
            }
        }
        
        public static string TagManager {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(12622), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 12646 differs from the 12540 used by Ta_gs.
        /// </summary>
        public static string Tags {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(12646), resourceCulture);
            }
        }

        public static string TagSelector {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12658), resourceCulture);
            }
        }
        
        public static string TagsNotConnected {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(12684), resourceCulture);
            }
        }
        
        public static string TaskEditorSettingsHeading {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(12720), resourceCulture);
            }
        }
        
        /// <summary>
        /// Cast-inline manager with a key cast from GetDecryptedString(12774).
        /// </summary>
        public static string TestModeIsStillRunningDoYouWantToStopIt {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(12774), resourceCulture);
            }
        }
        
        public static string TheFollowingTagsAlreadyExistInTheTagManager {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(12856), resourceCulture);
            }
        }
        
        public static string TheFollowingTagsAreNotAvailable {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(12946), resourceCulture);
            }
        }
        
        public static string TheGivenNameAlreadyExistsAsATag {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(13012), resourceCulture);
            }
        }
        
        public static string TheGivenTypeIsNotAValidType {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13078), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 13136 differs from the 13198 used by TheKeyIsAlreadyInUse.
        /// </summary>
        public static string TheKeyAndorValueCannotBeEmpty {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13136), resourceCulture);
            }
        }
        
        public static string TheKeyIsAlreadyInUse {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13198), resourceCulture);
            }
        }
        
        public static string TheNameEnteredIsNotATag {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13242), resourceCulture);
            }
        }
        
        public static string ThereAreNoAvailableEditorsForTargetType {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13292), resourceCulture);
            }
        }
        
        public static string ThereAreNoAvailableEditorsForTheExpressionType {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13374), resourceCulture);
            }
        }
        
        public static string TheTagDoesNotExist {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13470), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 13510 differs from the 13522 used by Timestamp.
        /// </summary>
        public static string Time {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13510), resourceCulture);
            }
        }
        
        public static string Timestamp {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13522), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 13544, separate from _Toolbox's 5640.
        /// </summary>
        public static string Toolbox {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(13544), resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13562), resourceCulture);
            }
        }
        
        public static string Type01Value2 {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(13574), resourceCulture);
            }
        }
        
        /// <summary>
        /// Direct typed lookup; a non-string resource under this key makes GetString throw
        /// InvalidOperationException.
        /// </summary>
        public static string Type0CouldNotBeResolved {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13602), resourceCulture);
            }
        }

        public static string TypeDoesntMatchAreYouSureYouWishToContinue {
            get {
                return ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13652), resourceCulture);
            }
        }
        
        public static string TypeInAValidExpressionToEditAssociations {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(13740), resourceCulture);
            }
        }
        
        public static string TypeMismatch {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(13824), resourceCulture);
            }
        }
        
        public static string UnableToConvertDirectlyToExpectedTypeWouldYouLike {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(13852), resourceCulture);
            }
        }
        
        public static string UnableToSetValue {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(13954), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 1562, out of the ascending run used by most neighbours.
        /// </summary>
        public static string UseColoredBlocks {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(1562), resourceCulture);
            }
        }
        
        public static string Validate {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(13990), resourceCulture);
            }
        }
        
        public static string ValidateCurrentExpression {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(14010), resourceCulture);
            }
        }
        
        public static string ValidationError {
            get {
                return (string)GetLocalizedString(ResourceManager, l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14064), resourceCulture);
            }
        }
        
        public static string ValidationErrorInSettingFormatString {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14098), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 14174 differs from the 14210 of ValidationFailed__2.
        /// </summary>
        public static string ValidationFailed {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(14174), resourceCulture);
            }
        }
        
        public static string ValidationFailed__2 {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(14210), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 2320, another value outside the ascending run, read through the fully qualified
        /// manager.
        /// </summary>
        public static string Value {
            get {
                return global::Cognex.Designer.IDE.Properties.Resources.ResourceManager.GetString((string)GetDecryptedString(2320), resourceCulture);
            }
        }
        
        public static string ViewJSON {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(14252), resourceCulture);
            }
        }
        
        public static string ViewLayoutSettingsHeading {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14272), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 1494 via GetDecryptedString, again outside the ascending run.
        /// </summary>
        public static string VisualizeBlockTime {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(1494), resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14326), resourceCulture);
            }
        }
        
        public static string Watch {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(14344), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 14358, separate from _WatchList's 5716.
        /// </summary>
        public static string WatchList {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(14358), resourceCulture);
            }
        }
        
        /// <summary>
        /// Argument 14380 with the typed manager passed through GetLocalizedString.
        /// </summary>
        public static string Yes {
            get {
                return (string)GetLocalizedString(ResourceManager, GetDecryptedString(14380), resourceCulture);
            }
        }
        
        public static string YouMustEnterAName {
            get {
                return ResourceManager.GetString((string)GetDecryptedString(14390), resourceCulture);
            }
        }
        
        public static string YouMustEnterANameForTheProject {
            get {
                return (string)GetLocalizedString(GetResourceManagerObject(), GetDecryptedString(14428), resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property; cast-inline manager with a key cast from GetDecryptedString(14492),
        /// following the same path as the others.
        /// </summary>
        public static string Zoom {
            get {
                return ((global::System.Resources.ResourceManager)GetResourceManagerObject()).GetString((string)GetDecryptedString(14492), resourceCulture);
            }
        }
        /// <summary>
        /// Thin wrapper over Type.GetTypeFromHandle used only when the ResourceManager is built;
        /// for typeof(Resources).TypeHandle it returns the Resources type.
        /// </summary>
        internal static global::System.Type GetTypeFromHandle(global::System.RuntimeTypeHandle handle) {
            return global::System.Type.GetTypeFromHandle(handle);
        }
        /// <summary>
        /// Returns the cached manager typed as object, so every caller must cast it back or hand it
        /// to GetLocalizedString; reading it also triggers first-time creation.
        /// </summary>
        internal static object GetResourceManagerObject() {
            return ResourceManager;
        }
        /// <summary>
        /// Forwards the integer unchanged to qZdWvqGMnV and returns the result as object, leaving
        /// callers to cast it to string before it can serve as a key.
        /// </summary>
        internal static object GetDecryptedString(int index) {
            return l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(index);
        }
        /// <summary>
        /// Accepts all three arguments as object and narrows them here: a manager that is not a
        /// ResourceManager, or a key that is not a string, throws InvalidCastException, while a
        /// null culture passes through.
        /// </summary>
        internal static object GetLocalizedString(object manager, object name, object culture) {
            // A null key survives the string cast and then makes GetString throw
            // ArgumentNullException; otherwise the result is the same string or null as a direct
            // call.
            return ((global::System.Resources.ResourceManager)manager).GetString((string)name, (global::System.Globalization.CultureInfo)culture);
        }
    }
}
