/*
 * Holds string constants that serve as keys for user-facing and error messages, grouped by the
 * class that reports them: the verification database, verification data, image file reference
 * records and the verifier. Each constant's value is exactly its own name, so the text seen in
 * code and the string passed at run time never differ. The class holds only these constants.
 */
namespace Cognex.VisionPro.Inspection.Resources
{
    /// <summary>
    /// This class contains unique keys used by messaging resource strings. That is, all of the strings shown in
    /// message boxes and used in error handling. This empowers the testing team to run a tool that
    /// finds strings that appear in code, but do not appear in the Resource.resx file.
    /// </summary>
    public class CogResourceKeys
    {

        #region CogVerificationDatabase resource keys

        /// <summary>
        /// Because these are const fields, their values are copied into any calling assembly at
        /// compile time, so changing a value here takes effect in callers only after they are
        /// rebuilt.
        /// </summary>
        public const string RkVerificationDatabase_CannotAccessUnlessConnected = "RkVerificationDatabase_CannotAccessUnlessConnected";
        public const string RkVerificationDatabase_ImageNotFound = "RkVerificationDatabase_ImageNotFound";
        public const string RkVerificationDatabase_DirectoryNotFound = "RkVerificationDatabase_DirectoryNotFound";
        public const string RkVerificationDatabase_AnnotationNameNotUnique = "RkVerificationDatabase_AnnotationNameNotUnique";
        public const string RkVerificationDatabase_AnnotationNameNull = "RkVerificationDatabase_AnnotationNameNull";
        public const string RkVerificationDatabase_AnnotationNameNotFound = "RkVerificationDatabase_AnnotationNameNotFound";
        public const string RkVerificationDatabase_CannotCreateUniqueKey = "RkVerificationDatabase_CannotCreateUniqueKey";
        public const string RkVerificationDatabase_GradeCannotBeNull = "RkVerificationDatabase_GradeCannotBeNull";
        public const string RkVerificationDatabase_GradeNotUnique = "RkVerificationDatabase_GradeNotUnique";
        /// <summary>
        /// Keep every value distinct across all groups, since two constants sharing one string
        /// would resolve to the same message.
        /// </summary>
        public const string RkVerificationDatabase_GradeNotFound = "RkVerificationDatabase_GradeNotFound";

        #endregion

        #region CogVerificationData resource keys

        /// <summary>
        /// The verification data keys start with the same prefix as their group name; keep that
        /// pattern for new keys so that grouping by prefix still matches the regions.
        /// </summary>
        public const string RkVerificationData_KeyCanNotBeNullOrEmpty = "RkVerificationData_KeyCanNotBeNullOrEmpty";
        public const string RkVerificationData_KeyNotUnique = "RkVerificationData_KeyNotUnique";
        public const string RkVerificationData_KeyNotFound = "RkVerificationData_KeyNotFound";
        public const string RkVerificationData_MissingSubRecord = "RkVerificationData_MissingSubRecord";
        public const string RkVerificationData_NullRecord = "RkVerificationData_NullRecord";
        public const string RkVerificationData_InvalidField = "RkVerificationData_InvalidField";
        public const string RkVerificationData_ReferencedImageInvalid = "RkVerificationData_ReferencedImageInvalid";
        public const string RkVerificationData_NotCogRectangle = "RkVerificationData_NotCogRectangle";

        #endregion

        #region CogImageFileReferenceRecord resource keys

        /// <summary>
        /// This region holds a single key; add new keys for the same class here rather than in
        /// another region.
        /// </summary>
        public const string RkImageReferenceRecord_CannotSetContent = "RkImageReferenceRecord_CannotSetContent";

        #endregion

        #region CogVerifier resource keys

        /// <summary>
        /// The verifier keys cover both run-state conditions and preconditions on the vision tool
        /// and on the input and output databases.
        /// </summary>
        public const string RkVerifier_CannotModify = "RkVerifier_CannotModify";
        public const string RkVerifier_AlreadyRunning = "RkVerifier_AlreadyRunning";
        public const string RkVerifier_IsIdle = "RkVerifier_IsIdle";
        public const string RkVerifier_VisionToolNotValid = "RkVerifier_VisionToolNotValid";
        public const string RkVerifier_InputDatabaseDisconnected = "RkVerifier_InputDatabaseDisconnected";
        public const string RkVerifier_OutputDatabaseDisconnected = "RkVerifier_OutputDatabaseDisconnected";
        public const string RkVerifier_InputDatabaseEmpty = "RkVerifier_InputDatabaseEmpty";

        #endregion
    }
}
