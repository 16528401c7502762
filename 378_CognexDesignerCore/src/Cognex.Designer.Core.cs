using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Core.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Core
{
	/// <summary>
	/// Static holder for the System.Log logger and the startup and save error lists. The lists last
	/// for the whole process, and this class never clears them.
	/// </summary>
	public abstract class SystemLog
	{
		static readonly ILogger _systemLogger = LogManager.GetLogger("System.Log");
		/// <summary>
		/// StartupErrors exposes this same list, so entries added later are visible to anyone
		/// already holding it.
		/// </summary>
		static readonly List<SystemLogErrorItem> _startupErrors = new List<SystemLogErrorItem>();
		static readonly List<SystemLogErrorItem> _saveErrors = new List<SystemLogErrorItem>();

		/// <summary>
		/// Returns the logger of the given name.
		/// </summary>
		public static NLog.Logger GetLogger(string name)
		{
			return NLog.LogManager.GetLogger(name);
		}

		/// <summary>
		/// Returns the logger named after the class of the method that calls this.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static NLog.Logger GetCurrentClassLogger()
		{
			Type caller = new System.Diagnostics.StackFrame(1, false).GetMethod().DeclaringType;
			return NLog.LogManager.GetLogger(caller.FullName);
		}

		public static string FormatUri(string path)
		{
			return string.Format("file://{0}", path);
		}

		/// <summary>
		/// Returns the live, writable list, so callers add and remove save errors directly.
		/// </summary>
		public static List<SystemLogErrorItem> SaveErrors
		{
			get { return _saveErrors; }
		}

		/// <summary>
		/// Returns the live, writable list, so callers add startup errors directly.
		/// </summary>
		public static List<SystemLogErrorItem> StartupErrors
		{
			get { return _startupErrors; }
		}

		/// <summary>
		/// Null and empty group names are treated alike, and the entry is recorded without a group.
		/// The list entry keeps the plain message, while the log line is written at warning level.
		/// </summary>
		public static void LogStartupError(string errorMessage, System.Exception ex, string groupName = null)
		{
			if (string.IsNullOrEmpty(groupName))
			{
				_startupErrors.Add(new SystemLogErrorItem(errorMessage, ex));
				_systemLogger.WarnException(errorMessage, ex);
			}
			else
			{
				_startupErrors.Add(new SystemLogErrorItem(errorMessage, ex, groupName));
				// The group prefix goes into the log line only. For group Camera and message Load
				// failed, the line reads *Camera: Load failed.
				_systemLogger.WarnException("*" + groupName + ": " + errorMessage, ex);
			}
		}

		/// <summary>
		/// generic function to log message (default : to System.Log category)
		/// </summary>
		[Category("System.Log")]
		[Published(new[] { "VisionProFunctions" })]
		public static void Write(string message)
		{
			// Logged at info level, unlike startup errors, which are warnings.
			_systemLogger.Info(message);
		}

		[Category("System.Log")]
		[Published(new[] { "InSightControllerFunctions" })]
		public static void Write(string message, int logLevel)
		{

		}

		/// <summary>
		/// write additional message and exception
		/// </summary>
		[Category("System.Log")]
		[Published(new[] { "VisionProFunctions" })]
		public static void WriteException(string message, System.Exception ex)
		{
			// Also info level, even though an exception is attached.
			_systemLogger.InfoException(message, ex);
		}
	}

}

namespace Cognex.Designer.Core
{
	/// <summary>
	/// Attribute attached to a class for specifying an alternate name used when serializing an instance.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Interface)]
	public class TypeAliasAttribute : System.Attribute
	{
        private readonly string[] _alias;

		/// <summary>
		/// Creates a new instance of TypeAliasAttribute class.
		/// </summary>
        public TypeAliasAttribute(params string[] aliasNames)
        {
            // Kept as passed. With no arguments, params gives an empty array, and AliasNames
            // returns this same array instance.
            _alias = aliasNames;
        }

        public string[] AliasNames
        {
            get
            {
                return _alias;
            }
        }
	}
}

namespace Cognex.Designer.Core
{
    /// <summary>
    /// Attribute attached to a class or its properties for specifying which editor classes can be used when configuring an instance of the class.
    /// </summary>
    [System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Parameter, AllowMultiple = true)]
    public class TypeEditorAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one target carry several of these attributes.
        /// </summary>
        private readonly string _editorCategory;

        private readonly string _editorName;
        private readonly object[] _parameters;

        /// <summary>
        /// Default category name.
        /// </summary>
        public const string DefaultCategory = "Default";

        /// <summary>
        /// Creates a new instance of the TypeEditorAttribute class in the "Default" category.
        /// </summary>
        /// <param name="editorName">Name of the editor class.</param>
        /// <param name="parameters">Constructor parameters for creating this editor.</param>
        public TypeEditorAttribute(string editorName, params object[] parameters)
            : this(DefaultCategory, editorName, parameters)
        {
        }

        /// <summary>
        /// Creates a new instance of the TypeEditorAttribute class.
        /// </summary>
        /// <param name="editorCategory">Name of the editor category.</param>
        /// <param name="editorName">Name of the editor class.</param>
        /// <param name="parameters">Constructor parameters for creating this editor.</param>
        public TypeEditorAttribute(string editorCategory, string editorName, params object[] parameters)
        {
            _editorCategory = editorCategory;
            _editorName = editorName;
            // With no extra arguments, params yields an empty array, so Parameters is null only
            // when null is passed explicitly.
            _parameters = parameters;
        }

        /// <summary>
        /// Name of the editor category.
        /// </summary>
        public string EditorCategory
        {
            get { return _editorCategory; }
        }

        /// <summary>
        /// Class name of the editor.
        /// </summary>
        public string EditorName
        {
            get { return _editorName; }
        }

        /// <summary>
        /// Constructor parameters for creating this editor. May be null.
        /// </summary>
        public object[] Parameters
        {
            get { return _parameters; }
        }
    }
}

namespace Cognex.Designer.Core
{
    /// <summary>
    /// Attribute attached to a class for specifying a type name used when serializing an instance.
    /// This is useful in cases where the instance is serialimpl to a file and then deserialized within
    /// an environment where the type has been moved to a different namespace or class.  In order for
    /// the deserialization to work properly, the old type must be resurrected in the new environment.
    /// Any instances of this class will appear as the new type.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Interface)]
    public class TypeNameAttribute : System.Attribute
    {
        /// <summary>
        /// AllowMultiple defaults to false, so a type carries at most one of these names.
        /// </summary>
        private string _typeName;

		/// <summary>
		/// Creates a new instance of TypeNameAttribute class.
		/// </summary>
        public TypeNameAttribute(string typeName)
        {
            this.TypeName = typeName;
        }

        /// <summary>
        /// The type name.
        /// </summary>
        public string TypeName
        {
            get { return _typeName; }
            private set { _typeName = value; }
        }
    }
}
