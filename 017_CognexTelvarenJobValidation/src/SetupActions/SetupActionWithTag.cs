using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.JobValidation.Utilities;
using Cognex.Telvaren.Services;


namespace Cognex.Telvaren.JobValidation.SetupActions
{
   /// <summary>
   /// Symbolic tag command
   /// </summary>
   public abstract class SetupActionWithTag : SetupAction, ITelvarenReferencedTagAction, ITelvarenReferencedAction
   {

      #region Private Members (1)

      /// <summary>
      /// The name of the tag.
      /// </summary>
      private string _tag;

      #endregion Private Members

      #region Constructors (3)

      /// <summary>
      /// Default constructor required by the serialization engine.
      /// </summary>
      public SetupActionWithTag()
      {
      }

      /// <summary>
      /// Construct an action for the specified tag.
      /// <param name="symbolicTag">The name of the tag.</param>
      /// <param name="valService">ValService to retrieve tag info from</param>
      /// </summary>
      public SetupActionWithTag(string symbolicTag, ITelvarenVisionValidationService valService)
         : this(symbolicTag, symbolicTag, valService)
      {
      }

      /// <summary>
      /// Construct a named action for the specified tag.
      /// </summary>
      /// <param name="name">The name of the action, unique at the current node leval in the editor</param>
      /// <param name="symbolicTag">The name of the tag.</param>
      /// <param name="valService">ValService to retrieve tag info from</param>
      public SetupActionWithTag(string name, string symbolicTag, ITelvarenVisionValidationService valService)
         : base(name)
      {
         _tag = symbolicTag;
      }

      #endregion Constructors

      #region Abstract methods (1)

      /// <summary>
      /// Perform the action after it has been sanity checked.
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>TelvarenValidationStatus.Pass if successful.</returns>
      protected abstract TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService);

      #endregion Abstract methods

      #region Properties (1)

      /// <summary>
      /// Gets or sets the symbolic, short, name of the tag..
      /// </summary>
      public string Tag
      {
         get
         {
            return _tag;
         }
         set
         {
            // Only stores the value; no Changed event is raised.
            if (_tag != value)
            {
               _tag = value;
            }
         }
      }

      #endregion Properties

      #region Methods (3)

      // Public Methods (2)

      /// <summary>
      /// Extract the value of the tag of interest and return it.
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>The value of the tag, null if there was an error reading it.</returns>
      public object GetCurrentTagValue(ITelvarenVisionValidationService valService)
      {
         bool error;
         try
         {
            object tagValue = valService.GetValue(Tag, out error);
            // A tag read error becomes null, the same result as a failed read, so callers cannot
            // tell the two apart.
            return error ? null : tagValue;
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("GetCurrentTagValue: Unable to read tag {0}: {1}", Tag, ex);
            return null;
         }
      }

      /// <summary>
      /// Retrieves the current tag's value as a float value
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>The tag value as a float</returns>
      public float GetFloat(ITelvarenVisionValidationService valService)
      {
         bool error;
         try
         {
            object tagValue = valService.GetValue(Tag, out error);
            // NaN signals a failure to the caller. Test it with float.IsNaN, because NaN never
            // compares equal, even to itself.
            return error ? Single.NaN : Convert.ToSingle(tagValue);
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("GetFloat: Unable to read tag {0}: {1}", Tag, ex);
            return Single.NaN;
         }
      }

      /// <summary>
      /// Retrieves the current tag's value as an integer value.
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>The tag value as an integer</returns>
      public float GetInt(ITelvarenVisionValidationService valService)
      {
         bool error;
         try
         {
            object tagValue = valService.GetValue(Tag, out error);
            return error ? 0 : Convert.ToInt32(tagValue);
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("GetInt: Unable to read tag {0}: {1}", Tag, ex);
            return 0;
         }
      }

      /// <summary>
      /// Retrieve the current tag's value as a string, which must still be converted to an int or float
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>The tag value as a string, null if it could not be read.</returns>
      public string GetString(ITelvarenVisionValidationService valService)
      {
         bool error;
         try
         {
            object tagValue = valService.GetValue(Tag, out error);
            return error ? null : Convert.ToString(tagValue);
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("GetString: Unable to read tag {0}: {1}", Tag, ex);
            return null;
         }
      }

      /// <summary>
      /// Retrieve the current tag value and format it to a string for pretty printing.
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <returns>The formatted tag value, "#ERR" on a tag error, null if it could not be read.</returns>
      [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
      public string GetCurrentTagValueString(ITelvarenVisionValidationService valService)
      {
         bool error;
         try
         {
            object tagValue = valService.GetValue(Tag,out error);
            // "#ERR" means the tag reported an error. Null means the read threw.
            return error ? "#ERR" : TelvarenValidationFormatter.FormatValue(tagValue);
         }
         catch (Exception ex)
         {
            TelvarenTrace.TraceWarning("GetCurrentTagValueString: Unable to read tag {0}: {1}", Tag, ex);
         }
         return null;
      }

      #region Public Methods -- SetupAction Abstract overrides (1)

      /// <summary>
      /// Perform the action after first sanity checking that is is valid.
      /// </summary>
      /// <param name="valService">ValService to access tag info from</param>
      /// <param name="userInfo">UserInfo to access network if needed</param>
      /// <returns>How to treat the action.</returns>
      [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
      public sealed override TelvarenValidationStatus Execute(
         ITelvarenVisionValidationService valService,
         ITelvarenUserCredentials userInfo)
      {
         // userInfo is not used by tag actions.
         return InternalExecute(valService);
      }

      #endregion Public Methods -- SetupAction Abstract overrides 

      #endregion Methods 

      #region ITelvarenReferencedType Members

      string ITelvarenReferencedTagAction.SymbolicTag
      {
         get { return _tag; }
      }

      object ITelvarenReferencedTagAction.TestValue
      {
         get { return null; }
      }

      object ITelvarenReferencedTagAction.GetDisplayableTestValue(ITelvarenVisionValidationService valService)
      {
         return String.Empty;
      }

      #endregion
   } 
} 
