/*
 * Maps message identifiers to fixed negative 32-bit values, grouped by name prefix into blocks:
 * general ids_E_ entries, ids_Cog_ argument and naming checks, file and read entries, acquisition
 * entries, formatter parsing entries, two multithreading entries and three tool-status entries.
 * Declaration order is not numeric order, and no two members share a value, so casting a raw int
 * back to this enum matches at most one name. FHidden only hides the enum in the type library; it
 * stays public to .NET callers.
 */
namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.InteropServices;
    
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public enum CogMsgConstants {
        
        /// <summary>
        /// The first fourteen members rise in steps of one, from -2147188608 for ids_E_FAIL to
        /// -2147188595 for ids_E_BADPATH, so each name is one greater than the name above it.
        /// </summary>
        ids_E_FAIL = -2147188608,
        
        ids_E_UNEXPECTED = -2147188607,
        
        ids_E_OUTOFMEMORY = -2147188606,
        
        ids_E_INVALIDARG = -2147188605,
        
        ids_E_POINTER = -2147188604,
        
        ids_E_NOINTERFACE = -2147188603,
        
        ids_E_MEMBERNOTFOUND = -2147188602,
        
        ids_E_TYPEMISMATCH = -2147188601,
        
        ids_E_OVERFLOW = -2147188600,
        
        ids_E_BADINDEX = -2147188599,
        
        ids_E_BADPARAMCOUNT = -2147188598,
        
        ids_E_PARAMNOTOPTIONAL = -2147188597,
        
        ids_E_UNKNOWNNAME = -2147188596,
        
        ids_E_BADPATH = -2147188595,
        
        /// <summary>
        /// The ids_Cog_ block fills -2147188480 through -2147188443, leaving -2147188453 unused,
        /// but out of order: ids_Cog_InvalidArgRangeEx_3 takes the block's highest value while the
        /// entries after it restart near -2147188479. Check a new value against the whole block,
        /// not just the line above it.
        /// </summary>
        ids_Cog_InvalidArgRange_3 = -2147188480,
        
        ids_Cog_InvalidArgRangeEx_3 = -2147188443,
        
        ids_Cog_InvalidArgGEandLT_3 = -2147188465,
        
        ids_Cog_InvalidArgGTandLE_3 = -2147188464,
        
        ids_Cog_InvalidArgBinary_3 = -2147188479,
        
        ids_Cog_Msg_1 = -2147188478,
        
        ids_Cog_ExceptionWithCode_2 = -2147188477,
        
        ids_Cog_InvalidArgGT_2 = -2147188476,
        
        ids_Cog_InvalidArgGE_2 = -2147188475,
        
        ids_Cog_InvalidArgLT_2 = -2147188474,
        
        ids_Cog_InvalidArgLE_2 = -2147188473,
        
        ids_Cog_InvalidArgNE_2 = -2147188459,
        
        ids_Cog_InvalidArgGTNE_3 = -2147188458,
        
        ids_Cog_ToolFailed_2 = -2147188472,
        
        ids_Cog_CanNotCreate_1 = -2147188471,
        
        ids_Cog_InvalidArgEnum_1 = -2147188470,
        
        ids_Cog_InvalidArgNull_1 = -2147188469,
        
        ids_Cog_InvalidArgArrayDim_1 = -2147188468,
        
        ids_Cog_InvalidArgArrayDim2_1 = -2147188450,
        
        ids_Cog_InvalidArgArrayBounds_3 = -2147188467,
        
        ids_Cog_InvalidArgArrayBounds1_3 = -2147188449,
        
        ids_Cog_InvalidArgArrayType_2 = -2147188445,
        
        ids_Cog_InvalidArgNoPixels_1 = -2147188466,
        
        ids_Cog_InvalidArgImgWidthGE_2 = -2147188463,
        
        ids_Cog_InvalidArgImgHeightGE_2 = -2147188462,
        
        ids_Cog_InvalidArgOrCombination_2 = -2147188461,
        
        ids_Cog_InvalidSettingInINI_3 = -2147188460,
        
        ids_Cog_InvalidArgArrayBoundsDiffer_2 = -2147188457,
        
        ids_Cog_ErrNumber_1 = -2147188456,
        
        ids_Cog_WriteProperty_2 = -2147188455,
        
        ids_Cog_ReadProperty_2 = -2147188454,
        
        ids_Cog_RegionNoPixels = -2147188451,
        
        ids_Cog_RegionTooFewPixels = -2147188448,
        
        ids_Cog_RegionTooManyPixels = -2147188447,
        
        ids_Cog_AffineRegionTooCloseToImageEdge = -2147188446,
        
        ids_Cog_InvalidArgUnknownPenKey = -2147188444,
        
        ids_Cog_InvalidArgLanguageNotInstalled_1 = -2147188452,
        
        /// <summary>
        /// File entries take their own run from -2147188352 to -2147188350, and the two
        /// read-validation entries below sit at -2147188224 and -2147188223.
        /// </summary>
        ids_Cog_FileOpenError_1 = -2147188352,
        
        ids_Cog_FileReadError_1 = -2147188351,
        
        ids_Cog_FileWriteError_1 = -2147188350,
        
        ids_Cog_ReadInvalidProperty_1 = -2147188224,
        
        ids_Cog_ReadInvalidObject_1 = -2147188223,
        
        /// <summary>
        /// ids_CogTransform_InvalidArgSingular_2 at -2147188161 is one below ids_Cog_NameMissing at
        /// -2147188160, even though the acquisition entries declared between them use -2147188128
        /// to -2147188126.
        /// </summary>
        ids_CogTransform_InvalidArgSingular_2 = -2147188161,
        
        ids_CogAcq_InvalidPortCombination = -2147188128,
        
        ids_CogAcq_FeatureNotImplemented = -2147188127,
        
        ids_CogAcq_InvalidEnumArgL4000 = -2147188126,
        
        /// <summary>
        /// The naming entries rise in steps of one from -2147188160 to -2147188150; the root and
        /// parent-in-tree entries that follow skip to -2147188146 and -2147188145.
        /// </summary>
        ids_Cog_NameMissing = -2147188160,
        
        ids_Cog_NameMissingInPath = -2147188159,
        
        ids_Cog_NameMissingAtStart = -2147188158,
        
        ids_Cog_NameIsPartial = -2147188157,
        
        ids_Cog_NameHasSpaceAtEdge = -2147188156,
        
        ids_Cog_NameHasCntrlChar = -2147188155,
        
        ids_Cog_NameHasSeparator = -2147188154,
        
        ids_Cog_NameIsReserved = -2147188153,
        
        ids_Cog_NameStartsWithPunct = -2147188152,
        
        ids_Cog_OneNameAfterTripleDot = -2147188151,
        
        ids_Cog_PathnamesStartAtRoot = -2147188150,
        
        ids_Cog_InvalidArgRoot = -2147188146,
        
        ids_Cog_InvalidArgParentInTree = -2147188145,
        
        /// <summary>
        /// The formatter block is one unbroken run of 31 values, from -2147187968 for BadFormat to
        /// -2147187938 for CantCreateObject_1.
        /// </summary>
        ids_CogFormatter_BadFormat = -2147187968,
        
        ids_CogFormatter_NotPersistable = -2147187967,
        
        ids_CogFormatter_NoClassID = -2147187966,
        
        ids_CogFormatter_NoProgID_1 = -2147187965,
        
        ids_CogFormatter_UnsresolvedHref_1 = -2147187964,
        
        ids_CogFormatter_InvalidNodeObject = -2147187963,
        
        ids_CogFormatter_NoStartTag = -2147187962,
        
        ids_CogFormatter_InvalidTagNameChar_2 = -2147187961,
        
        ids_CogFormatter_InvalidInlineEndTag_1 = -2147187960,
        
        ids_CogFormatter_InvalidAttrName_2 = -2147187959,
        
        ids_CogFormatter_AttrNoEquals_2 = -2147187958,
        
        ids_CogFormatter_InvalidArrayType_2 = -2147187957,
        
        ids_CogFormatter_InvalidArrayBoundSep_3 = -2147187956,
        
        ids_CogFormatter_ExtraArrayDimChars_1 = -2147187955,
        
        ids_CogFormatter_InvalidID_2 = -2147187954,
        
        ids_CogFormatter_DuplicateID_2 = -2147187953,
        
        ids_CogFormatter_BadMime_1 = -2147187952,
        
        ids_CogFormatter_ShortMime_1 = -2147187951,
        
        ids_CogFormatter_InvalidNodeAttrs_1 = -2147187950,
        
        ids_CogFormatter_NoEndTag_1 = -2147187949,
        
        ids_CogFormatter_InvalidEndTagNameChar_2 = -2147187948,
        
        ids_CogFormatter_StartEndMismatch_2 = -2147187947,
        
        ids_CogFormatter_InvalidEndTagEnd_2 = -2147187946,
        
        ids_CogFormatter_TooManyEscapeDigits = -2147187945,
        
        ids_CogFormatter_EscapeNonDigit_1 = -2147187944,
        
        ids_CogFormatter_ReadError_1 = -2147187943,
        
        ids_CogFormatter_WriteError_1 = -2147187942,
        
        ids_CogFormatter_EndOfInputStream = -2147187941,
        
        ids_CogFormatter_CantSaveObject_2 = -2147187940,
        
        ids_CogFormatter_CantLoadObject_2 = -2147187939,
        
        ids_CogFormatter_CantCreateObject_1 = -2147187938,
        
        /// <summary>
        /// These two multithreading entries sit far from the rest, at -2147218944 and -2147218943,
        /// lower than every other member.
        /// </summary>
        ids_PellaRioToolMultiThreading_CannotFindDll = -2147218944,
        
        ids_PellaRioToolMultiThreading_InvalidThreadCount = -2147218943,
        
        /// <summary>
        /// ids_S_OK is negative like every other member, so a sign test cannot tell it apart from
        /// the other entries; compare against the named member instead. It and the two tool entries
        /// after it take the consecutive values -2147187712 to -2147187710.
        /// </summary>
        ids_S_OK = -2147187712,
        
        ids_CogTool_Warn = -2147187711,
        
        ids_CogTool_Reject = -2147187710,
    }
}
