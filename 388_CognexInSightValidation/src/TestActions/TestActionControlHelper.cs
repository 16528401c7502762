/*
 * Builds the editor UI and model objects for the sixteen tag-based test actions. CreateEditControl
 * picks a control class by the action's runtime type and hands it the InSight connection and
 * display. CreateTestAction builds a named, tagged action bound to a validation service from a
 * System.Type. AvailableTestActions lists blank instances of the same sixteen types, so each
 * entry's GetType() is accepted by CreateTestAction. GetTooltip turns an action's current tag
 * value into tooltip text. Any unrecognised input yields null from either factory rather than
 * throwing.
 */
using Cognex.Telvaren.JobValidation.TestActions;
using Cognex.Telvaren.Services;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.TestActions
{
   ///  <summary>
   ///  {t:summary category="InSight.Validation.TestActionControlHelper" highlight="EQ"}
   ///  Constructs the appropriate controls to deal with the given TestActions. 
   ///  {t:/summary}
   ///  </summary>
   ///
   /// <stamp file="Validation/UI/TestActions/TestActionControlHelper.cs" id="d48b3fb5-700b-46e8-b6b8-0607b409ebc6">
   /// </stamp>
   internal class TestActionControlHelper
   {
      /// <summary>
      /// For each subclass of TestAction, returns the appropriate subclass of TestActionUserControl.
      /// </summary>
      /// <returns>An instance of the corresponding control.</returns>
      /// <param name='testAction'>An instance of the TestAction to be edited.</param>
      /// <param name='inSight'>An open InSight connection.</param>
      /// <param name='display'>An open InSight display.</param>
      public static System.Windows.Forms.Control CreateEditControl (TestAction testAction, SolmetorInSight inSight, SolmetorInSightDisplay display)
      {
         // An `is` test also matches subclasses, so the first matching branch in this order wins.
         // A null testAction fails every check and falls through to the null return.
         if (testAction is IsEqual)
         {
            // An object initializer assigns properties in the order written, so InSight and
            // Display are already set when the assertion property is assigned.
            return new IsEqualControl {InSight = inSight, Display = display, IsEqualAssertion = (testAction as IsEqual)};
         }
         else if (testAction is IsNotEqual)
         {
            return new IsNotEqualControl {InSight = inSight, Display = display, IsNotEqualAssertion = (testAction as IsNotEqual)};
         }
         else if (testAction is IsGreaterThan)
         {
            return new IsGreaterThanControl {InSight = inSight, Display = display, GreaterThanAssertion = (testAction as IsGreaterThan)};
         }
         else if (testAction is IsGreaterThanOrEqual)
         {
            return new IsGreaterThanOrEqualControl {InSight = inSight, Display = display, GreaterThanOrEqualAssertion = (testAction as IsGreaterThanOrEqual)};
         }
         else if (testAction is IsLessThan)
         {
            return new IsLessThanControl {InSight = inSight, Display = display, LessThanAssertion = (testAction as IsLessThan)};
         }
         else if (testAction is IsLessThanOrEqual)
         {
            return new IsLessThanOrEqualControl {InSight = inSight, Display = display, LessThanOrEqualAssertion = (testAction as IsLessThanOrEqual)};
         }
         else if (testAction is IsInRange)
         {
            // Each branch follows the same pattern: the `as` cast cannot yield null here because
            // the preceding `is` check has already matched.
            return new IsInRangeControl {InSight = inSight, Display = display, InRangeAssertion = (testAction as IsInRange) };
         }
         else if (testAction is IsOutOfRange)
         {
            return new IsOutOfRangeControl {InSight = inSight, Display = display, OutOfRangeAssertion = (testAction as IsOutOfRange) };
         }
         else if (testAction is IsTrue)
         {
            return new IsTrueControl {InSight = inSight, Display = display, IsTrueAssertion = (testAction as IsTrue)};
         }
         else if (testAction is IsFalse)
         {
            return new IsFalseControl {InSight = inSight, Display = display, IsFalseAssertion = (testAction as IsFalse)};
         }
         else if (testAction is IsError)
         {
            // The error checks take the same connection and display as the comparison checks, so
            // every control returned here has InSight and Display set.
            return new IsErrorControl {InSight = inSight, Display = display, IsErrorAssertion = (testAction as IsError)};
         }
         else if (testAction is IsNotError)
         {
            return new IsNotErrorControl {InSight = inSight, Display = display, IsNotErrorAssertion = (testAction as IsNotError)};
         }
         else if (testAction is IsRegularExpressionMatch)
         {
            // The regular-expression action is tested before the string checks, while
            // AvailableTestActions lists it last; the order of the two lists is independent.
            return new IsRegularExpressionMatchControl {InSight = inSight, Display = display, IsRegularExpressionMatchAssertion = (testAction as IsRegularExpressionMatch)};
         }
         else if (testAction is ContainsString)
         {
            return new ContainsStringControl {InSight = inSight, Display = display, ContainsStringAssertion = (testAction as ContainsString)};
         }
         else if (testAction is StartsWith)
         {
            return new StartsWithControl {InSight = inSight, Display = display, StartsWithAssertion = (testAction as StartsWith)};
         }
         else if (testAction is EndsWith)
         {
            return new EndsWithControl {InSight = inSight, Display = display, EndsWithAssertion = (testAction as EndsWith)};
         }
         else
         {
            // Reached for a null action or any type not listed above; callers must handle a null
            // control.
            return null;
         }
      }


      /// <summary>
      /// {t:property category="InSight.Validation.TestActionControlHelper" highlight="EQ" type="ro"}
      /// The set of possible tests you can add.
      /// {t:/property}
      /// </summary>
      public static TestAction[] AvailableTestActions
      {
         get
         {
            // A new array of new instances is built on every read, so a caller may change an entry
            // without affecting later reads. The entries use parameterless constructors and carry
            // no name, tag or service. They describe the choices and are not ready-to-run tests.
            return new TestAction[]
                                {
                                   new IsEqual(),
                                   new IsNotEqual(),
                                   new IsGreaterThan(),
                                   new IsGreaterThanOrEqual(),
                                   new IsLessThan(),
                                   new IsLessThanOrEqual(),
                                   new IsInRange(),
                                   new IsOutOfRange(),
                                   new IsTrue(),
                                   new IsFalse(),
                                   new IsError(),
                                   new IsNotError(),
                                   new ContainsString(),
                                   new StartsWith(),
                                   new EndsWith(),
                                   new IsRegularExpressionMatch()
                                };
         }
      }

      /// <summary>
      /// Based on test action description that we send to the sensor, create TestActions. The description is given
      /// the the type of control or class.
      /// </summary>
      /// <param name="testType">Type that corresponds to the type of TestAction we want to make.</param>
      /// <param name="name">name for the TestAction.</param>
      /// <param name="tag">tag for the TestAction.</param>
      /// <param name="service">Interface for validation service.</param>
      /// <returns></returns>
      public static TestAction CreateTestAction (System.Type testType, string name, string tag, ITelvarenVisionValidationService service)
      {
         // Unlike CreateEditControl, this compares types exactly, so a subclass of a listed type
         // returns null. A null testType matches nothing and also returns null. Each branch passes
         // name, tag and service straight to the matching constructor.
         if (testType == typeof(IsEqual))
         {
            return new IsEqual(name, tag, service);
         }
         else if (testType == typeof(IsNotEqual))
         {
            return new IsNotEqual(name, tag, service);
         }
         else if (testType == typeof(IsGreaterThan))
         {
            return new IsGreaterThan(name, tag, service);
         }
         else if (testType == typeof(IsGreaterThanOrEqual))
         {
            return new IsGreaterThanOrEqual(name, tag, service);
         }
         else if (testType == typeof(IsLessThan))
         {
            return new IsLessThan(name, tag, service);
         }
         else if (testType == typeof(IsLessThanOrEqual))
         {
            return new IsLessThanOrEqual(name, tag, service);
         }
         else if (testType == typeof(IsInRange))
         {
            return new IsInRange(name, tag, service);
         }
         else if (testType == typeof(IsOutOfRange))
         {
            return new IsOutOfRange(name, tag, service);
         }
         else if (testType == typeof(IsTrue))
         {
            return new IsTrue(name, tag, service);
         }
         else if (testType == typeof(IsFalse))
         {
            return new IsFalse(name, tag, service);
         }
         else if (testType == typeof(IsError))
         {
            return new IsError(name, tag, service);
         }
         else if (testType == typeof(IsNotError))
         {
            return new IsNotError(name, tag, service);
         }
         else if (testType == typeof(IsRegularExpressionMatch))
         {
            // Because every branch is an exact equality test, the order of these branches does not
            // change which action is built.
            return new IsRegularExpressionMatch(name, tag, service);
         }
         else if (testType == typeof(ContainsString))
         {
            return new ContainsString(name, tag, service);
         }
         else if (testType == typeof(StartsWith))
         {
            return new StartsWith(name, tag, service);
         }
         else if (testType == typeof(EndsWith))
         {
            return new EndsWith(name, tag, service);
         }
         else
         {
            // The null result signals an unsupported type; the caller decides whether that is an
            // error.
            return null;
         }
      }

      /// <summary>
      /// Get a tooltip that represents this action, the text it contains is from the sensor tags.
      /// </summary>
      /// <param name="action">Test action that is is the requester</param>
      /// <param name="service">Interface to validation service</param>
      /// <returns>a string that is appropriate for a tooltip.</returns>
      public static string GetTooltip(TestActionWithTag action, ITelvarenVisionValidationService service)
      {

         // Starting from the empty string means a null action gives an empty tooltip rather than
         // null.
         string toolTipText = string.Empty;
         if (action != null)
         {
            // The text comes from the action itself, with the service passed through unchanged;
            // TestTagController calls this with a null service when no InSight is set.
            toolTipText = action.GetCurrentTagValueString(service);
         }

         return toolTipText;
      }
   }
}
