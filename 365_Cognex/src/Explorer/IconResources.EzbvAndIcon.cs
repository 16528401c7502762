/*
 * Exposes a set of named bitmap images as static read-only properties. Each property looks up its
 * image on every read by passing a fixed string key and the class's resourceCulture to
 * ResourceManager.GetObject, then casts the result to Bitmap. The properties hold no state of
 * their own. The only inputs they share are ResourceManager and resourceCulture, so the culture in
 * effect when a property is read decides which localized image comes back. Most images come in 16-
 * and 32-suffixed pairs, some also in a 48 form, and many have a matching Disabled or Dis variant.
 */
using System.Drawing;

namespace Cognex.Explorer
{
    public partial class IconResources
    {
        /// <summary>
        /// The string passed to GetObject is the actual lookup key, and here it repeats the
        /// property name exactly. Renaming a property leaves the key unchanged, but editing the
        /// string changes which resource is fetched. For example, reading ezbv_PAClrPxl_32 asks for
        /// the key "ezbv_PAClrPxl_32" under resourceCulture. The getter caches nothing, so every
        /// read repeats the lookup. A caller that uses the image many times should keep the
        /// returned reference rather than read the property in a loop.
        /// </summary>
        public static Bitmap ezbv_PAClrPxl_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAClrPxl_32", resourceCulture); } }
        /// <summary>
        /// The explicit (Bitmap) cast is the only type check. If the resource stored under the key
        /// is some other kind of object, reading this property throws InvalidCastException instead
        /// of returning a value. If the lookup yields null, the cast passes null through to the
        /// caller unchanged, so callers cannot assume a non-null image.
        /// </summary>
        public static Bitmap ezbv_PACntrst_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PACntrst_16", resourceCulture); } }
        public static Bitmap ezbv_PAEdge_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAEdge_16", resourceCulture); } }
        public static Bitmap ezbv_PAPatMax_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAPatMax_16", resourceCulture); } }
        /// <summary>
        /// The key carries its own suffix between the base name and the size,
        /// "ezbv_PAPatMaxRedLine_16", so it is a separate resource from ezbv_PAPatMax_16 and not a
        /// variant chosen at run time.
        /// </summary>
        public static Bitmap ezbv_PAPatMaxRedLine_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAPatMaxRedLine_16", resourceCulture); } }
        public static Bitmap ezbv_PAPtrn_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAPtrn_16", resourceCulture); } }
        public static Bitmap ezbv_PAPxl_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAPxl_16", resourceCulture); } }
        /// <summary>
        /// Key spelling is case-sensitive as written here: "ezbv_PAtools_16" mixes upper and lower
        /// case differently from its neighbours. Any change to the stored resource name must match
        /// this string character for character.
        /// </summary>
        public static Bitmap ezbv_PAtools_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_PAtools_16", resourceCulture); } }
        /// <summary>
        /// From here on, images come in paired sizes. Each size is a separate property with its own
        /// literal key, so the _16 and _32 forms of one name are fetched independently and can be
        /// replaced independently.
        /// </summary>
        public static Bitmap ezbv_perpinln_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_perpinln_16", resourceCulture); } }
        public static Bitmap ezbv_perpinln_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_perpinln_32", resourceCulture); } }
        public static Bitmap ezbv_ptfltr_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_ptfltr_16", resourceCulture); } }
        public static Bitmap ezbv_ptfltr_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_ptfltr_32", resourceCulture); } }
        public static Bitmap ezbv_pttoptdim_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptdim_16", resourceCulture); } }
        public static Bitmap ezbv_pttoptdim_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptdim_32", resourceCulture); } }
        public static Bitmap ezbv_pttoptln_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptln_16", resourceCulture); } }
        public static Bitmap ezbv_pttoptln_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptln_32", resourceCulture); } }
        public static Bitmap ezbv_pttoptmid_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptmid_16", resourceCulture); } }
        public static Bitmap ezbv_pttoptmid_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_pttoptmid_32", resourceCulture); } }
        public static Bitmap ezbv_scenecorr_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_scenecorr_16", resourceCulture); } }
        public static Bitmap ezbv_scenecorr_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_scenecorr_32", resourceCulture); } }
        /// <summary>
        /// This key has no underscore before the size, "ezbv_sharp16" and not "ezbv_sharp_16". Code
        /// that builds keys by joining a base name, an underscore and a size would not find this
        /// resource, so use the property itself.
        /// </summary>
        public static Bitmap ezbv_sharp16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_sharp16", resourceCulture); } }
        public static Bitmap ezbv_sharp32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_sharp32", resourceCulture); } }
        /// <summary>
        /// Three sizes exist for this name. A caller picking a size must name the property
        /// directly, because nothing in this class maps a requested pixel size to one of them.
        /// </summary>
        public static Bitmap ezbv_srta_z_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srta_z_16", resourceCulture); } }
        public static Bitmap ezbv_srta_z_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srta_z_32", resourceCulture); } }
        public static Bitmap ezbv_srta_z_48 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srta_z_48", resourceCulture); } }
        /// <summary>
        /// Same three-size layout as ezbv_srta_z. Each getter reads resourceCulture at the moment
        /// it runs, so changing the culture between two reads can yield images from different
        /// cultures.
        /// </summary>
        public static Bitmap ezbv_srtadd_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtadd_16", resourceCulture); } }
        public static Bitmap ezbv_srtadd_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtadd_32", resourceCulture); } }
        public static Bitmap ezbv_srtadd_48 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtadd_48", resourceCulture); } }
        public static Bitmap ezbv_srtlnk_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtlnk_16", resourceCulture); } }
        public static Bitmap ezbv_srtlnk_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtlnk_32", resourceCulture); } }
        public static Bitmap ezbv_srtlnk_48 { get { return (Bitmap)ResourceManager.GetObject("ezbv_srtlnk_48", resourceCulture); } }
        public static Bitmap ezbv_stats_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_stats_16", resourceCulture); } }
        public static Bitmap ezbv_stats_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_stats_32", resourceCulture); } }
        public static Bitmap ezbv_tlgrp_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlgrp_16", resourceCulture); } }
        public static Bitmap ezbv_tlgrp_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlgrp_32", resourceCulture); } }
        public static Bitmap ezbv_tlprop_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlprop_16", resourceCulture); } }
        public static Bitmap ezbv_tlprop_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlprop_32", resourceCulture); } }
        /// <summary>
        /// The 48 form appears only for some names in this group, such as ezbv_tlprop, ezbv_srtadd,
        /// ezbv_user and ezbv_srta_z. Others, like ezbv_tlgrp, stop at 32, so a 48 property cannot
        /// be assumed to exist for every name.
        /// </summary>
        public static Bitmap ezbv_tlprop_48 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlprop_48", resourceCulture); } }
        public static Bitmap ezbv_tlsqns_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlsqns_16", resourceCulture); } }
        public static Bitmap ezbv_tlsqns_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_tlsqns_32", resourceCulture); } }
        public static Bitmap ezbv_trend_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_trend_16", resourceCulture); } }
        public static Bitmap ezbv_trend_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_trend_32", resourceCulture); } }
        /// <summary>
        /// The ezbv_user entries follow the same pattern. Each read is a fresh GetObject call, so
        /// two reads of ezbv_user_16 are two separate lookups rather than one stored field.
        /// </summary>
        public static Bitmap ezbv_user_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_user_16", resourceCulture); } }
        public static Bitmap ezbv_user_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_user_32", resourceCulture); } }
        public static Bitmap ezbv_user_48 { get { return (Bitmap)ResourceManager.GetObject("ezbv_user_48", resourceCulture); } }
        public static Bitmap ezbv_usrln_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_usrln_16", resourceCulture); } }
        public static Bitmap ezbv_usrln_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_usrln_32", resourceCulture); } }
        public static Bitmap ezbv_usrpt_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_usrpt_16", resourceCulture); } }
        public static Bitmap ezbv_usrpt_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_usrpt_32", resourceCulture); } }
        public static Bitmap ezbv_variables_16 { get { return (Bitmap)ResourceManager.GetObject("ezbv_variables_16", resourceCulture); } }
        public static Bitmap ezbv_variables_32 { get { return (Bitmap)ResourceManager.GetObject("ezbv_variables_32", resourceCulture); } }
        /// <summary>
        /// These entries drop the ezbv_ prefix, yet the lookup works the same way. The key is still
        /// the property name, so "http_16" and "https_16" are distinct resources despite the
        /// similar names.
        /// </summary>
        public static Bitmap http_16 { get { return (Bitmap)ResourceManager.GetObject("http_16", resourceCulture); } }
        public static Bitmap http_32 { get { return (Bitmap)ResourceManager.GetObject("http_32", resourceCulture); } }
        public static Bitmap https_16 { get { return (Bitmap)ResourceManager.GetObject("https_16", resourceCulture); } }
        public static Bitmap https_32 { get { return (Bitmap)ResourceManager.GetObject("https_32", resourceCulture); } }
        /// <summary>
        /// Each name here has a plain form and a Connected form. Both are separate keys, so a
        /// caller shows one state or the other by choosing which property to read.
        /// </summary>
        public static Bitmap humBird_16 { get { return (Bitmap)ResourceManager.GetObject("humBird_16", resourceCulture); } }
        public static Bitmap humBird_32 { get { return (Bitmap)ResourceManager.GetObject("humBird_32", resourceCulture); } }
        public static Bitmap humBirdConnected_16 { get { return (Bitmap)ResourceManager.GetObject("humBirdConnected_16", resourceCulture); } }
        public static Bitmap humBirdConnected_32 { get { return (Bitmap)ResourceManager.GetObject("humBirdConnected_32", resourceCulture); } }
        /// <summary>
        /// Each icon_ name has four entries, enabled and Disabled at two sizes. The Disabled image
        /// is its own stored resource with its own key, and this class does not generate it from
        /// the enabled one.
        /// </summary>
        public static Bitmap icon_authorize_16 { get { return (Bitmap)ResourceManager.GetObject("icon_authorize_16", resourceCulture); } }
        public static Bitmap icon_authorize_32 { get { return (Bitmap)ResourceManager.GetObject("icon_authorize_32", resourceCulture); } }
        public static Bitmap icon_authorizeDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_authorizeDisabled_16", resourceCulture); } }
        public static Bitmap icon_authorizeDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_authorizeDisabled_32", resourceCulture); } }
        public static Bitmap icon_autofocus_16 { get { return (Bitmap)ResourceManager.GetObject("icon_autofocus_16", resourceCulture); } }
        public static Bitmap icon_autofocus_32 { get { return (Bitmap)ResourceManager.GetObject("icon_autofocus_32", resourceCulture); } }
        public static Bitmap icon_autofocusDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_autofocusDisabled_16", resourceCulture); } }
        public static Bitmap icon_autofocusDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_autofocusDisabled_32", resourceCulture); } }
        public static Bitmap icon_BeadTrain_16 { get { return (Bitmap)ResourceManager.GetObject("icon_BeadTrain_16", resourceCulture); } }
        public static Bitmap icon_BeadTrain_32 { get { return (Bitmap)ResourceManager.GetObject("icon_BeadTrain_32", resourceCulture); } }
        /// <summary>
        /// This pair marks its disabled state with "Dis" where the neighbouring entries use
        /// "Disabled", as in "icon_BeadTrainDis_16". Callers that derive a disabled key by
        /// appending "Disabled" to a base name would miss these two resources.
        /// </summary>
        public static Bitmap icon_BeadTrainDis_16 { get { return (Bitmap)ResourceManager.GetObject("icon_BeadTrainDis_16", resourceCulture); } }
        public static Bitmap icon_BeadTrainDis_32 { get { return (Bitmap)ResourceManager.GetObject("icon_BeadTrainDis_32", resourceCulture); } }
        public static Bitmap icon_caliper_16 { get { return (Bitmap)ResourceManager.GetObject("icon_caliper_16", resourceCulture); } }
        public static Bitmap icon_caliper_32 { get { return (Bitmap)ResourceManager.GetObject("icon_caliper_32", resourceCulture); } }
        /// <summary>
        /// The icon_Colors entries keep an upper-case C in both the property and the key, while the
        /// next group starts with lower-case icon_colorVisionDataAccess. These are unrelated keys
        /// despite the shared prefix.
        /// </summary>
        public static Bitmap icon_Colors_16 { get { return (Bitmap)ResourceManager.GetObject("icon_Colors_16", resourceCulture); } }
        public static Bitmap icon_Colors_32 { get { return (Bitmap)ResourceManager.GetObject("icon_Colors_32", resourceCulture); } }
        public static Bitmap icon_ColorsDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_ColorsDisabled_16", resourceCulture); } }
        public static Bitmap icon_ColorsDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_ColorsDisabled_32", resourceCulture); } }
        public static Bitmap icon_colorVisionDataAccess_16 { get { return (Bitmap)ResourceManager.GetObject("icon_colorVisionDataAccess_16", resourceCulture); } }
        public static Bitmap icon_colorVisionDataAccess_32 { get { return (Bitmap)ResourceManager.GetObject("icon_colorVisionDataAccess_32", resourceCulture); } }
        public static Bitmap icon_colorVisionDataAccessDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_colorVisionDataAccessDisabled_16", resourceCulture); } }
        public static Bitmap icon_colorVisionDataAccessDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_colorVisionDataAccessDisabled_32", resourceCulture); } }
        public static Bitmap icon_compositeRegion_16 { get { return (Bitmap)ResourceManager.GetObject("icon_compositeRegion_16", resourceCulture); } }
        public static Bitmap icon_compositeRegion_32 { get { return (Bitmap)ResourceManager.GetObject("icon_compositeRegion_32", resourceCulture); } }
        public static Bitmap icon_compositeRegionDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_compositeRegionDisabled_16", resourceCulture); } }
        public static Bitmap icon_compositeRegionDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_compositeRegionDisabled_32", resourceCulture); } }
        public static Bitmap icon_continuousInspect_16 { get { return (Bitmap)ResourceManager.GetObject("icon_continuousInspect_16", resourceCulture); } }
        public static Bitmap icon_continuousInspect_32 { get { return (Bitmap)ResourceManager.GetObject("icon_continuousInspect_32", resourceCulture); } }
        public static Bitmap icon_continuousInspectDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_continuousInspectDisabled_16", resourceCulture); } }
        public static Bitmap icon_continuousInspectDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_continuousInspectDisabled_32", resourceCulture); } }
        public static Bitmap icon_DetectFlaw_16 { get { return (Bitmap)ResourceManager.GetObject("icon_DetectFlaw_16", resourceCulture); } }
        public static Bitmap icon_DetectFlaw_32 { get { return (Bitmap)ResourceManager.GetObject("icon_DetectFlaw_32", resourceCulture); } }
        public static Bitmap icon_DetectFlawDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_DetectFlawDisabled_16", resourceCulture); } }
        public static Bitmap icon_DetectFlawDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_DetectFlawDisabled_32", resourceCulture); } }
        /// <summary>
        /// The same four-entry layout continues through the icon_edit groups below. Adding a new
        /// size or state means adding one more getter with its own literal key, because no loop or
        /// table generates these properties.
        /// </summary>
        public static Bitmap icon_easyViewSettings_16 { get { return (Bitmap)ResourceManager.GetObject("icon_easyViewSettings_16", resourceCulture); } }
        public static Bitmap icon_easyViewSettings_32 { get { return (Bitmap)ResourceManager.GetObject("icon_easyViewSettings_32", resourceCulture); } }
        public static Bitmap icon_easyViewSettingsDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_easyViewSettingsDisabled_16", resourceCulture); } }
        public static Bitmap icon_easyViewSettingsDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_easyViewSettingsDisabled_32", resourceCulture); } }
        public static Bitmap icon_editMaskedRegion_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editMaskedRegion_16", resourceCulture); } }
        public static Bitmap icon_editMaskedRegion_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editMaskedRegion_32", resourceCulture); } }
        public static Bitmap icon_editMaskedRegionDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editMaskedRegionDisabled_16", resourceCulture); } }
        public static Bitmap icon_editMaskedRegionDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editMaskedRegionDisabled_32", resourceCulture); } }
        public static Bitmap icon_editMultigraphic_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editMultigraphic_16", resourceCulture); } }
        public static Bitmap icon_editMultigraphic_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editMultigraphic_32", resourceCulture); } }
        public static Bitmap icon_editMultigraphicDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editMultigraphicDisabled_16", resourceCulture); } }
        public static Bitmap icon_editMultigraphicDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editMultigraphicDisabled_32", resourceCulture); } }
        public static Bitmap icon_editPassword_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editPassword_16", resourceCulture); } }
        public static Bitmap icon_editPassword_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editPassword_32", resourceCulture); } }
        public static Bitmap icon_editPasswordDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editPasswordDisabled_16", resourceCulture); } }
        public static Bitmap icon_editPasswordDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editPasswordDisabled_32", resourceCulture); } }
        public static Bitmap icon_editPolylinePath_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editPolylinePath_16", resourceCulture); } }
        public static Bitmap icon_editPolylinePath_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editPolylinePath_32", resourceCulture); } }
        public static Bitmap icon_editPolylinePathDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_editPolylinePathDisabled_16", resourceCulture); } }
        public static Bitmap icon_editPolylinePathDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_editPolylinePathDisabled_32", resourceCulture); } }
        public static Bitmap icon_expressionTree_16 { get { return (Bitmap)ResourceManager.GetObject("icon_expressionTree_16", resourceCulture); } }
        public static Bitmap icon_expressionTree_32 { get { return (Bitmap)ResourceManager.GetObject("icon_expressionTree_32", resourceCulture); } }
        public static Bitmap icon_expressionTreeDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_expressionTreeDisabled_16", resourceCulture); } }
        public static Bitmap icon_expressionTreeDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_expressionTreeDisabled_32", resourceCulture); } }
        /// <summary>
        /// The key starts with the upper-case "icon_FFDGroup" while the next group uses lower-case
        /// "icon_flexflawModel". Lookups go by the literal strings, so each casing must match the
        /// stored names exactly.
        /// </summary>
        public static Bitmap icon_FFDGroup_16 { get { return (Bitmap)ResourceManager.GetObject("icon_FFDGroup_16", resourceCulture); } }
        public static Bitmap icon_FFDGroup_32 { get { return (Bitmap)ResourceManager.GetObject("icon_FFDGroup_32", resourceCulture); } }
        public static Bitmap icon_FFDGroupDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_FFDGroupDisabled_16", resourceCulture); } }
        public static Bitmap icon_FFDGroupDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_FFDGroupDisabled_32", resourceCulture); } }
        public static Bitmap icon_flexflawModel_16 { get { return (Bitmap)ResourceManager.GetObject("icon_flexflawModel_16", resourceCulture); } }
        public static Bitmap icon_flexflawModel_32 { get { return (Bitmap)ResourceManager.GetObject("icon_flexflawModel_32", resourceCulture); } }
        public static Bitmap icon_flexflawModelDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_flexflawModelDisabled_16", resourceCulture); } }
        public static Bitmap icon_flexflawModelDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_flexflawModelDisabled_32", resourceCulture); } }
        public static Bitmap icon_focusMetric_16 { get { return (Bitmap)ResourceManager.GetObject("icon_focusMetric_16", resourceCulture); } }
        public static Bitmap icon_focusMetric_32 { get { return (Bitmap)ResourceManager.GetObject("icon_focusMetric_32", resourceCulture); } }
        public static Bitmap icon_focusMetricDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_focusMetricDisabled_16", resourceCulture); } }
        public static Bitmap icon_focusMetricDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_focusMetricDisabled_32", resourceCulture); } }
        /// <summary>
        /// Here icon_inspectEdge has only the enabled pair, while the Category and Defect entries
        /// that follow extend the same base name. Category has Disabled forms, and Defect, like
        /// this base name, has only the enabled pair.
        /// </summary>
        public static Bitmap icon_inspectEdge_16 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdge_16", resourceCulture); } }
        public static Bitmap icon_inspectEdge_32 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdge_32", resourceCulture); } }
        public static Bitmap icon_inspectEdgeCategory_16 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeCategory_16", resourceCulture); } }
        public static Bitmap icon_inspectEdgeCategory_32 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeCategory_32", resourceCulture); } }
        public static Bitmap icon_inspectEdgeCategoryDisabled_16 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeCategoryDisabled_16", resourceCulture); } }
        public static Bitmap icon_inspectEdgeCategoryDisabled_32 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeCategoryDisabled_32", resourceCulture); } }
        /// <summary>
        /// The last entries follow the same getter shape as every other property in this class: a
        /// literal key, the shared resourceCulture, and an explicit Bitmap cast that throws on a
        /// non-Bitmap resource and passes null through.
        /// </summary>
        public static Bitmap icon_inspectEdgeDefect_16 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeDefect_16", resourceCulture); } }
        public static Bitmap icon_inspectEdgeDefect_32 { get { return (Bitmap)ResourceManager.GetObject("icon_inspectEdgeDefect_32", resourceCulture); } }
    }
}
