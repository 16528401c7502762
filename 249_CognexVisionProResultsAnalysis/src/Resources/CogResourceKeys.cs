/*
 * Holds string constants used as lookup keys, each value spelled exactly as its constant's name. A
 * help-file key comes first, then keys named after error and mismatch conditions, then a long run
 * sharing the RkResultAnalysisRunParams prefix with one operation name each, and finally RkRemove
 * and two RkOnDeserialization keys. The class has only const members, so it stores no state and
 * callers use the keys as CogResourceKeys.RkName without an instance.
 */
namespace Cognex.VisionPro.ResultsAnalysis.Resources
{
  /// <summary>
  /// Because each value equals its name, renaming a constant while leaving its string keeps the key
  /// text unchanged, but editing the string alone changes what every user of that constant looks
  /// up.
  /// </summary>
  public class CogResourceKeys
  {
    public const string RkHelpFile = "RkHelpFile";

    /// <summary>
    /// The keys from here to RKSingleTypeMismatch are named after error conditions such as circular
    /// references, domain errors, division by zero and size or type mismatches; no two share a
    /// value.
    /// </summary>
    public const string RkCircularReferenceException = "RkCircularReferenceException";
    public const string RkDependencyEvaluationException = "RkDependencyEvaluationException";
    public const string RkDomainError = "RkDomainError";
    public const string RkDivideByZero = "RkDivideByZero";
    public const string RkCollectionTypeMismatch = "RkCollectionTypeMismatch";
    public const string RkBadMember = "RkBadMember";
    public const string RkArraySizeMismatch = "RkArraySizeMismatch";
    public const string RkVectorTypeMismatch = "RkVectorTypeMismatch";
    public const string RkDuplicateExpressionName = "RkDuplicateExpressionName";
    /// <summary>
    /// These two pair by name with the Reject and Warning members of
    /// CogResultsAnalysisOutputConstants; Accept has no matching key.
    /// </summary>
    public const string RkRejectLevelResult = "RkRejectLevelResult";
    public const string RkWarnLevelResult = "RkWarnLevelResult";
    /// <summary>
    /// Unlike its neighbours, both name and value start with an upper-case RK, so a case-sensitive
    /// lookup finds it only under that exact spelling.
    /// </summary>
    public const string RKSingleTypeMismatch = "RKSingleTypeMismatch";
    /// <summary>
    /// From here through RkResultAnalysisRunParamsNot each key is the shared prefix plus one
    /// operation name: arithmetic first, then comparisons, string operations, logical operations,
    /// and operations such as Count, Mean, Sort and Reverse.
    /// </summary>
    public const string RkResultAnalysisRunParamsAdd = "RkResultAnalysisRunParamsAdd";
    public const string RkResultAnalysisRunParamsSub = "RkResultAnalysisRunParamsSub";
    public const string RkResultAnalysisRunParamsMul = "RkResultAnalysisRunParamsMul";
    public const string RkResultAnalysisRunParamsDiv = "RkResultAnalysisRunParamsDiv";
    public const string RkResultAnalysisRunParamsSqrt = "RkResultAnalysisRunParamsSqrt";
    public const string RkResultAnalysisRunParamsAbs = "RkResultAnalysisRunParamsAbs";
    public const string RkResultAnalysisRunParamsCeiling = "RkResultAnalysisRunParamsCeiling";
    public const string RkResultAnalysisRunParamsFloor = "RkResultAnalysisRunParamsFloor";
    public const string RkResultAnalysisRunParamsMod = "RkResultAnalysisRunParamsMod";
    public const string RkResultAnalysisRunParamsEqual = "RkResultAnalysisRunParamsEqual";
    public const string RkResultAnalysisRunParamsNotEqual = "RkResultAnalysisRunParamsNotEqual";
    public const string RkResultAnalysisRunParamsLessThan = "RkResultAnalysisRunParamsLessThan";
    public const string RkResultAnalysisRunParamsLessThanOrEqual = "RkResultAnalysisRunParamsLessThanOrEqual";
    public const string RkResultAnalysisRunParamsGreaterThan = "RkResultAnalysisRunParamsGreaterThan";
    public const string RkResultAnalysisRunParamsGreaterThanOrEqual = "RkResultAnalysisRunParamsGreaterThanOrEqual";
    /// <summary>
    /// The string group has case-sensitive and CaseInsensitive forms of both Equal and Match.
    /// </summary>
    public const string RkResultAnalysisRunParamsStringEqual = "RkResultAnalysisRunParamsStringEqual";
    public const string RkResultAnalysisRunParamsStringEqualCaseInsensitive = "RkResultAnalysisRunParamsStringEqualCaseInsensitive";
    public const string RkResultAnalysisRunParamsStringMatch = "RkResultAnalysisRunParamsStringMatch";
    public const string RkResultAnalysisRunParamsStringMatchCaseInsensitive = "RkResultAnalysisRunParamsStringMatchCaseInsensitive";
    public const string RkResultAnalysisRunParamsStringToUpper = "RkResultAnalysisRunParamsStringToUpper";
    public const string RkResultAnalysisRunParamsStringToLower = "RkResultAnalysisRunParamsStringToLower";
    public const string RkResultAnalysisRunParamsStringLength = "RkResultAnalysisRunParamsStringLength";
    public const string RkResultAnalysisRunParamsStringAdd = "RkResultAnalysisRunParamsStringAdd";
    public const string RkResultAnalysisRunParamsStringIf = "RkResultAnalysisRunParamsStringIf";
    public const string RkResultAnalysisRunParamsAnd = "RkResultAnalysisRunParamsAnd";
    public const string RkResultAnalysisRunParamsOr = "RkResultAnalysisRunParamsOr";
    public const string RkResultAnalysisRunParamsXOr = "RkResultAnalysisRunParamsXOr";
    public const string RkResultAnalysisRunParamsAndAll = "RkResultAnalysisRunParamsAndAll";
    public const string RkResultAnalysisRunParamsOrAll = "RkResultAnalysisRunParamsOrAll";
    public const string RkResultAnalysisRunParamsSelectedBy = "RkResultAnalysisRunParamsSelectedBy";
    public const string RkResultAnalysisRunParamsOnly = "RkResultAnalysisRunParamsOnly";
    public const string RkResultAnalysisRunParamsCount = "RkResultAnalysisRunParamsCount";
    public const string RkResultAnalysisRunParamsMin = "RkResultAnalysisRunParamsMin";
    public const string RkResultAnalysisRunParamsMax = "RkResultAnalysisRunParamsMax";
    public const string RkResultAnalysisRunParamsMedian = "RkResultAnalysisRunParamsMedian";
    public const string RkResultAnalysisRunParamsMean = "RkResultAnalysisRunParamsMean";
    public const string RkResultAnalysisRunParamsSDev = "RkResultAnalysisRunParamsSDev";
    public const string RkResultAnalysisRunParamsSum = "RkResultAnalysisRunParamsSum";
    public const string RkResultAnalysisRunParamsSort = "RkResultAnalysisRunParamsSort";
    public const string RkResultAnalysisRunParamsReverse = "RkResultAnalysisRunParamsReverse";
    /// <summary>
    /// Not sits after Reverse rather than beside And, Or and XOr; the order of the constants has no
    /// effect on their values.
    /// </summary>
    public const string RkResultAnalysisRunParamsNot = "RkResultAnalysisRunParamsNot";
    public const string RkRemove = "RkRemove";
    /// <summary>
    /// The two deserialization keys differ only in their trailing 11 and 12.
    /// </summary>
    public const string RkOnDeserialization11 = "RkOnDeserialization11";
    public const string RkOnDeserialization12 = "RkOnDeserialization12";
  }
}
