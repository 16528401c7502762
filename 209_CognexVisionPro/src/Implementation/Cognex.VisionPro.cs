namespace Cognex.VisionPro.Implementation
{
    #region Namespace Imports

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using System.Text;
    using System.Xml.Serialization;
	using System.Configuration;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
	using Microsoft.IO;
    
    #endregion

    /// <summary>
    /// <para>CogChangedEventSuspender can be used to automatically call SuspendChangedEvent and ResumeChangedEvent around 
    /// operations where you wish to assign to several SuspendableObjects properties or call several methods which can raise
    /// Changed events. With CogChangedEventSuspender, only one Changed event is raised, when the CogChangedEventSuspender 
    /// is disposed (which should be done with a using statement)</para>
    /// <para>Here is an example of using a changed event suspender:</para>
    /// <code>
    ///   CogPointMarker a=new CogPointMarker();
    ///   using (new CogChangedEventSuspender(a))
    ///   {
    ///     CogGraphicColorConfigurationSetConstant s=new CogGraphicColorConfigurationSetConstant();
    ///     a.Color=CogColorConstants.Magenta;
    ///     a.Configuration=s;
    ///     a.FinalColor=CogColorConstants.Red;
    ///     a.HighlightColor=CogColorConstants.Green;
    ///     a.HighlightFillColor=CogColorConstants.White;
    ///     a.Interactive=false;
    ///     a.Name="ChangedEventSuspenderExampleName";
    ///     a.X=30;
    ///     a.Y=40;
    ///   }
    /// </code>
    /// </summary>
    public sealed class CogChangedEventSuspender : IDisposable
    {
        /// <summary>
        /// Both the constructor's suspend and Dispose's resume go to this same object.
        /// </summary>
        private readonly ICogChangedEvent SuspendableObject_;
        private bool IsDisposed_ = false;

        /// <summary>
        /// Dispose is called from the "using" block. 
        /// </summary>
        public void Dispose()
        {
            if (!IsDisposed_)
            {
                // With a null object nothing was suspended, so nothing is resumed and the flag
                // stays false.
                if (SuspendableObject_ != null)
                {
                    // The flag is set before resuming, so a second Dispose does not resume again,
                    // even if the resume call throws. Each suspender resumes at most once,
                    // matching the single suspend in its constructor.
                    IsDisposed_ = true;
                    SuspendableObject_.ResumeAndRaiseChangedEvent();
                }
            }
        }

        /// <summary>
        /// Suspends the SuspendableObject from firing events until the current "using" block ends.
        /// </summary>
        /// <param name="SuspendableObject">The event-firing suspendable object to suspend. Usually should be 
        /// "this".  It is safe if SuspendableObject is null; this should help when converting 
        /// existing code that has a  direct call to SuspendChangedEvent()/ResumeAndRaiseChangedEvent() 
        /// where the coder forgot to protect against the case where SuspendableObject is null.</param>
        public CogChangedEventSuspender(ICogChangedEvent SuspendableObject)
        {
            SuspendableObject_ = SuspendableObject;

            // Suspending in the constructor makes the using block's Dispose the matching resume.
            // The null check lets callers pass a possibly null object without guarding it
            // themselves.
            if (SuspendableObject_ != null)
                SuspendableObject.SuspendChangedEvent();
        }
    }

    #region CogParseGenericAQN class
    /// <summary>
    /// This class parses an assemblyQualifiedType name, checks whether it is a generic type, and if 
    /// so, parses out the AQNS of the type parameter strings.
    /// This is an alternative to the .Net method System.Reflection.MemberInfo.ReflectedType.AssemblyQualifiedName
    /// which does not handle assembly version numbers and changes due to resource files missing or present.
    /// </summary>
    [Obsolete("CogParseGenericAQN is obsolete and will be removed in a future release")]
        public class CogParseGenericAQN
    {
        private string mTypeName;
        private int mNumParams;
        private string[] mGenericParams;
        private bool mIsPartialGeneric;
        private string mAQN = "";

        /// <summary>
        /// The constructor parses an AQN, and assigns result strings to the public properties
        /// </summary>
        /// <param name="assemblyQualifiedTypeName">assemblyQualifiedTypeName to be parsed.</param>
        public CogParseGenericAQN(string assemblyQualifiedTypeName)
        {
            mAQN = assemblyQualifiedTypeName;
            ParseAQN(mAQN);
        }

        /// <summary>
        /// If the parsed AQN is a generic type, this is the name just of the main type
        /// </summary>
        public string TypeName
        {
            get
            {
                return mTypeName;
            }
        }

        /// <summary>
        /// If the parsed AQN is a generic type, this is the number of generic parameters
        /// </summary>
        public int NumParams
        {
            get
            {
                return mNumParams;
            }
        }

        /// <summary>
        /// If the parsed AQN is a generic type, this is the array strings of the AssemblyQualifiedTypeName 
        /// of each generic parameter. This property is only assigned if IsPartialGeneric is false (that is, 
        /// the AQN has already parsed to the closing brace).
        /// </summary>
        public string[] GenericParams
        {
            get
            {
                return mGenericParams;
            }
        }

        /// <summary>
        /// Indicates if the parsed AQN is incomplete.  This practically happens when type parameters begin (open brace)
        /// and ends (closing brace) on a line different from the line on which the generic object is declared.  
        /// VB.Net code-generation places these types of declarations.
        /// </summary>
        public bool IsPartialGeneric
        {
            get
            {
                return mIsPartialGeneric;
            }
        }

        // parse the result into information that is more easily accessed
        private void ParseAQN(string aQN)
        {
            StringBuilder simpleTypeName = new StringBuilder();
            StringBuilder numParamStr = new StringBuilder();
            StringBuilder[] extractedSimpleParams = null;

            CogAQNParserStateConstants parseState = CogAQNParserStateConstants.Start;
            // these variables hold state info across different parse states
            int numParams = -1;
            // numParams stays -1 unless an opening brace starts a parameter list. NumParams
            // reports this value.
            int paramIndex = -1;
            int braceCnt = 0;
            for (int i = 0; i < aQN.Length; i++)
            {
                // Brace depth is updated before the state switch, so every state sees a count that
                // already includes the current character. An opening brace reads as depth 1 or
                // more, and a closing brace reads as one less than before it.
                if (IsOpen(aQN, i)) ++braceCnt;
                if (IsClose(aQN, i)) --braceCnt;

                switch (parseState)
                {
                    case CogAQNParserStateConstants.Start:
                        simpleTypeName.Append(aQN[i]);
                        if (IsTickMark(aQN, i))
                            parseState = CogAQNParserStateConstants.ExtractNumParams;
                        break;

                    case CogAQNParserStateConstants.ExtractNumParams:
                        if (char.IsDigit(aQN[i]))
                        {
                            simpleTypeName.Append(aQN[i]);
                            numParamStr.Append(aQN[i]);

                            // check for special VB case of a generic type parameter with nothing 
                            // inside it -- |`1[] -- thanks autogenerated code writer
                            if (i == (aQN.Length - 1))
                                mIsPartialGeneric = true;
                            else if (!char.IsDigit(aQN[i + 1]) && !IsOpen(aQN, i + 1))
                            {
                                mIsPartialGeneric = true;
                                parseState = CogAQNParserStateConstants.FinishingUp;
                            }
                        }
                        else if (IsOpen(aQN, i))
                        {
                            // The brace may not be the last character, for the same ordering
                            // reason: the next check looks one character past it.
                            if (i == (aQN.Length - 1))
                                throw new CogParseAQNException();
                            // special case for partial generics that get C# codegen because there is no generic parameter, brace 
                            // is followed by comma in VB -- |`1,...,  ;  in C# it ends up as  |`1]...,  and is a valid simple type.
                            if (IsChar(aQN, i + 1, ',') || IsChar(aQN, i + 1, ']') || IsChar(aQN, i + 1, '*'))
                            {
                                mIsPartialGeneric = true;
                                simpleTypeName.Append(aQN[i]);
                                parseState = CogAQNParserStateConstants.FinishingUp;
                            }
                            else
                            {
                                // numParamStr holds only the digits after the tick mark, so
                                // "Foo`12[" gives 12. One builder is made per declared parameter.
                                // paramIndex advances at each separator, and the last parameter
                                // switches to FinishingUp, so anything after it goes to TypeName.
                                numParams = int.Parse(numParamStr.ToString());
                                paramIndex = 0;
                                extractedSimpleParams = new StringBuilder[numParams];
                                for (int j = 0; j < numParams; j++)
                                    extractedSimpleParams[j] = new StringBuilder();
                                parseState = CogAQNParserStateConstants.StartExtractingNewParam;
                            }
                        }
                        else // must be a digit or opening brace to enter a valid state
                            throw new CogParseAQNException();
                        break;

                    case CogAQNParserStateConstants.StartExtractingNewParam:
                        // The first character of a parameter decides its form. An opening brace
                        // starts a bracketed assembly-qualified parameter, and the brace itself is
                        // not copied. Anything else starts a plain type name, and that character
                        // is kept.
                        if (IsOpen(aQN, i)) // new AQN
                            parseState = CogAQNParserStateConstants.ExtractingAQNParam;
                        else // simple type
                        {
                            extractedSimpleParams[paramIndex].Append(aQN[i]);
                            parseState = CogAQNParserStateConstants.ExtractingSimpleParam;
                        }
                        break;

                    case CogAQNParserStateConstants.ExtractingAQNParam:
                        // The closing brace that drops depth back to 1 ends a bracketed parameter
                        // and is not copied, just as its opening brace was not. The stored
                        // parameter therefore has no surrounding brackets: "List`1[[System.Int32,
                        // mscorlib]], mscorlib" stores "System.Int32, mscorlib".
                        if (IsClose(aQN, i) && (braceCnt == 1))
                            parseState = CogAQNParserStateConstants.ExtractingSimpleParam;
                        else
                            extractedSimpleParams[paramIndex].Append(aQN[i]);
                        break;

                    case CogAQNParserStateConstants.ExtractingSimpleParam:
                        {
                            // && binds tighter than ||. A parameter ends at the closing brace that
                            // brings depth back to 0, which ends the whole list, or at a comma at
                            // depth 1, which separates top-level arguments. Commas inside a
                            // bracketed parameter sit at depth 2 and stay in that parameter's
                            // text.
                            bool IsNextParam = IsClose(aQN, i) && braceCnt == 0 || IsChar(aQN, i, ',') && braceCnt == 1;
                            bool IsLastParam = (paramIndex == (numParams - 1));
                            if (IsNextParam)
                            {
                                if (IsLastParam)
                                    parseState = CogAQNParserStateConstants.FinishingUp;
                                else
                                {
                                    parseState = CogAQNParserStateConstants.StartExtractingNewParam;
                                    paramIndex++;
                                }
                            }
                            else
                                extractedSimpleParams[paramIndex].Append(aQN[i]);
                        }
                        break;

                    case CogAQNParserStateConstants.FinishingUp:
                        simpleTypeName.Append(aQN[i]);
                        break;

                    default:
                        throw new Exception("");
                } // end switch
            } // end for index

            mTypeName = simpleTypeName.ToString();
            mNumParams = numParams;
            // GenericParams is filled only for complete generic names and stays null when
            // IsPartialGeneric is true.
            if (!mIsPartialGeneric && mNumParams >= 0)
            {
                mGenericParams = new string[mNumParams];
                for (int i = 0; i < mNumParams; i++)
                    mGenericParams[i] = extractedSimpleParams[i].ToString();
            }
        }

        private static bool IsTickMark(string testString, int index)
        {
            return IsChar(testString, index, '`');
        }

        private static bool IsOpen(string testString, int index)
        {
            return IsChar(testString, index, '[');
        }

        private static bool IsClose(string testString, int index)
        {
            return IsChar(testString, index, ']');
        }

        /// <summary>
        /// Tests the character at index against searchChar, and treats it as escaped (no match)
        /// when the character before it is a backslash. Index 0 never matches because there is no
        /// character before it, so a leading '[', ']' or '`' is ignored. Callers must keep index
        /// below the string length, because Substring reads both index-1 and index.
        /// </summary>
        private static bool IsChar(string testString, int index, char searchChar)
        {
            if (index == 0)
                return false;

            string sub = testString.Substring(index - 1, 2);
            return (sub[1] == searchChar) && !(sub[0] == '\\');
        }

        /// <summary>
        /// This parses a string (typically an AQN from the above class) to extract the assembly name
        /// The AQN syntax is 
        ///    &lt;APAssemblyQualifiedName&gt;  ::= &lt;TypeName&gt; ',' &lt;AssemblyName&gt;
        /// and is described in the .Net documentation for the .Net method System.Reflection.MemberInfo.ReflectedType.AssemblyQualifiedName
        /// </summary>
        /// <param name="aQN">The assemblyQualifiedTypeName string, typically as provided by the .Net method.</param>
        /// <returns>The AssemblyName portion of the parsed string. if no portion is found then this returns the empty
        /// string.</returns>
        public static string GetAssemblyName(string aQN)
        {
            // find first unbraced comma
            int idx = IndexOfFirstComma(aQN);

            // An empty string, or a name with no comma outside braces, has no assembly part.
            if (idx == -1)
                return "";

            // The substring starts just after the comma, and Trim removes the leading space, so
            // "A.B, Asm" gives "Asm". Trim also drops trailing commas and spaces.
            string retVal = aQN.Substring(idx);
            // chop off the comma and any spaces
            retVal = retVal.Trim(new char[] { ',', ' ' });
            return retVal;
        }

        /// <summary>
        /// This parses a string (typically an AQN from the ParseAQN class, above) to extract the type name
        /// The AQN syntax is 
        ///    &lt;APAssemblyQualifiedName&gt;  ::= &lt;TypeName&gt; ',' &lt;AssemblyName&gt;
        /// and is described in the .Net documentation for the .Net method System.Reflection.MemberInfo.ReflectedType.AssemblyQualifiedName
        /// </summary>
        /// <param name="aQN">The AssemblyQualifiedName from the .Net method MemberInfo.ReflectedType.AssemblyQualifiedName</param>
        /// <returns>The TypeName portion of the AQN.</returns>
        public static string GetTypeName(string aQN)
        {
            // find index of first unbraced comma
            int idx = IndexOfFirstComma(aQN);

            if (idx == -1)
                return aQN;

            // The substring ends one past the comma, so it includes the comma, which Trim then
            // removes: "A.B, Asm" gives "A.B". With no comma, the whole input is returned
            // untrimmed.
            string retVal = aQN.Substring(0, IndexOfFirstComma(aQN));
            retVal = retVal.Trim(new char[] { ',', ' ' });
            return retVal;
        }

        private static int IndexOfFirstComma(string aqn)
        {
            int idxOfFirstUnbracedComma = -1;
            int numBraces = 0;
            for (int i = 0; i < aqn.Length; i++)
            {
                // Braces are counted through IsChar, so escaped braces leave the depth unchanged
                // and a brace at index 0 is not counted.
                if (IsOpen(aqn, i)) ++numBraces;
                else if (IsClose(aqn, i)) --numBraces;

                if ((aqn[i] == ',') && (numBraces == 0))
                {
                    // Returns the position one past the comma, not the comma itself, and -1 when
                    // there is no comma outside braces. For "A.B, Asm" the comma is at 3, so 4 is
                    // returned. Commas inside generic argument brackets are skipped by depth.
                    idxOfFirstUnbracedComma = i + 1;
                    break;
                }
            }

            return idxOfFirstUnbracedComma;
        }

        private enum CogAQNParserStateConstants
        {
            Start = 1,
            ExtractNumParams,
            StartExtractingNewParam,
            ExtractingSimpleParam,
            ExtractingAQNParam,
            FinishingUp
        }
    }
    #endregion

    #region class CogRangeAttribute
    /// <summary>
    /// Abstract baseclass for any attribute that assigns ranges to properties
    /// <see cref="CogRangeIntAttribute"/>
    /// <see cref="CogRangeDoubleAttribute"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public abstract class CogRangeAttribute : Attribute
    {
        /// <summary>
        /// internal use only
        /// </summary>
        protected CogRangeAttribute()
        {
        }
    }
    #endregion

    #region class CogRangeDoubleAttribute
    /// <summary>
    /// Used to decorate a double property to create a range of allowable values.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CogRangeDoubleAttribute : CogRangeAttribute
    {
        CogRange<double> range;

        /// <summary>
        /// The property is allowed to values of the inclusive range "min &lt;= double &lt;= max"
        /// </summary>
        /// <param name="min">Minimum allowable property value.</param>
        /// <param name="max">Maxiumum allowable property value.</param>
        public CogRangeDoubleAttribute(double min, double max)
        {
            // Both bounds are inclusive: (0.0, 1.0) admits 0.0 and 1.0.
            range = new CogRange<double>(min, max);
        }

        /// <summary>
        /// The range of allowable values of the property.
        /// </summary>
        public CogRange<double> Range
        {
            get { return range; }
        }
    }
    #endregion

    #region class CogRangeIntAttribute
    /// <summary>
    /// Used to decorate an integer property to create a range of allowable values.
    /// <code>
    ///    [CogRangeInt(3, int.MaxValue)]
    ///    [CogRangeInt(2, 2)]
    ///    [CogRangeInt(1, 1)]
    ///    public int Size;
    /// </code>
    /// </summary>
    public class CogRangeIntAttribute : CogRangeAttribute
    {
        CogRange<int> range;

        /// <summary>
        /// The property is allowed to values of the inclusive range "min &lt;= int &lt;= max"
        /// </summary>
        /// <param name="min">Minimum allowable property value.</param>
        /// <param name="max">Maxiumum allowable property value.</param>
        public CogRangeIntAttribute(int min, int max)
        {
            // Both bounds are inclusive: (3, int.MaxValue) admits every int from 3 up.
            range = new CogRange<int>(min, max);
        }

        /// <summary>
        /// The range of allowable values of the property.
        /// </summary>
        public CogRange<int> Range
        {
            get { return range; }
        }
    }
    #endregion

    /// <summary>
    /// The CogRange struct is used to represent a range of numbers.
    /// <para>A construct of the form
    /// "CogRange&lt;double&gt; range= new CogRange&lt;double&gt;(min, max);" represents a range 
    /// of doubles in the closed interval [min, max]</para> 
    /// </summary>
    /// <typeparam name="T">T should be int, double, float, or most any other type with "less-than" 
    /// and "greater-than" comparison operators  (a type which implements
    /// IComparable; it is an error to specify a type T that does not implement IComparable.)</typeparam>
    public class CogRange<T>
    {
        T _min;
        T _max;

        /// <summary>
        /// Constructs a new range. Since there is no validity check at construction (such as min &gt;= max),
        /// it is possible to construct an invalid or reversed range by calling the constructor as
        /// CogRange&lt;int&gt;(min=5, max=2).
        /// </summary>
        /// <param name="min">mininum value of the range.</param>
        /// <param name="max">maximum value of the range.</param>
        public CogRange(T min, T max)
        {
            // Values are stored as given. Nothing here enforces min <= max or requires T to be
            // comparable, so whoever reads the range must do any checking.
            _min = min;
            _max = max;
        }

        /// <summary>
        /// Copy constructor; construct range identical to input range.
        /// </summary>
        /// <param name="other">The range being copied.</param>
        public CogRange(CogRange<T> other)
        {
            // A null other throws NullReferenceException. The copy takes the same min and max, and
            // later changes to either range do not affect the other.
            _min = other._min;
            _max = other._max;
        }

        /// <summary>
        /// The maximum value of the range.
        /// </summary>
        public T Max
        {
            get { return _max; }
            // Max and Min can be set, so a range, including one returned by an attribute's Range,
            // can change after construction with no ordering check.
            set { _max = value; }
        }

        /// <summary>
        /// The minimum value of the range.
        /// </summary>
        public T Min
        {
            get { return _min; }
            set { _min = value; }
        }
    }

    /// <summary>
    /// Attribute that associates a CogFilterThresholdConstants value with a method or property,
    /// declared as [CogFilterThreshold(CogFilterThresholdConstants.xxx )].
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class CogFilterThresholdAttribute : Attribute
    {
        private readonly CogFilterThresholdConstants _threshold;

        /// <summary>
        /// Configures filter threshold test type
        /// </summary>
        /// <param name="filterThreshold">Defines threshold test type</param>
        public CogFilterThresholdAttribute(CogFilterThresholdConstants filterThreshold)
        {
            // The value is only stored. The attribute applies no test itself; whatever inspects
            // the member reads the constant.
            _threshold = filterThreshold;
        }

        /// <summary>
        /// Several threshold tests; FilterThreshold gives the first, FilterThresholds all of them.
        /// </summary>
        public CogFilterThresholdAttribute(params CogFilterThresholdConstants[] filterThresholds)
            : this(filterThresholds != null && filterThresholds.Length > 0 ? filterThresholds[0] : CogFilterThresholdConstants.Null)
        {
            _thresholds = filterThresholds ?? new CogFilterThresholdConstants[0];
        }

        private readonly CogFilterThresholdConstants[] _thresholds;

        /// <summary>All the threshold tests given to the attribute.</summary>
        public CogFilterThresholdConstants[] FilterThresholds
        {
            get { return _thresholds ?? new[] { _threshold }; }
        }

        /// <summary>
        /// Gets the CogFilterThresholdConstants associated with the filter.
        /// </summary>
        public CogFilterThresholdConstants FilterThreshold
        {
            get { return _threshold; }
        }
    }    

    /// <summary>
    /// A ListViewer wraps an existing IList automatically maintaining readonly access to the underlying
    /// IList. Note that in the case of underlying object modification the List Viewer will change as well
    /// as that object is just wrapped and not copied. ListViewers can be used on their own like an IList 
    /// that is readonly or for data binding in controls such as a DataGridView.
    /// </summary>
    public class ListViewer : IList
    {
        /// <summary>
        /// The list is wrapped, not copied, so reads reflect changes made later through other
        /// references to it.
        /// </summary>
        private readonly IList _innerList;

        /// <summary>
        /// ListViewer Constructor
        /// </summary>
        /// <param name="innerList">IList to be wrapped by the ListViewer</param>
        public ListViewer(IList innerList)
        {
            // Rejecting null here means every delegated member below always has a list to forward
            // to.
            if (innerList == null) throw new ArgumentNullException("innerList");
            _innerList = innerList;
        }

    #region ListViewer overrides
        /// <summary>
        /// Always true; the ListViewer cannot be modified
        /// </summary>
        public bool IsReadOnly
        {
            // Returns true whatever the wrapped list reports, because every mutating member here
            // throws.
            get { return true; }
        }

        /// <summary>
        /// Gets the object at the given index; setting is not supported
        /// </summary>
        /// <param name="index">The index of the object</param>
        public object this[int index]
        {
            // Reads go straight to the wrapped list, so an index out of range fails however that
            // list fails.
            get { return _innerList[index]; }
            set { throw new NotSupportedException("Cannot modify readonly IList"); }
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="index">Index (not used)</param>
        public void RemoveAt(int index)
        {
            throw new NotSupportedException("Cannot modify readonly IList");
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="index">Index (not used)</param>
        /// <param name="value">Object (not used)</param>
        public void Insert(int index, object value)
        {
            throw new NotSupportedException("Cannot modify readonly IList");
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="value">Object (not used)</param>
        public void Remove(object value)
        {
            throw new NotSupportedException("Cannot modify readonly IList");
        }

        /// <summary>
        /// Determines whether the underlying IList contains the given object
        /// </summary>
        /// <param name="value">Object to be search for</param>
        /// <returns>True if found otherwise false</returns>
        public bool Contains(object value)
        {
            return _innerList.Contains(value);
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException("Cannot modify readonly IList");
        }

        /// <summary>
        /// Gets the index of an object within the underlying IList
        /// </summary>
        /// <param name="value">Object to locate within underlying IList</param>
        /// <returns>Index to object if contained within IList (-1) if the object doesn't exists</returns>
        public int IndexOf(object value)
        {
            return _innerList.IndexOf(value);
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="value">Object (not used)</param>
        /// <returns>Never returns</returns>
        public int Add(object value)
        {
            throw new NotSupportedException("Cannot modify readonly IList");
        }

        /// <summary>
        /// Determines whether the IList is fixed in size
        /// </summary>
        public bool IsFixedSize
        {
            // Passed through from the wrapped list, even though this wrapper never lets the size
            // change.
            get { return _innerList.IsFixedSize; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the IList is synchronized
        /// </summary>
        public bool IsSynchronized
        {
            get { return _innerList.IsSynchronized; }
        }

        /// <summary>
        /// Gets the count of the items contained in the underlying IList
        /// </summary>
        public int Count
        {
            get { return _innerList.Count; }
        }

        /// <summary>
        /// Copies the contents of an IList into an array
        /// </summary>
        /// <param name="array">Array to be filled with IList contents</param>
        /// <param name="index">Starting index for array copy</param>
        public void CopyTo(Array array, int index)
        {
            // Writes only into the caller's array and leaves the wrapped list unchanged, so
            // copying is allowed.
            _innerList.CopyTo(array, index);
        }

        /// <summary>
        /// Gets the object used to synchronize access to the underlying IList
        /// </summary>
        public object SyncRoot
        {
            get { return _innerList.SyncRoot; }
        }

        /// <summary>
        /// Gets the object enumeration for the IList
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Returns the wrapped list's own enumerator, so changing that list during enumeration
            // behaves as that list defines.
            return _innerList.GetEnumerator();
        }
    #endregion

    }


    /// <summary>
    /// A DictionaryViewer wraps an existing IDictionary automatically maintaining readonly access to the underlying
    /// IDictionary. Note that in the case of underlying object modification the DictionaryViewer will change as well
    /// as that object is just wrapped and not copied. DictionaryViewers can be used on their own like an IDictionary 
    /// that is readonly or for data binding.
    /// </summary>
    public class DictionaryViewer : IDictionary
    {
        private readonly IDictionary _innerDictionary;

        /// <summary>
        /// DictionaryViewer Constructor
        /// </summary>
        /// <param name="innerDictionary">IDictionary to be wrapped by the DictionaryViewer</param>
        public DictionaryViewer(IDictionary innerDictionary)
        {
            // Rejecting null here means every delegated member below always has a dictionary to
            // forward to.
            if (innerDictionary == null) throw new ArgumentNullException("innerDictionary");
            _innerDictionary = innerDictionary;
        }

    #region DictionaryViewer Overrides
        /// <summary>
        /// Always true; the DictionaryViewer cannot be modified
        /// </summary>
        public bool IsReadOnly
        {
            // Returns true whatever the wrapped dictionary reports, because every mutating member
            // here throws.
            get { return true; }
        }

        /// <summary>
        /// Returns an IDictionaryEnumerator for the underlying IDictionary
        /// </summary>
        /// <returns>The enumeration of the underlying dictionary</returns>
        public IDictionaryEnumerator GetEnumerator()
        {
            return _innerDictionary.GetEnumerator();
        }

        /// <summary>
        /// Gets the value for the supplied key; setting is not supported
        /// </summary>
        /// <param name="key">Key to be looked up</param>
        /// <returns>Value of the key</returns>
        public object this[object key]
        {
            // A missing key behaves as the wrapped dictionary defines, which depending on its type
            // may be null or an exception.
            get { return _innerDictionary[key]; }
            set { throw new NotSupportedException("Cannot modify readonly IDictionary"); }
        }


        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="key">Key (not used)</param>
        public void Remove(object key)
        {
            throw new NotSupportedException("Cannot modify readonly IDictionary");
        }

        /// <summary>
        /// Determines whether the IDictionary contains a specific key
        /// </summary>
        /// <param name="key">Key to be looked for</param>
        /// <returns>True if key exists in IDictionary otherwise false</returns>
        public bool Contains(object key)
        {
            return _innerDictionary.Contains(key);
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        public void Clear()
        {
            throw new NotSupportedException("Cannot modify readonly IDictionary");
        }

        /// <summary>
        /// ICollection of values for the IDictionary
        /// </summary>
        /// <returns>ICollection of the Values</returns>
        public ICollection Values
        {
            // Returned from the wrapped dictionary without a wrapper; the non-generic ICollection
            // has no members that add or remove.
            get { return _innerDictionary.Values; }
        }

        /// <summary>
        /// Not supported; always throws NotSupportedException
        /// </summary>
        /// <param name="key">Key (not used)</param>
        /// <param name="value">Value (not used)</param>
        public void Add(object key, object value)
        {
            throw new NotSupportedException("Cannot modify readonly IDictionary");
        }

        /// <summary>
        /// ICollection of keys for the IDictionary
        /// </summary>
        public ICollection Keys
        {
            get { return _innerDictionary.Keys; }
        }

        /// <summary>
        /// Determines whether the IDictionary is fixed in size
        /// </summary>
        public bool IsFixedSize
        {
            get { return _innerDictionary.IsFixedSize; }
        }

        /// <summary>
        /// Gets a value indicating whether or not the IDictionary is synchronized
        /// </summary>
        public bool IsSynchronized
        {
            get { return _innerDictionary.IsSynchronized; }
        }

        /// <summary>
        /// Gets the count of the items contained in the underlying Dictionary
        /// </summary>
        public int Count
        {
            get { return _innerDictionary.Count; }
        }

        /// <summary>
        /// Copies the contents of an IDictionary into an array
        /// </summary>
        /// <param name="array">Array to be filled with IDictionary contents</param>
        /// <param name="index">Starting index for array copy</param>
        public void CopyTo(Array array, int index)
        {
            // Writes only into the caller's array; the wrapped dictionary is not changed.
            _innerDictionary.CopyTo(array, index);
        }

        /// <summary>
        /// Gets the object used to synchronize access to the underlying IDictionary
        /// </summary>
        public object SyncRoot
        {
            get { return _innerDictionary.SyncRoot; }
        }

        /// <summary>
        /// Gets the object enumeration for the IDictionary
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // An explicit implementation is needed because the public GetEnumerator returns
            // IDictionaryEnumerator. The cast selects the wrapped dictionary's non-generic
            // enumerator.
            return ((IEnumerable)_innerDictionary).GetEnumerator();
        }
    #endregion
    }
}
