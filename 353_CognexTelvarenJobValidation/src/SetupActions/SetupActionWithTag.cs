using System;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.JobValidation.Utilities;
namespace Cognex.Telvaren.JobValidation.SetupActions
{
    /// <summary>
    /// Abstract setup action with a tag.
    /// </summary>
    public abstract class SetupActionWithTag : SetupAction, ITelvarenReferencedTagAction, ITelvarenReferencedAction
    {
        // The symbolic tag that this action refers to.
        private string _tag;

        /// <summary>
        /// Constructor (only used by serializer).
        /// </summary>
        public SetupActionWithTag()
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="symbolicTag">Symbolic tag to check.</param>
        public SetupActionWithTag(string symbolicTag, ITelvarenVisionValidationService valService)
            : this(symbolicTag, symbolicTag, valService)
        {
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="name">Name to use in log. Might be a symbolic tag.</param>
        /// <param name="symbolicTag">Symbolic tag to check.</param>
        public SetupActionWithTag(string name, string symbolicTag, ITelvarenVisionValidationService valService)
            : base(name)
        {
            _tag = symbolicTag;
        }

        /// <summary>
        /// Symbolic name of the tag.
        /// </summary>
        public string Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                // Assigning the same tag is a no-op; unlike TargetValue, no change event is raised
                // even when the tag does change.
                if (_tag != value)
                {
                    _tag = value;
                }
            }
        }

        /// <summary>
        /// Returns the current value of the tag.
        /// </summary>
        /// <param name="valService">Validation service to use to read the tag's value.</param>
        /// <returns>An object containing the tag's value.</returns>
        public object GetCurrentTagValue(ITelvarenVisionValidationService valService)
        {
            try
            {
                bool hasError;
                object value = valService.GetValue(Tag, out hasError);
                // A read flagged as erroneous gives null, the same as a read that throws, so
                // callers cannot tell the two apart.
                return hasError ? null : value;
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("GetCurrentTagValue: Unable to read tag {0}: {1}", Tag, ex));
                return null;
            }
        }

        public float GetFloat(ITelvarenVisionValidationService valService)
        {
            try
            {
                bool hasError;
                object value = valService.GetValue(Tag, out hasError);
                // NaN marks a failed read; compare with float.IsNaN, since NaN never equals
                // itself.
                return hasError ? float.NaN : Convert.ToSingle(value);
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("GetFloat: Unable to read tag {0}: {1}", Tag, ex));
                return float.NaN;
            }
        }
        public float GetInt(ITelvarenVisionValidationService valService)
        {
            try
            {
                bool hasError;
                object value = valService.GetValue(Tag, out hasError);
                // Returns float despite the name; the Int32 conversion is widened, and a failed
                // read gives 0, which cannot be told apart from a real zero.
                return hasError ? 0 : Convert.ToInt32(value);
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("GetInt: Unable to read tag {0}: {1}", Tag, ex));
                return 0;
            }
        }
        public string GetString(ITelvarenVisionValidationService valService)
        {
            try
            {
                bool hasError;
                object value = valService.GetValue(Tag, out hasError);
                // Convert.ToString of a null value gives null or an empty string, depending on the
                // overload picked for object.
                return hasError ? null : Convert.ToString(value);
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("GetString: Unable to read tag {0}: {1}", Tag, ex));
                return null;
            }
        }


        /// <summary>
        /// Returns the current value of the tag.
        /// </summary>
        /// <param name="valService">Validation service to use to read the tag's value.</param>
        /// <returns>A string containing a representation of the tag's value.</returns>
        public string GetCurrentTagValueString(ITelvarenVisionValidationService valService)
        {
            try
            {
                bool hasError;
                object value = valService.GetValue(Tag, out hasError);
                // An error flag gives the marker text "#ERR", while a thrown read falls through
                // and returns null.
                return hasError ? "#ERR" : TelvarenValidationFormatter.FormatValue(value);
            }
            catch (Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("GetCurrentTagValueString: Unable to read tag {0}: {1}", Tag, ex));
            }
            return null;
        }

        /// <summary>
        /// Executes action.
        /// </summary>
        public sealed override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            // Sealed so every tag action runs through InternalExecute; user credentials are
            // dropped because tag actions do not use them.
            return InternalExecute(valService);
        }

        /// <summary>
        /// Internal execution method.
        /// </summary>
        /// <param name="valService">Service (should be passed to plugin).</param>
        /// <returns>Validation status.</returns>
        protected abstract TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService);

        #region ITelvarenReferencedTagAction Members

        string ITelvarenReferencedTagAction.SymbolicTag
        {
            get { return _tag; }
        }

        object ITelvarenReferencedTagAction.TestValue
        {
            // Setup actions report no test value through this interface; the displayable form is
            // an empty string to match.
            get { return null; }
        }

        object ITelvarenReferencedTagAction.GetDisplayableTestValue(ITelvarenVisionValidationService valService)
        {
            return string.Empty;
        }

        #endregion
    }
}
