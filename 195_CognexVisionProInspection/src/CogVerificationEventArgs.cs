using System;

using Cognex.VisionPro;
using Cognex.VisionPro.Inspection;

namespace Cognex.VisionPro.Inspection
{
    /// <summary>
    /// Provides data for the <cpp>void AddedToOutputsNotification</cpp> or 
    /// <cpp>void RemovedFromOutputsNotification</cpp> interface of 
    /// <cpp>CogVerificationDatabase</cpp>.
    /// </summary>
    public class CogVerificationDataEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; the args object only carries the data reference, and the data
        /// itself is not copied.
        /// </summary>
        private readonly CogVerificationData mData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">A <see cref="CogVerificationData"/> that corresponds the 
        /// data being passed to or removed from the database.</param>
        public CogVerificationDataEventArgs(CogVerificationData data)
        {
            mData = data;
        }

        /// <summary>
        /// Gets the <see cref="CogVerificationData"/> being passed to or removed from the verification database.
        /// </summary>
        public CogVerificationData Data
        {
            get
            {
                return mData;
            }
        }
    }

    /// <summary>
    /// Provides data for the <cpp>void ContentsModifiedNotification</cpp> or 
    /// <cpp>void FlushingContentsNotification</cpp> interface of 
    /// <cpp>CogVerificationDatabase</cpp>.
    /// </summary>
    public class CogVerificationKeyEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; null is stored as is.
        /// </summary>
        private readonly string mKey;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key"></param>
        public CogVerificationKeyEventArgs(string key)
        {
            mKey = key;
        }

        /// <summary>
        /// Gets the string that is the key 
        /// </summary>
        public string Key
        {
            get
            {
                return mKey;
            }
        }
    }

    /// <summary>
    /// Provides data for the <cpp>void CurrentAnnotationCategoryChanged</cpp> 
    /// interface of <cpp>ICogVerificationRenderer</cpp>.
    /// </summary>
    public class CogVerificationAnnotationCategoryEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction and exposed read-only.
        /// </summary>
        private readonly CogVerificationAnnotationCategory mCategory;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="category"></param>
        public CogVerificationAnnotationCategoryEventArgs(CogVerificationAnnotationCategory category)
        {
            mCategory = category;
        }

        /// <summary>
        /// Gets a <see cref="CogVerificationAnnotationCategory"/> value the represents the category.
        /// </summary>
        public CogVerificationAnnotationCategory Category
        {
            get
            {
                return mCategory;
            }
        }
    }

    /// <summary>
    /// Provides data for the <cpp>void GradeChanged</cpp> 
    /// interface of <cpp>ICogVerificationRenderer</cpp>.
    /// </summary>
    public class CogVerificationGradeEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed at construction; null is stored as is.
        /// </summary>
        private readonly string mGrade;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="grade"></param>
        public CogVerificationGradeEventArgs(string grade)
        {
            mGrade = grade;
        }

        /// <summary>
        /// Gets a <cpp>System.String</cpp> representing the grading result that described the annotations.
        /// </summary>
        public string Grade
        {
            get
            {
                return mGrade;
            }
        }
    }
}

// Another copy of the verifier keys that Resources/CogResourceKeys.cs holds (built from there).
#if VERIFIER_KEYS_COPY
namespace Cognex.VisionPro.Inspection.Resources 
{
	/// <summary>
	/// Resource key lookup class for the verifier messages.
	/// </summary>
	public sealed class CogResourceKeys 
	{
		/// <summary>
		/// Private constructor, since the class only exposes static key names.
		/// </summary>
		private CogResourceKeys() 
		{
		}
		/// <summary><para>Resource string for "Verifier: Input data is empty."</para></summary>
		public static string RkVerifier_InputDatabaseEmpty {get {return "RkVerifier_InputDatabaseEmpty";}}
		/// <summary><para>Resource string for "Verifier: Input database is disconnected; an operation on the database is invalid."</para></summary>
		public static string RkVerifier_InputDatabaseDisconnected {get {return "RkVerifier_InputDatabaseDisconnected";}}
		/// <summary><para>Resource string for "Verifier: Output database is disconnected; an operation on the database is invalid."</para></summary>
		public static string RkVerifier_OutputDatabaseDisconnected {get {return "RkVerifier_OutputDatabaseDisconnected";}}
		/// <summary><para>Resource string for "Verifier: Verification already running; and cannot be modified."</para></summary>
		public static string RkVerifier_AlreadyRunning {get {return "RkVerifier_AlreadyRunning";}}
		/// <summary><para>Resource string for "Verifier: The specified vision tool type is not valid; only CogToolBlock and tools derived from it are valid."</para></summary>
		public static string RkVerifier_VisionToolNotValid {get {return "RkVerifier_VisionToolNotValid";}}
		/// <summary><para>Resource string for "Verifier: Object is busy verifying, and cannot be modified."</para></summary>
		public static string RkVerifier_CannotModify {get {return "RkVerifier_CannotModify";}}
		/// <summary><para>Resource string for "Verifier: No running thread to pause or resume."</para></summary>
		public static string RkVerifier_IsIdle {get {return "RkVerifier_IsIdle";}}
	}
}
#endif
