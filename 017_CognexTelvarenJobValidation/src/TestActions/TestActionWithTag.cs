using System;
using System.Xml.Serialization;

using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Exceptions;

namespace Cognex.Telvaren.JobValidation.TestActions
{
    /// <summary>
    /// An internal class for a validation test that has an associated tag.  All
    /// of the concrete test implementations inherit from this class.
    /// </summary>
    public abstract class TestActionWithTag : TestAction, ITelvarenRepairableAction, ITelvarenReferencedTagAction
    {
        private string _tag;                    // the tag in use
        private Services.TelvarenValidationTagType _tagType;
        private object _tagValue;               // the value of the tag
        private bool _tagError = false;         // was there an error reading the tag?

        /// <summary>
        /// Returns a string representing the test.
        /// </summary>
        public abstract string ToString(Services.ITelvarenVisionValidationService valService);

        /// <summary>
        /// Reads and compares the readTagValue value to the user selected value.
        /// </summary>
        protected abstract TelvarenValidationStatus InternalExecute(Services.ITelvarenVisionValidationService valService);

        /// <summary>
        /// Default constructor for the TestActionWithTag class.
        /// </summary>
        public TestActionWithTag() : base() { }

        /// <summary>
        /// Creates a new test with the specified name and symbolic tag.
        /// </summary>
        public TestActionWithTag(string name, string symbolicTag, Services.ITelvarenVisionValidationService valService)
            : base(name)
        {
            _tag = symbolicTag;
            UpdateTagType(valService);
        }

        /// <summary>
        /// Returns a newly created test state object based on the information
        /// in the supplied TestState.
        /// </summary>
        public TestActionWithTag(TestActionWithTag original)
            : base(original)
        {
            Tag = original.Tag;
        }

        /// <summary>
        /// Gets the test action text.
        /// </summary>
        public override string GetActionText(Services.ITelvarenVisionValidationService valService)
        {
            return (string.Format(Properties.String.Verify0, ToString(valService)));
        }

        /// <summary>
        /// Gets the not text version of the command. (Issue not  mimics work done
        /// done by automatic repair.)
        /// </summary>
        public override string GetActionNotText(Services.ITelvarenVisionValidationService valService)
        {
            return (string.Format(Properties.String.Verify0,  ToNotString(valService)));
        }

        /// <summary>
        /// Gets a contextual display version of the tag name. Intended for use
        /// where the tag name is embedded into a string.  See 
        /// <see cref="TelvarenValidationTags.GetDisplayTag"/>. 
        /// </summary>
        public string DisplayTag
        {
            get
            {
                return TelvarenValidationTags.GetDisplayTag(this.Tag);
            }
        }

        /// <summary>
        /// Gets or sets the symbolic tag of the test.
        /// </summary>
        public string Tag
        {
            get { return _tag; }
            set 
            {
                if (_tag != value)
                {
                    _tag = value;
                    // The tag type is reset to Unknown because it belonged to the old tag.
                    // UpdateTagType runs again on the next read or execute.
                    _tagType = Services.TelvarenValidationTagType.Unknown;
                    FireChangedEvent(); 
                }
            }
        }

        /// <summary>
        /// Gets the tag type.
        /// </summary>
        [XmlIgnore]
        public Services.TelvarenValidationTagType TagType
        {
            get { return _tagType; }
            set { _tagType = value; }
        }

        /// <summary>
        /// For managed apps only, this is only for LocalTags.  GetValue() requires
        /// an app running.
        /// </summary>
        /// <returns></returns>
        public object GetCurrentTagValue(Services.ITelvarenVisionValidationService valService, out bool error)
        {
            try
            {
                // The service sets error before this check. If the call throws, error is assigned
                // in the catch block instead.
                object value = valService.GetValue(this.Tag, out error);

                if (error)
                    value = null;

                return value;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetCurrentTagValue: Unable to read tag {0}: {1}", this.Tag, e));

                // Because the constraint requires error to be set, here we set error
                // to true so the caller knows the read failed and the value returned is null.
                error = true;
            }

            return null;
        }

        /// <summary>
        /// Creates the float representing the value of the tag. The float must
        /// be created before getting the enumerated value.
        /// </summary>
        public float GetFloat(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                float valueF = float.NaN;
                object value = this.ReadTagValue(valService);
                // A read error gives null, which becomes NaN, the same result as any other
                // failure.
                if (value != null)
                    valueF = Convert.ToSingle(value);
                             
                return valueF;
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                // A missing tag is rethrown so the caller can report CannotEvaluate. Every other
                // failure is logged and gives a fallback value.
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetFloat: Unable to read tag {0}: {1}", this.Tag, e));
            }

