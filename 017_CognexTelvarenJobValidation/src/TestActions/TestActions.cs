/*
 * Defines test actions that each read one tag through the validation service and judge it: a float
 * lying outside a min/max band, a string matching a regular expression or starting with a prefix,
 * and a truth value being nonzero. It also defines a folder that holds test actions under unique
 * names. InternalExecute in each tag test gives CannotEvaluate for a missing symbolic tag, while
 * any other exception is traced and turned into Fail. The repair methods either only report a fix
 * (hypothetical) or apply it, by moving limits or by writing a new tag value through SetValue.
 * Folder membership goes through Add, Insert and Remove, which also set or clear each child's
 * Parent.
 */
namespace Cognex.Telvaren.JobValidation.TestActions
{
    using System.Collections.Generic;

    using Cognex.Telvaren.Diagnostics;
    using Cognex.Telvaren.Exceptions;
    using Cognex.Telvaren.Services;

    /// <summary>
    /// Passes when the tag's float value lies strictly below MinLimit or strictly above MaxLimit; a
    /// value equal to either limit fails.
    /// </summary>
    public class IsOutOfRange : TestActionWithTag
    {
        /// <summary>
        /// Both limits stay 0 when a constructor that reads the tag cannot, so MinLimit equals
        /// MaxLimit and the text methods use their single-value wording.
        /// </summary>
        private float _minLimit;
        private float _maxLimit;

        public IsOutOfRange()
        {
        }

        /// <summary>
        /// Builds a band of plus or minus 5 percent around the tag's present value: for 10 the
        /// limits become 9.5 and 10.5, and for -10 the Abs keeps the band ordered as -10.5 to -9.5.
        /// A present value of 0 gives a zero-width band. A missing tag is swallowed and a NaN
        /// reading is skipped, so in both cases the limits stay as they were.
        /// </summary>
        public IsOutOfRange(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            try
            {
                float current = GetFloat(valService);

                if (!float.IsNaN(current))
                {
                    float delta = System.Math.Abs(current * 0.05f);

                    MinLimit = current - delta;
                    MaxLimit = current + delta;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
            }
        }

        /// <summary>
        /// Same as the 5 percent constructor, but the fraction comes from tolerance; the Abs of the
        /// product also covers a negative tolerance, so -0.1 around 20 still gives 18 to 22.
        /// </summary>
        public IsOutOfRange(string name, string tag, float tolerance, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            try
            {
                float current = GetFloat(valService);

                if (!float.IsNaN(current))
                {
                    float delta = System.Math.Abs(current * tolerance);

                    MinLimit = current - delta;
                    MaxLimit = current + delta;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
            }
        }

        /// <summary>
        /// Writes the fields directly, so unlike the property setters no changed event fires.
        /// </summary>
        public IsOutOfRange(string name, string tag, float minLimit, float maxLimit, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
            this._minLimit = minLimit;
            this._maxLimit = maxLimit;
        }

        public override string TestName
        {
            get
            {
                return Cognex.Telvaren.JobValidation.Properties.String.IsNotInRange;
            }
        }

        public float MinLimit
        {
            get
            {
                return this._minLimit;
            }

            set
            {
                this._minLimit = value;
                // Every limit change raises the changed notification, including the temporary
                // changes and restores made by InternalRepairTestAction.
                this.FireChangedEvent();
            }
        }

        public float MaxLimit
        {
            get
            {
                return this._maxLimit;
            }

            set
            {
                this._maxLimit = value;
                this.FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            string text = string.Empty;

            // Exact float equality chooses the single-value wording; only that branch passes the
            // limit through GetDisplayValue for the tag, while the range wording formats the raw
            // limits.
            if (MinLimit == MaxLimit)
            {
                text = string.Format(
                    Cognex.Telvaren.JobValidation.Properties.String._0DoesNotEqual1,
                    DisplayTag,
                    Utilities.TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, MinLimit)));
            }
            else
            {
                text = string.Format(
                    Cognex.Telvaren.JobValidation.Properties.String._10Or12,
                    Utilities.TelvarenValidationFormatter.FormatValue(MinLimit),
                    DisplayTag,
                    Utilities.TelvarenValidationFormatter.FormatValue(MaxLimit));
            }

            return text;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string text = string.Empty;

            if (MinLimit == MaxLimit)
            {
                text = string.Format(
                    Cognex.Telvaren.JobValidation.Properties.String._0Equals1,
                    DisplayTag,
                    Utilities.TelvarenValidationFormatter.FormatValue(valService.GetDisplayValue(Tag, MinLimit)));
            }
            else
            {
                // The negated range text is a fixed, unlocalized inequality such as 9.5 <= Width
                // <= 10.5.
                text = string.Format("{0} <= {1} <= {2}", Utilities.TelvarenValidationFormatter.FormatValue(MinLimit), DisplayTag, Utilities.TelvarenValidationFormatter.FormatValue(MaxLimit));
            }

            return text;
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                float current = this.GetFloat(valService);

                // A NaN reading or a set TagError skips the comparison and falls through to the
                // Fail at the end, not to CannotEvaluate.
                if (!float.IsNaN(current) && !TagError)
                {
                    return current < MinLimit || current > MaxLimit ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (System.Exception ex)
            {
                // Any other exception is only traced, and the method then falls through to Fail.
                TelvarenTrace.TraceWarning("Test Execution failed: " + ex);
            }

            return TelvarenValidationStatus.Fail;
        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Only a failing result is offered a repair; Pass and CannotEvaluate are not.
            return status == TelvarenValidationStatus.Fail;
        }

        protected override string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            string text = null;

            // The limits are saved first so that a hypothetical repair can put them back after the
            // text is built.
            float min = MinLimit, max = MaxLimit;

            try
            {
                if (status == TelvarenValidationStatus.Fail)
                {
                    float current = System.Convert.ToSingle(currentValue);
                    // Only the limit on the side where the current value lies outside the band is
                    // moved onto that value: with limits 9.5 to 10.5, a current 8 makes MinLimit
                    // 8. A value inside the band moves neither limit.
                    if (current < MinLimit)
                    {
                        MinLimit = current;
                    }
                    else if (current > MaxLimit)
                    {
                        MaxLimit = current;
                    }

                    // The text is read while the moved limits are in place, so it describes the
                    // repaired test.
                    text = GetActionNotText(valService);

                    if (hypothetical)
                    {
                        MinLimit = min;
                        MaxLimit = max;
                    }
                }
            }
            catch
            {
                // A conversion failure or any other exception yields null, meaning no repair text.
                text = null;
            }

            return text;
        }

        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object newValue = null;

            try
            {
                if (status == TelvarenValidationStatus.Fail)
                {
                    float current = System.Convert.ToSingle(currentValue);
                    // Clamps the current value into the band and recreates it as the current
                    // value's runtime type: with limits 9.5 to 10.5, a current 12 becomes 10.5, 8
                    // becomes 9.5 and 10 stays 10.
                    newValue = CreateRepairObject(System.Math.Min(System.Math.Max(current, MinLimit), MaxLimit), currentValue.GetType());

                    // Only a non-hypothetical repair writes the value back to the tag.
                    if (!hypothetical)
                    {
                        valService.SetValue(Tag, newValue);
                    }
                }
            }
            catch
            {
                // Any failure, including a current value that cannot convert to float, makes the
                // method return null.
                newValue = null;
            }

            return newValue;
        }
    }

