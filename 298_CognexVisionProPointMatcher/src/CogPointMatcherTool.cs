using System;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro.PointMatcher
{
    /// <summary>
    /// The CogPointMatcherTool is a tool that runs a point matcher pattern with its run parameters and holds the results of the last run.
    /// </summary>
    [Serializable()]
    public class CogPointMatcherTool : Cognex.VisionPro.Implementation.CogToolBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CogPointMatcherTool()
        {
            // A new tool always starts with a pattern and run parameters, so it can run before
            // either is assigned; Results stays null until a run yields results.
            m_Pattern = new CogPointMatcher();
            m_RunParams = new CogPointMatcherRunParams();
            m_Results = null;
        }

        #region Serialization

        /// <summary>
        /// Constructor for deserialization
        /// </summary>
        /// <param name="info">.NET Serialization object supplied by the .NET
        /// serialization framework</param>
        /// <param name="context">.NET Serialization object supplied by the .NET
        /// serialization framework</param>
        private CogPointMatcherTool(
            SerializationInfo info,
            StreamingContext context)
        {
            // The flag stays false if SetObjectData throws, so the finally block disposes the
            // partly restored object and the exception still propagates.
            bool complete = false;

            try
            {
                CogSerializationSurrogate.SetObjectData(this, info, context);
                complete = true;
            }
            finally
            {
                if (!complete)
                    Dispose(true);
            }
        }

        /// <summary>
        /// Copying the contents of the passed <see cref="CogPointMatcherTool"/>
        /// instance to this instance
        /// </summary>
        /// <param name="other">
        /// The <see cref="CogPointMatcherTool"/> instance from which the
        /// contents are to be copied
        /// </param>
        public CogPointMatcherTool(CogPointMatcherTool other)
          : base(other)
        {
            // The flag lets the finally block dispose the partial copy if any Clone call throws,
            // without catching the exception.
            bool complete = false;
            try
            {
                // Each member is cloned only when the source holds one, so a null in the source
                // leaves that field at its default instead of sharing an instance.
                if (other.m_RunParams != null)
                {
                    m_RunParams = (CogPointMatcherRunParams)other.m_RunParams.Clone();
                }
                if (other.m_Results != null)
                {
                    m_Results = (CogPointMatcherResults)other.m_Results.Clone();
                }
                // The pattern is read into a local once, so the null check and the Clone call act
                // on the same reference.
                CogPointMatcher ptrOpenCopy = other.m_Pattern;
                if (ptrOpenCopy != null)
                {
                    m_Pattern = (CogPointMatcher)ptrOpenCopy.Clone();
                }
                complete = true;
            }
            finally
            {
                if (!complete)
                    Dispose(true);
            }
        }

        /// <summary>
        /// Serialization support
        /// </summary>
        /// <param name="info">.NET Serialization object supplied by the .NET
        /// serialization framework</param>
        /// <param name="ctxt">.NET Serialization object supplied by the .NET
        /// serialization framework</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            CogSerializationOptionsContext options;
            // All three fields are saved before serializing and written back afterwards, so the
            // tool's own references are the same after the call.
            CogPointMatcher ptrOpenCopy = m_Pattern;
            CogPointMatcherResults resultsPtrCopy = m_Results;
            CogPointMatcherRunParams runParamsPtrCopy = m_RunParams;

            options = ctxt.Context as CogSerializationOptionsContext;

            // Without a VisionPro options context, everything the surrogate handles is written as
            // is.
            if (options == null)
            {

                CogSerializationSurrogate.GetObjectData(this, info, ctxt);
            }
            else
            {

                // Options bit 1 (Results) is tested here; m_Results is cleared, and the saved
                // results reference is put back only when the bit is set, so results are written
                // only when asked for.
                m_Results = null;
                if (((int)options.OptionBits & 1) != 0)
                {
                    m_Results = resultsPtrCopy;
                }
                CogSerializationSurrogate.GetObjectData(this, info, ctxt);
            }
            m_Pattern = ptrOpenCopy;
            m_Results = resultsPtrCopy;
            m_RunParams = runParamsPtrCopy;
        }

        #endregion

        /// <summary>
        /// Returns a copy of "this" instance.
        /// </summary>
        /// <returns>
        /// The copy of "this" instance.
        /// </returns>
        protected override object Clone()
        {
            // Clone goes through the copy constructor, so the pattern, run parameters and results
            // are copied too, not shared.
            return (new CogPointMatcherTool(this));
        }
       
        #region CogTool Properties and Methods

        #region StateFlags

        /// <summary>
        /// This equals SfPattern.
        /// </summary>
        private const long Sf0 = 1L << (5);

        private CogPointMatcher m_Pattern;

        /// <summary>
        /// The object that represents the pattern and associated properties
        /// </summary>
        public CogPointMatcher Pattern
        {
            get
            {
                return (m_Pattern);
            }
            set
            {
                // Assigning the same reference raises no change notification; null is accepted and
                // only fails later, in InternalRun.
                if (value != m_Pattern)
                {
                    m_Pattern = value;
                    // SfPattern is 1 << 5, which is 32.
                    OnChanged(SfPattern);
                }
            }
        }

        /// <summary>
        /// State flag for property Pattern.
        /// </summary>
        public const long SfPattern = 1L << (5);

        /// <summary>
        /// State flag for property Region.
        /// </summary>
        public const long SfRegion = 1L << (6);

        CogPointMatcherRunParams m_RunParams;

        /// <summary>
        /// the object that represents the search region and all the parameters
        /// used to control the way the search is performed.
        /// </summary>
        public CogPointMatcherRunParams RunParams
        {
            get
            {
                return (m_RunParams);
            }
            set
            {
                // As with Pattern, null may be stored here; InternalRun rejects it at run time.
                if (value != m_RunParams)
                {
                    m_RunParams = value;

                    OnChanged(SfRunParams);
                }
            }
        }

        /// <summary>
        /// State flag for property RunParams.
        /// </summary>
        public const long SfRunParams = 1L << (8);

        /// <summary>
        /// Only InternalRun writes this field; outside the constructors and serialization it cannot
        /// be set.
        /// </summary>
        CogPointMatcherResults m_Results;

        /// <summary>
        /// the results of the last run.
        /// </summary>
        public CogPointMatcherResults Results
        {
            get
            {
                return (m_Results);
            }
        }

        /// <summary>
        /// State flag for property Results.
        /// </summary>
        public const long SfResults = 1L << (7);

        /// <summary>
        /// State flag for property ToolName.
        /// </summary>
        public const long SfToolName = 1L << (9);

        /// <summary>
        /// First state flag available to derived classes.
        /// </summary>
        protected const long SfNextSf = 1L << (10);

        #endregion

        /// <summary>
        /// Executes the tool and generates results.
        /// </summary>
        /// If the tool is not able to execute because the object does not
        /// meet the tool's pre-requisites, an exception is thrown.
        /// <exception cref="CogOperatorNoRunParamsException">
        /// The tool's RunParams property is Nothing (Visual Basic) or null
        /// (C#, C++).  You must set it to a valid run-time parameter object.
        /// </exception>
        /// <exception cref="CogToolNoOperatorException">
        /// The tool's Pattern property is Nothing (Visual Basic) or null
        /// (C#, C++). You must set it to a valid pattern.
        /// </exception>
        protected override CogToolResultConstants InternalRun(ref string message)
        {
            // Is there any run-time params defined ?
            if ( null == m_RunParams )
            {
                // Both inputs are checked before anything is changed, so a rejected run keeps the
                // previous results.
                throw new CogOperatorNoRunParamsException();
            }
            if (m_Pattern == null )
            {
                throw new CogToolNoOperatorException();
            }

            // Results are cleared before executing, so if Execute throws or returns null, the
            // earlier results are no longer reported.
            m_Results = null;

            CacheLastRunData();
 
            CogPointMatcherResults resultsLocal = m_Pattern.Execute(
                    m_RunParams
                    );
            
            if (null != resultsLocal)
            {
                m_Results = resultsLocal;
                // SfResults is raised only when Execute returned a result object; a null result
                // leaves Results null with no notification.
                OnChanged(SfResults);
            }

            // Accept is returned whenever Execute returns without throwing, even if it produced no
            // results.
            return CogToolResultConstants.Accept;
        }

        #region ICogTool Methods


        /// <summary>
        /// Implementation of the ICogTool interface
        /// Create a record of current input images/parameters.
        /// </summary>
        /// <param name="newRecord">
        /// The record being created
        /// </param>
        /// <param name="currentRecordEnable">
        /// Abstract value which determines level of detail in the record.
        /// 0 means minimal record, and higher values mean richer record.
        /// </param>
        protected override void InternalCreateCurrentRecord(
            ICogRecord newRecord,
            int currentRecordEnable)
        {
            return;
        }

        /// <summary>
        /// Implementation of the ICogTool interface Create a record of last
        /// run results/images/parameters.
        /// </summary>
        /// <param name="newRecord">
        /// The record being created
        /// </param>
        /// <param name="lastRunRecordEnable">
        /// Abstract value which determines level of detail in the record.
        /// 0 means minimal record, and higher values mean richer record.
        /// </param>
        /// <param name="lastRunRecordDiagEnable">
        /// Enumeration values which determines whether or not to create a diagnostic record.
        /// </param>
        protected override void InternalCreateLastRunRecord(
            ICogRecord newRecord,
            int lastRunRecordEnable,
            int lastRunRecordDiagEnable)
        {
            return;
        }

        protected void CacheLastRunData()
        {
        }
        #endregion
        #endregion
    }

}