            return Single.NaN;
        }

        /// <summary>
        /// Creates the integer representing the value of the tag. The int must
        /// be created before getting the enumerated display value.
        /// </summary>
        public float GetInt(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // The direct unbox throws for a null value or a non-int type, for example a
                // Single. The catch below then returns 0.
                int valueI = (int)this.ReadTagValue(valService);
                return valueI;
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetInt: Unable to read tag {0}: {1}", this.Tag, e));
            }

            return default(int);
        }

        /// <summary>
        /// Returns the String value of the tag.
        /// </summary>
        public string GetString(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // The cast succeeds for null, so a read error gives null rather than going to the
                // catch block.
                string valueS = (string)this.ReadTagValue(valService);
                return valueS;
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetString: Unable to read tag {0}: {1}", this.Tag, e));
            }

            return default(string);
        }

        /// <summary>
        /// Returns whether the tag is true or false.
        /// </summary>
        public bool GetBool(Services.ITelvarenVisionValidationService valService)
        {
            try
            {
                // Convert.ToBoolean(null) gives false, so a read error looks the same as a false
                // tag.
                bool valueBool = Convert.ToBoolean(this.ReadTagValue(valService));
                return valueBool;
            }
            catch (TelvarenSymbolicTagNotFoundException)
            {
                throw;
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetBool: Unable to read tag {0}: {1}", this.Tag, e));
            }

            return false;
        }

        /// <summary>
        /// Returns the the current tag type and display value.
        /// </summary>
        /// <returns>The tag type and the display value.</returns>
        public String GetCurrentTagValueString(Services.ITelvarenVisionValidationService valService)
        {
            bool error;

            try 
            {
                UpdateTagType(valService);
                object tagValue = valService.GetValue(Tag, out error);
                // GetDisplayValue runs before the error check, so it is passed the raw value even
                // when the read failed.
                object displayValue = valService.GetDisplayValue(Tag, tagValue);

                if (error)
                {
                    return "#ERR";
                }
                else if (displayValue is Single)
                {
                    // Single values are shown with three decimals, for example 1.5f as "1.500".
                    return string.Format("{0:f3}", (Single)displayValue);
                }
                else
                {
                    return string.Format("{0}", displayValue);
                }
            }
            catch (Exception e)
            {
                TelvarenTrace.TraceWarning(string.Format("GetCurrentTagValueString: Unable to read tag {0}: {1}", this.Tag, e));
            }

            return null;
        }

        /// <summary>
        /// Reads the value inside the current tag.
        /// </summary>
        public object ReadTagValue(Services.ITelvarenVisionValidationService valService)
        {
            UpdateTagType(valService);
            // The read error is stored in _tagError and later exposed as TagError. It is
            // overwritten on every read.
            _tagValue = valService.GetValue(Tag, out _tagError);

            // A read with an error always gives null, so callers can test for null or check
            // TagError.
            if (_tagError)
                _tagValue = null;

            return _tagValue;
        }

        /// <summary>
        /// This is a virtual method intended to be overriden with changes in the
        /// underlying test class.  Thus, do not make this method nonvirtual without seriously considering the impact.
        /// </summary>
        public virtual string ToNotString(Services.ITelvarenVisionValidationService valService)
        {
            return string.Format(Properties.String.Not0, ToString(valService));            
        }

        /// <summary>
        /// Gets whether or not the tag has an error.
        /// </summary>
        public bool TagError
        {
            get { return _tagError; }
        }

        #region ITelvarenValidationTestAction Members

        /// <summary>
        /// Executes the test.
        /// </summary>
        /// <param name="valService">The validation service object</param>
        public sealed override TelvarenValidationStatus Execute(Services.ITelvarenVisionValidationService valService, Services.ITelvarenUserCredentials userInfo)
        {
            // Refreshes the tag type before every run because Tag may have changed since the last
            // run.
            UpdateTagType(valService);

            return InternalExecute(valService);
        }

        #endregion

        #region ITelvarenValidationTest Members

        public override string GetTextFor(TelvarenValidationStatus expectedOutcome, Services.ITelvarenVisionValidationService valService)
        {
            // A case-insensitive comparison. When the name is only the tag, the generated action
            // text is used in place of the name.
            bool nameDiffersFromTag = String.Compare(this.Name, this.Tag, true) != 0;
            switch (this.TestsFor)
            {
                case TestUsage.Defect:
                    switch (expectedOutcome)
                    {
                        case TelvarenValidationStatus.Pass:
                            return string.Format(Properties.String.Verify0Occurs, Name);
                        case TelvarenValidationStatus.Fail:
                            return string.Format(Properties.String.Verify0DoesNotOccur, Name);
                        case TelvarenValidationStatus.CannotEvaluate:
                            return string.Format(Properties.String.Verify0CannotBeRun, Name);

                        default:
                            return GetActionText(valService);
                    }
                case TestUsage.ValueCheck:
                    switch (expectedOutcome)
                    {
                        case TelvarenValidationStatus.Pass:
                            {
                                if (nameDiffersFromTag)
                                {
                                    return string.Format(Properties.String.Verify0, Name);
                                }
                                else
                                {
                                    return this.GetActionText(valService);
                                }
                            }

                        case TelvarenValidationStatus.Fail:
                            {
                                if (nameDiffersFromTag)
                                {
                                    return string.Format(Properties.String.VerifyThat0IsInvalid, this.Name);
                                }
                                else
                                {
                                    return string.Format(Properties.String.Verify0Fails, GetActionText(valService));
                                }
                            }

                        case TelvarenValidationStatus.CannotEvaluate:
                            {
                                if (nameDiffersFromTag)
                                {
                                    return string.Format(Properties.String.Verify0CannotBeRun, Name);
                                }
                                else
                                {
                                    return string.Format(Properties.String.Verify0CannotBeRun, GetActionText(valService));
                                }
                            }
                        default:
                            return string.Format(Properties.String.Verify0, GetActionText(valService));
                    }
                default:
                    switch (expectedOutcome)
                    {
                        case TelvarenValidationStatus.Pass:
                            return GetActionText(valService);

                        case TelvarenValidationStatus.Fail:
                            return GetActionNotText(valService);

                        case TelvarenValidationStatus.CannotEvaluate:
                            // This calls the parameterless object.ToString, not the service
                            // overload, so the text contains the type name rather than the test
                            // description.
                            return string.Format(Properties.String.Verify0CannotBeRun, ToString());
                        default:
                            return GetActionText(valService);
                    }
            }
        }

        #endregion

        #region ITelvarenValidationTestAction Members

        string ITelvarenReferencedTagAction.SymbolicTag
        {
            get { return _tag; }
        }

        object ITelvarenReferencedTagAction.TestValue
        {
            get
            {
                return this.TestValue;
            }
        }

        object ITelvarenReferencedTagAction.GetDisplayableTestValue(Services.ITelvarenVisionValidationService valService)
        {
            if (valService != null)
                return valService.GetDisplayValue(_tag, this.TestValue);
            
            return TestValue;
        }

        #endregion


        #region ITelvarenValidationTestRepair Members

        bool ITelvarenRepairableAction.Repairable(TelvarenValidationStatus status)
        {
            // Don't allow repairs of read-only tags.
            if ((TagType & Services.TelvarenValidationTagType.ReadOnly) == Services.TelvarenValidationTagType.ReadOnly)
                return false;

            // Don't allow repairs if the status equals Unknown or CannotEvaluate.
            if (status == TelvarenValidationStatus.Unknown || 
                status == TelvarenValidationStatus.CannotEvaluate )
                return false;

            return InternalRepairable(status);

        }
        bool ITelvarenRepairableAction.TestIsRepairable(TelvarenValidationStatus status)
        {
            // Unlike Repairable, this skips the ReadOnly and status checks and asks the subclass
            // only.
            return InternalRepairable(status);

        }

        bool ITelvarenRepairableAction.TagIsRepairable(TelvarenValidationStatus status)
        {
            // The tag can be repaired only if the subclass allows it and the tag type is writable
            // (no ReadOnly bit).
            return InternalRepairable(status) && ((TagType & Services.TelvarenValidationTagType.ReadOnly) == 0);

        }
        string ITelvarenRepairableAction.RepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {
            return InternalRepairTestAction(currentValue, status, hypothetical, valService);
        }

        object ITelvarenRepairableAction.RepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {

            // Non-writable tags return null before the subclass is asked, so nothing is written.
            if ((TagType & Services.TelvarenValidationTagType.ReadOnly) != 0)
                return null;

            object result = null;
            
            try
            {
                result = InternalRepairTagValue(currentValue, status, hypothetical, valService);
            }
            catch (TelvarenNotConnectedException)
            {
                // GetDisplayValue requires a connection to the machine
                // SetRepairDescriptionAndValue calls GetTestValuesString which calls this method
                // which calls GetDisplayValue. If no connection exists return null for RepairTagValue
                return null;
            }

            // The returned value is converted for display. Without a service the raw value is
            // returned.
            if (valService != null)
                return valService.GetDisplayValue(_tag, result);
            else
                return result;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Refreshes the tag type from the validation service.
        /// </summary>
        protected void UpdateTagType(Services.ITelvarenVisionValidationService valService)
        {

            // With a null service the last known type is kept.
            if (valService != null)
                _tagType = valService.GetTagType(_tag);
            

        }

        /// <summary>
        /// Indicates whether this test is repairable.
        /// The passed in status indicates what status
        /// would normally be taken (pass, fail, cannotevaluate, unknown) Typically returns true if the passed in status is pass.
        /// Note that repairable actions will have the tag name in the full Name and BrowseName of the test
        /// in this case, techniques to convert to a state machine condition expecting the state to have
        /// the tag name in the name will work.
        ///
        //  **This has implications for repairing a READ ONLY value or a device state value that normally pass,
        /// namely, you cannot repair a readonly value to test pass, because you can't make it occur by setting it exactly
        /// to a pass. It is possible  to be repairable for cannotevaluate or fail, though
        /// anomalies occur with cannotevaluate such as repair causing fail.
        /// One could make it repairable for cannotevaluate or fail.
        /// For similar reasons, a fail check of whether a value is out of limits would not generally be
        /// repairable, because anything out of limits could be repaired using those limits (fail all but pass)
        /// </summary>
        protected virtual bool InternalRepairable(TelvarenValidationStatus status)
        {
            // default behavior is to not repair, this is to be implemented on a child-by-child basis
            return false;
        }

        /// <summary>
        /// Called to repair the current test.
        /// </summary>
        /// <param name="currentValue">The current value of the test extracted from the machine values.</param>
        /// <param name="status">Row status reported by the machine.</param> 
        /// <param name="hypothetical">Indicates whether the test should actually be repaired or whether it is to just note what would be repaired in the description. </param> 
        /// <returns>The description of the repair.</returns>
        protected virtual string InternalRepairTestAction(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {
            return null;
        }

        /// <summary>
        /// This is a virtual method intended to be overriden with changes in the
        /// underlying test class.
        /// </summary>
        /// <param name="currentValue"></param>
        /// <param name="status"></param>
        /// <param name="hypothetical"></param>
        /// <returns></returns>
        protected virtual object InternalRepairTagValue(object currentValue, TelvarenValidationStatus status, bool hypothetical, Services.ITelvarenVisionValidationService valService)
        {
            return null;
        }

        /// <summary>
        /// Returns the value that will be compared against the tag values. This can differ
        /// from the underlying stored value.  
        /// </summary>
        /// <remarks>
        /// Same value as GetDisplayValue(Tag, TestValue). This must not be called
        /// from the constructor, and should not be used to set test values.
        /// </remarks>
        protected virtual object TestValue
        {
            get
            {
                // The base returns the value from the last read, or null before any read.
                return _tagValue;
            }
        }

        /// <summary>
        /// Creates an object of type targetType with the same value as rawRepairObject.
        /// </summary>
        /// <param name="rawRepairObject">The value to represent.</param>
        /// <param name="targetType">The object type that should be used to represent the object.</param>
        /// <returns></returns>
        /// <remarks>rawRepairObject has type float after being
        /// read from the tag, so we must convert rawRepairObject back to its s raw
        /// state (for example, int) before SetValue can be called.
        /// Strings need to be sent back as strings.</remarks>
        protected object CreateRepairObject(object rawRepairObject, Type targetType)
        {
            if (rawRepairObject == null)
            {
                return null;
            }

            if (targetType == typeof(string))
            {
                return rawRepairObject.ToString();
            }

            // Only a float holding a whole number is turned back into an int. For example, 4.0f
            // becomes 4, and 4.5f is returned unchanged as a float.
            if (targetType == typeof(Int32) && rawRepairObject.GetType() == typeof(Single))
            {
                float readValue = (float)rawRepairObject;
                float rounded = (float)Math.Round(readValue);
                if (readValue == rounded)
                {
                    return (int)rounded;
                }
            }

            return rawRepairObject;
        }

        #endregion protected methods
    }
}
