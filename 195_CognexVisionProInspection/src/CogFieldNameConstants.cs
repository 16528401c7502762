namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// This class contains constants useful in working with CogVerificationData.
    /// </summary>
    public static class CogFieldNameConstants
    {

        /// <summary>
        /// Object containing a field name that references a CogRectangle
        /// </summary>
        public static string Range = "Range";

        /// <summary>
        /// Version of the CogRecord supported
        /// </summary>
        public static string RecordVersion_1_0 = "1.0";

        /// <summary>
        /// Object containing a field name that references a CogVerificationData Record
        /// </summary>
        public static string Grade = "Grade";

        /// <summary>
        /// Object containing a field name that references a Record
        /// </summary>
        public static string ExpectedResult = "ExpectedResult";

        /// <summary>
        /// Object containing a field name that references a Record
        /// </summary>
        public static string ActualResult = "ActualResult";

        /// <summary>
        /// Name of the ExpectedOutputs subrecord
        /// </summary>
        public static string ExpectedOutputs = "ExpectedOutputs";

        /// <summary>
        /// Name of the ExpectedRunStatus subrecord
        /// </summary>
        public static string ExpectedRunStatus = "ExpectedRunStatus";

        /// <summary>
        /// Name of the subrecord containing the verifier inputs.
        /// </summary>
        public static string Inputs = "Inputs";

        /// <summary>
        /// Name of the subrecord containing the vision tool parameters.
        /// </summary>
        public static string Params = "Params";

        /// <summary>
        /// Name of the Results subrecord
        /// </summary>
        public static string Results = "Results";

        /// <summary>
        /// Name of the OverallVerificationResult subrecord/field
        /// </summary>
        public static string OverallVerificationResult = "OverallVerificationResult";

        /// <summary>
        /// Name of the VerificationTimestamp field
        /// </summary>
        public static string VerificationTimestamp = "VerificationTimestamp";

        /// <summary>
        /// Name of the VerifiedOutputs subrecord
        /// </summary>
        public static string VerifiedOutputs = "VerifiedOutputs";

        /// <summary>
        /// Name of the VerifiedRunStatus subrecord
        /// </summary>
        public static string VerifiedRunStatus = "VerifiedRunStatus";

        /// <summary>
        /// Name of the LastRunRecord subrecord of a CogVerificationData.
        /// </summary>
        public static string LastRunRecord = "LastRunRecord";

        /// <summary>
        /// Name of the SimpleResult subrecord/field.
        /// </summary>
        public static string SimpleResult = "SimpleResult";

        /// <summary>
        /// Name of the VerificationResult subrecord/field.
        /// </summary>
        public static string VerificationResult = "VerificationResult";

        /// <summary>
        /// Name of the ResultType subrecord/field.
        /// </summary>
        public static string ResultType = "ResultType";

        /// <summary>
        /// Name of the InputImage subrecord/field.
        /// </summary>
        public static string InputImage = "InputImage";

        /// <summary>
        /// AnnotationUI value displayed for null values.
        /// </summary>
        public static string NullValueDisplayValue = "NULL";

    }
}
