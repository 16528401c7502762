using System;
using System.Collections;
using System.Collections.Generic;
using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation;
using System.Reflection;
using Cognex.VisionPro.Exceptions;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.ApplicationWizard.Implementation.Internal
{
    /// <summary>
    /// A shadow of a CogJobManager.  This class is used to manage the <see cref="CogJob"/>s
    /// in a <see cref="CogJobManager"/> without the overhead of generating or managing the
    /// display of the images.
    /// </summary>
    public class CogJobManagerAnalyzer : IDisposable
    {
        private readonly CogJobManager _jobManager;

        private readonly bool _manageJobManager;

        /// <summary>
        /// Use an existing CogJobManager for the model of this CogJobManagerAnalyzer.
        /// This version of the constructor does not assume ownership of the CogJobManager.
        /// </summary>
        /// <param name="jm">The CogJobManager to mimic.</param>
        public CogJobManagerAnalyzer(CogJobManager jm)
            : this(jm, false)
        { }

        /// <summary>
        /// Use an existing CogJobManager for the model of this CogJobManagerAnalyzer.
        /// This version of the constructor can optionally take ownership of the CogJobManager.
        /// </summary>
        /// <param name="jobManager">The CogJobManager to mimic.</param>
        /// <param name="manageJobManager">Whether to call <see cref="CogJobManager.Shutdown"/> on the CogJobManager when
        /// this instance of CogJobManagerAnalyzer is Disposed.</param>
        public CogJobManagerAnalyzer(CogJobManager jobManager, bool manageJobManager)
        {
            if (jobManager == null)
            {
                throw new ArgumentNullException("jobManager");
            }

            _jobManager = jobManager;
            _manageJobManager = manageJobManager;
        }

        /// <summary>
        /// Cleans up the object, and optionally shuts down the retained CogJobManager.
        /// </summary>
        /// <seealso cref="CogJobManagerAnalyzer.CogJobManagerAnalyzer(CogJobManager,bool)"/>
        public void Dispose()
        {
            // The job manager is shut down only when this instance was told it owns the manager.
            if (_manageJobManager)
            {
                _jobManager.Shutdown();
            }
        }

        /// <summary>The name of the retained CogJobManager.</summary>
        /// <seealso cref="CogJobManager.Name"/>
        public string JobManagerName
        {
            get { return _jobManager.Name; }
        }

        /// <summary>
        /// The number of CogJobs stored in the retained CogJobManager.
        /// </summary>
        /// <seealso cref="CogJobManager.JobCount"/>
        public int JobCount
        {
            get { return _jobManager.JobCount; }
        }

        public CogJobIndexer Jobs
        {
            // A new indexer is created on each access. It reads the live manager, so later changes
            // to the jobs show through it.
            get { return new CogJobIndexer(_jobManager); }
        }

        /// <summary>
        /// A null key means descriptors are collected for every job in the manager.
        /// </summary>
        public CogUserResultDescriptorCollection GetUserResultDescriptors()
        {
            return GetUserResultDescriptors(null);
        }

        /// <param name="key">The <see cref="CogJob"/>, belonging to the wrapped <see
        /// cref="CogJobManager"/>, for which to get the available <see cref="CogUserResultDescriptor"/>s.</param>
        /// <returns>The available <see cref="CogUserResultDescriptor"/>s for <paramref name="key"/>.</returns>
        /// <exception cref="CogJobNotManagedByJobManagerException">If <i>key</i> does not belong
        /// to the wrapped <see cref="CogJobManager"/>.</exception>
        public CogUserResultDescriptorCollection GetUserResultDescriptors(CogJob key)
        {
            // step 1. validate the specified job
            if (key != null && GetManager(key) != _jobManager)
            {
                // A job that has no manager also fails here, because GetManager returns null for
                // it.
                throw new CogJobNotManagedByJobManagerException();
            }

            // step 2. loop through all jobs/tools
            CogUserResultDescriptorCollection result = new CogUserResultDescriptorCollection();

            int start, end;

            // With no key the loop covers all jobs. With zero jobs, end is -1 and the loop does
            // not run, so the result is empty.
            if (key == null)
            {
                start = 0;
                end = this.JobCount - 1;
            }
            else
            {
                // IndexOfJob throws if the job is not found, so start is always a valid index
                // here.
                start = IndexOfJob(key);
                end = start;
            }

        for (int i = start; i <= end; i++)
            {
                CogJob job = _jobManager.Job(i);

                for (int j = 0; j < job.VisionToolLinkCount; j++)
                {
                    CogVTLink link = job.VisionToolLink(j);
                    Type resultType;

                    // These checks compare exact types, so subclasses of the link types fall
                    // through to the final continue and are skipped.
                    if (link.GetType() == typeof(CogVTLinkInputImage)) continue;
                    if (link.GetType() == typeof(CogVTLinkResult))
                    {
                        // Result links that do not feed the Results queue are skipped before the
                        // path is resolved, so their paths are never checked and cannot throw.
                        bool isResultVTLink = (link.DestinationQueue & CogDestinationQueueConstants.User) != 0;
                        if (!isResultVTLink) continue;
                        
                        // The descriptor type comes from the last member on the source path. An
                        // empty or unresolvable path throws CogInvalidUserResultPathException.
                        resultType = GetAdaptedPropertyType(link.SourceTool, link.SourcePath);
                    }
                    else if (link.GetType() == typeof(CogVTLinkLastRunRecords))
                    {
                        // Both record links and processed-image links are reported as ICogRecord.
                        resultType = typeof(Cognex.VisionPro.ICogRecord);
                    }
                    else if (link.GetType() == typeof(CogVTLinkProcessedImage))
                    {
                        resultType = typeof(Cognex.VisionPro.ICogRecord);
                    }
                    else continue;

                    // For result links this check repeats the one above. For record and image
                    // links it is the only Results-queue filter.
                    bool shouldBeAdded = (link.DestinationQueue & CogDestinationQueueConstants.User) != 0;
                    if (shouldBeAdded)
                    {
                        result.Add(new CogUserResultDescriptor(job, link.LinkName,
                            resultType));
                    }
                }

                // Every covered job gets these three standard fields after its link results, even
                // when it has no links. For example, two jobs with one result link each give 8
                // descriptors.
                result.Add(new CogUserResultDescriptor(job, "JobName", typeof(string)));
                result.Add(new CogUserResultDescriptor(job, "UserResultTag", typeof(int)));
                result.Add(new CogUserResultDescriptor(job, "RunStatus", typeof(ICogRunStatus)));
            }

            return result;
        }

        #region Private methods
        /// <summary>
        /// The match is by reference, not by name.
        /// </summary>
        private int IndexOfJob(CogJob job)
        {
            for (int i = 0; i < _jobManager.JobCount; i++)
            {
                if (_jobManager.Job(i) == job)
                {
                    return i;
                }
            }

            throw new CogJobNotManagedByJobManagerException();
        }

        /// <summary>
        /// Converts the "no manager" exception into null, so a job without a manager is treated as
        /// not belonging to this one.
        /// </summary>
        private static CogJobManager GetManager(CogJob job)
        {
            try
            {
                return job.Manager;
            }
            catch (CogJobNoManagerException)
            {
                return null;
            }
        }

        /// <summary>
        /// obj is the source tool of the link, and path is the property path on that tool.
        /// </summary>
        private static Type GetAdaptedPropertyType(object obj, string path)
        {
            // step 1. validate obj
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            // step 2. validate path
            if (path == "")
            {
                throw new CogInvalidUserResultPathException(
                    Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkPathCannotEmpty"));
            }

            // step 3. convert path to MemberInfos
            System.Reflection.MemberInfo[] memberInfo = Cognex.VisionPro.Implementation.Internal.CogToolTerminals.ConvertPathToMemberInfos(obj, obj.GetType(), path);

            // make sure path is valid
            if (memberInfo.Length == 0)
            {
                throw new CogInvalidUserResultPathException(
                    Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkInvalidPath"));
            }

            // step 4. get adapted type
            return Cognex.VisionPro.Implementation.Internal.CogToolTerminals.GetAdaptedReturnType(memberInfo[memberInfo.Length - 1]);
        }
        #endregion

        #region CogJobIndexer
        /// <summary>
        /// Provides the ability to access the collection of CogJobs using either a zero-based <b>int</b> offset or a
        /// <b>string</b> name (internally representing a <see cref="CogJob.Name"/> property) as the index, and to
        /// enumerate all CogJobs.
        /// </summary>
        public class CogJobIndexer : IEnumerable
        {
            private readonly CogJobManager _manager;

            /// <exclude />
            internal CogJobIndexer(CogJobManager manager)
            {
                if (manager == null)
                {
                    throw new ArgumentNullException("manager");
                }

                _manager = manager;
            }

            /// <summary>
            /// Direct access to the <see cref="CogJob"/>s contained in the CogJobManager by zero-based index.
            /// </summary>
            /// <param name="index">A zero-based index.</param>
            /// <returns>The CogJob at position <i>index</i>.</returns>
            /// <seealso cref="CogJobManager.Job(int)"/>
            public CogJob this[int index]
            {
                get { return _manager.Job(index); }
            }

            /// <summary>
            /// Retrieves a <see cref="CogJob"/> by name.
            /// </summary>
            /// <param name="name">The CogJob's <see cref="CogJob.Name"/> property.</param>
            /// <returns>The matching <b>CogJob</b>.</returns>
            /// <exception cref="CogJobNameNotUniqueException">
            /// If multiple CogJobs with name <i>name</i> exist in the CogJobManager.
            /// </exception>
            /// <exception cref="CogJobNotFoundException">
            /// If no CogJob with name <i>name</i> exists in the CogJobManager.
            /// </exception>
            /// <seealso cref="CogJobManager.Job(string)"/>
            public CogJob this[string name]
            {
                get { return _manager.Job(name); }
            }

            public System.Collections.IEnumerator GetEnumerator()
            {
                return new CogJobEnumerator(this);
            }

            private class CogJobEnumerator : System.Collections.IEnumerator
            {
                private readonly CogJobIndexer _indexer;
                private int _position;

                public CogJobEnumerator(CogJobIndexer indexer)
                {
                    _indexer = indexer;
                    Reset();
                }

                public void Reset()
                {
                    _position = -1;
                }

                public object Current
                {
                    get
                    {
                        // Before the first MoveNext, or after the last job, reading Current
                        // throws, following the IEnumerator contract.
                        if (_position == -1 || _position >= this._indexer._manager.JobCount)
                        {
                            throw new InvalidOperationException(
                                Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ApplicationWizard.Resources.CogResourceKeys), "RkEnumPosError"));
                        }

                        return _indexer[_position];
                    }
                }

                public bool MoveNext()
                {
                    // The job count is read on every call, so jobs added or removed during
                    // enumeration change where iteration stops.
                    return ++_position < _indexer._manager.JobCount;
                }
            }
        }
        #endregion
    }
}