    /// <summary>
    /// Passes when the tag holds a string that the RegularExpression pattern matches anywhere
    /// within it, as Regex.IsMatch does; a value of any other type fails.
    /// </summary>
    public class IsRegularExpressionMatch : TestActionWithTag
    {
        private string _regularExpression;

        public IsRegularExpressionMatch()
        {
        }

        public IsRegularExpressionMatch(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;

                object valueObj = ReadTagValue(valService);

                if (valueObj is string)
                {
                    // The pattern is compiled anew on each run; a null or malformed pattern makes
                    // the Regex constructor throw, and the general catch then leads to Fail.
                    System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(_regularExpression);

                    if (regEx.IsMatch(valueObj as string))
                    {
                        status = TelvarenValidationStatus.Pass;
                    }
                }

                return status;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("IsEquals.Execute() failure for tag {0} : {1}", Tag, ex));
            }

            return TelvarenValidationStatus.Fail;
        }

        public override string TestName
        {
            get
            {
                return Cognex.Telvaren.JobValidation.Properties.String.RegularExpressionMatch;
            }
        }

        public string RegularExpression
        {
            get
            {
                return _regularExpression;
            }

            set
            {
                _regularExpression = value;
                FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            // The pattern is shown exactly as stored, with no escaping.
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0Matches1, DisplayTag, _regularExpression);
            return text;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0DoesNotMatch1, DisplayTag, _regularExpression);
            return text;
        }
    }

    /// <summary>
    /// Passes when the tag's value, read as a number, is nonzero: true, 1 or 0.5 pass, while false
    /// or 0 fail.
    /// </summary>
    public class IsTrue : TestActionWithTag
    {
        public IsTrue()
        {
        }

        public IsTrue(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        public override string TestName
        {
            get
            {
                return Cognex.Telvaren.JobValidation.Properties.String.IsTrue;
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0IsTrue, DisplayTag);
            return text;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0IsFalse, DisplayTag);
            return text;
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            TelvarenValidationStatus status = TelvarenValidationStatus.Fail;

            try
            {
                // TruthAsFloat maps a null or unconvertible value to NaN, which the next check
                // sends to Fail.
                float value = this.TruthAsFloat(ReadTagValue(valService));

                if (!float.IsNaN(value) && !TagError)
                {
                    status = value != 0F ? TelvarenValidationStatus.Pass : TelvarenValidationStatus.Fail;
                }
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Execute: Unable to read tag {0}: {1}", Tag, ex));
                status = TelvarenValidationStatus.Fail;
            }

            return status;
        }

        protected override bool InternalRepairable(TelvarenValidationStatus status)
        {
            // Every status counts as repairable, because inverting the value flips the outcome in
            // either direction.
            return true;
        }

        /// <summary>
        /// A repair is asked for when the observed result differs from the expected outcome
        /// (status), so the value is inverted to give that outcome. With hypothetical set, the new
        /// value is only returned and not written.
        /// </summary>
        protected override object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, ITelvarenVisionValidationService valService)
        {
            object newValue = this.Invert(currentValue);

            if (!hypothetical)
            {
                valService.SetValue(Tag, newValue);
            }

            return newValue;
        }

        protected override object TestValue
        {
            get
            {
                object val = base.TestValue;

                if (val != null)
                {
                    // The Boolean flag is tested first, so a tag type carrying both flags is
                    // treated as Boolean. The unbox to int needs the base value to be a boxed int,
                    // and the float branch needs a boxed float.
                    if ((TagType & TelvarenValidationTagType.Boolean) != 0)
                    {
                        return (int)val == 0 ? false : true;
                    }
                    else if ((TagType & TelvarenValidationTagType.Float) != 0)
                    {
                        return (float)val == 0F ? false : true;
                    }
                }

                // Null and values of other tag types pass through unchanged.
                return val;
            }
        }

        /// <summary>
        /// Turns a tag value into a number for the truth test: a bool becomes 1 or 0, anything else
        /// goes through Convert.ToSingle, and null or a failed conversion gives NaN.
        /// </summary>
        private float TruthAsFloat(object val)
        {
            try
            {
                if (val == null)
                {
                    return float.NaN;
                }
                else if (val is bool)
                {
                    return (bool)val ? 1F : 0F;
                }
                else
                {
                    return System.Convert.ToSingle(val);
                }
            }
            catch
            {
                return float.NaN;
            }
        }

        /// <summary>
        /// Convert a value to its opposite.
        /// </summary>
        /// <param name="val">The value to be inverted.
        /// 
        ///     | original | after conversion |
        ///     | :------- | :--------------- |
        ///     |     true |             false |
        ///     |      0.F |               1 |
        ///     |          |                 |
        ///     |    false |              true |
        ///     |       1F |               0 |
        /// </param>
        /// <returns>An object containing the opposite value.</returns>
        private object Invert(object val)
        {
            try
            {
                if (val is bool)
                {
                    return !(bool)val;
                }
                else if (val is float)
                {
                    float f = (float)val;
                    // NaN stays NaN; any nonzero float, such as 2.5, becomes 0, and only 0 becomes
                    // 1.
                    f = float.IsNaN(f) ? f : (f == 0F ? 1F : 0F);
                    return f;
                }
                else
                {
                    // A value that is neither bool nor float is unboxed as int; any other type
                    // throws, and the catch then returns the value unchanged.
                    int i = (int)val;
                    i = (i == 0) ? 1 : 0;
                    return i;
                }
            }
            catch
            {
                return val;
            }
        }
    }

    /// <summary>
    /// Passes when the tag holds a string that begins with SubExpression. String.StartsWith(string)
    /// compares using the current culture, and a null SubExpression throws, which ends in Fail.
    /// </summary>
    public class StartsWith : TestActionWithTag
    {
        private string _subExpression;

        public StartsWith()
        {
        }

        public StartsWith(string name, string tag, ITelvarenVisionValidationService valService)
            : base(name, tag, valService)
        {
        }

        protected override TelvarenValidationStatus InternalExecute(ITelvarenVisionValidationService valService)
        {
            try
            {
                TelvarenValidationStatus status = TelvarenValidationStatus.Fail;

                object valueObj = ReadTagValue(valService);

                if (valueObj is string)
                {
                    string valueStr = valueObj as string;
                    if (valueStr.StartsWith(_subExpression))
                    {
                        status = TelvarenValidationStatus.Pass;
                    }
                }

                return status;
            }
            catch (TelvarenSymbolicTagNotFoundException ex)
            {
                TelvarenTrace.TraceWarning(string.Format("Test failure for tag {0} : {1}", Tag, ex));
                return TelvarenValidationStatus.CannotEvaluate;
            }
            catch (System.Exception ex)
            {
                TelvarenTrace.TraceWarning(string.Format("StartsWith.Execute() failure for tag {0} : {1}", Tag, ex));
            }

            return TelvarenValidationStatus.Fail;
        }

        public override string TestName
        {
            get
            {
                return Cognex.Telvaren.JobValidation.Properties.String.StartsWith;
            }
        }

        public string SubExpression
        {
            get
            {
                return _subExpression;
            }

            set
            {
                _subExpression = value;
                FireChangedEvent();
            }
        }

        public override string ToString(ITelvarenVisionValidationService valService)
        {
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0StartsWith1, DisplayTag, _subExpression);
            return text;
        }

        public override string ToNotString(ITelvarenVisionValidationService valService)
        {
            string text = string.Format(Cognex.Telvaren.JobValidation.Properties.String._0DoesNotStartWith1, DisplayTag, _subExpression);
            return text;
        }
    }

    /// <summary>
    /// Holds an ordered list of child test actions with names kept unique within the folder, and is
    /// not itself a test: Execute returns Unknown without running the children.
    /// </summary>
    public class TestActionFolder : TestAction
    {
        private List<TestAction> _actions = new List<TestAction>();

        public TestActionFolder()
        {
        }

        public TestActionFolder(string name)
            : base(name)
        {
        }

        public TestActionFolder(string name, string browseName)
            : base(name, browseName)
        {
        }

        public static string GetHardwareTestFolderBrowseName()
        {
            return Cognex.Telvaren.JobValidation.Properties.String.HardwareTests;
        }

        //properties:
        public override string TestName
        {
            get
            {
                return Cognex.Telvaren.JobValidation.Properties.String.Folder;
            }
        }

        public override string GetActionText(ITelvarenVisionValidationService valService)
        {
            return Name;
        }

        public override string GetActionNotText(ITelvarenVisionValidationService valService)
        {
            return Name;
        }


        public int Count
        {
            get
            {
                return _actions.Count;
            }
        }

        /// <summary>
        /// Gives direct list access; an index out of range throws from the list.
        /// </summary>
        public TestAction this[int index]
        {
            get
            {
                return _actions[index];
            }
        }

        /// <summary>
        /// Returns the first direct child whose Name exactly equals the given name, or null; nested
        /// folders are not searched.
        /// </summary>
        public TestAction this[string name]
        {
            get
            {
                TestAction ret = null;

                foreach (TestAction myAction in _actions)
                {
                    if (myAction.Name.Equals(name))
                    {
                        ret = myAction;
                        break;
                    }
                }

                return ret;
            }
        }

        public TestAction[] Actions
        {
            get
            {
                // Returns a fresh array, so changing it does not change the folder.
                return _actions.ToArray();
            }

            set
            {
                // Detaches every current child, then adds each new one through Add, so duplicates
                // are dropped and clashing names get numbered suffixes.
                Clear();

                if (value != null)
                {
                    foreach (TestAction action in value)
                    {
                        Add(action);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps each IsLessOrEqualThan or IsGreaterOrEqualThan child for an IsLessThanOrEqual or
        /// IsGreaterThanOrEqual built from it at the same index. Then every child, subfolders
        /// included, runs its own cleanup.
        /// </summary>
        public override void CleanupAfterLoad()
        {
            base.CleanupAfterLoad();

            for (int ii = 0; ii < _actions.Count; ii++)
            {
                IsLessOrEqualThan le = _actions[ii] as IsLessOrEqualThan;
                if (le != null)
                {
                    TestAction test = new IsLessThanOrEqual(le);
                    // Removing before inserting takes the old child out of the list, so a
                    // replacement with the same name is not renamed for clashing with the item it
                    // replaces.
                    this.RemoveAt(ii);
                    this.Insert(ii, test);
                }
                // This check reads the list again, so it sees the child that may have just been
                // inserted at this index.
                IsGreaterOrEqualThan ge = _actions[ii] as IsGreaterOrEqualThan;
                if (ge != null)
                {
                    TestAction test = new IsGreaterThanOrEqual(ge);
                    this.RemoveAt(ii);
                    this.Insert(ii, test);
                }
                _actions[ii].CleanupAfterLoad();
            }
        }

        /// <summary>
        /// The name and browse name variants format the same resource string, so for a given
        /// variant they are equal.
        /// </summary>
        internal static string GetLimitTestFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String._0LimitTests, variant);
        }

        internal static string GetLimitTestFolderBrowseName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String._0LimitTests, variant);
        }

        internal static string GetDefectTestFolderName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String._0DefectTests, variant);
        }

        internal static string GetDefectTestFolderBrowseName(string variant)
        {
            return string.Format(Cognex.Telvaren.JobValidation.Properties.String._0DefectTests, variant);
        }

        // functions:
        public override TelvarenValidationStatus Execute(ITelvarenVisionValidationService valService, ITelvarenUserCredentials userInfo)
        {
            return TelvarenValidationStatus.Unknown;
        }

        /// <summary>
        /// Checks this folder's own Path first, then searches the children depth-first in list
        /// order and returns the first match, or null.
        /// </summary>
        public override TestAction FindByPath(string path)
        {
            TestAction ret = base.FindByPath(path);

            if (ret == null)
            {
                foreach (TestAction myAction in _actions)
                {
                    ret = myAction.FindByPath(path);
                    if (ret != null)
                    {
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Looks only at direct children and returns the first one whose BrowseName is exactly
        /// equal, or null.
        /// </summary>
        public TestAction FindByBrowseName(string name)
        {
            TestAction ret = null;

            foreach (TestAction myAction in _actions)
            {
                if (myAction.BrowseName.Equals(name))
                {
                    ret = myAction;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// An action already in the list is ignored. Otherwise its Name is replaced by the unique
        /// form from AdjustName before it is appended and given this folder as Parent. When
        /// AdjustName finds no free name, the action is not added and keeps its name and Parent.
        /// </summary>
        public void Add(TestAction testAction)
        {
            if (!_actions.Contains(testAction))
            {
                string adjName = AdjustName(testAction.Name);
                if (adjName != null)
                {
                    testAction.Name = adjName;
                    _actions.Add(testAction);

                    testAction.Parent = this;
                }
            }
        }

        /// <summary>
        /// Follows the same rules as Add but inserts at index; an index beyond Count throws from
        /// the list after the name has already been changed.
        /// </summary>
        public void Insert(int index, TestAction testAction)
        {
            if (!_actions.Contains(testAction))
            {
                string adjName = AdjustName(testAction.Name);
                if (adjName != null)
                {
                    testAction.Name = adjName;
                    _actions.Insert(index, testAction);
                    testAction.Parent = this;
                }
            }
        }

        public int IndexOf(TestAction testAction)
        {
            return _actions.IndexOf(testAction);

        }

        /// <summary>
        /// Detaches the child by clearing its Parent; when the action is not a direct child it
        /// returns false and changes nothing.
        /// </summary>
        public bool Remove(TestAction testAction)
        {
            bool ret = false;

            if (_actions.Contains(testAction))
            {
                string myPath = testAction.Path;
                ret = _actions.Remove(testAction);

                testAction.Parent = null;
            }

            return ret;
        }

        /// <summary>
        /// An out-of-range index throws from the list before anything is removed.
        /// </summary>
        public void RemoveAt(int index)
        {
            TestAction testAction = _actions[index];
            if (testAction != null)
            {
                Remove(testAction);
            }
        }

        public void Clear()
        {
            // Walks from the end because each Remove shrinks the list.
            for (int ii = _actions.Count - 1; ii >= 0; ii--)
            {
                Remove(_actions[ii]);
            }
        }

        /// <summary>
        /// Returns baseName if no child uses it, else the first free name from baseName_1 through
        /// baseName_99: with Test and Test_1 taken, it gives Test_2. If all 100 tries are taken it
        /// returns null. Names are compared with exact, case-sensitive Equals.
        /// </summary>
        private string AdjustName(string baseName)
        {
            string newName = baseName;
            bool conflict = true;

            for (int ii = 0; ii < 100 && conflict != false; ii++)
            {
                conflict = false;

                if (ii > 0)
                {
                    newName = string.Format("{0}_{1}", baseName, ii);
                }
                foreach (TestAction action in _actions)
                {
                    if (action.Name.Equals(newName))
                    {
                        conflict = true;
                        break;
                    }
                }
            }

            if (conflict)
            {
                newName = null;
            }

            return newName;
        }
    }
}
