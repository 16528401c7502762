namespace Cognex.Designer.Core
{
    using System.Composition;
    using System.Runtime.Serialization;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Properties;

    /// <summary>
    /// This setting determines if operations will be done in parallel or in sequence.
    /// </summary>
    [Shared]
    [Export(typeof(ExperimentalSettings))]
    [DataContract(Name = "ExperimentalSettings")]
    public class ExperimentalSettings : IProjectSetting
    {
        /// <summary>
        /// Because the type is exported as Shared, every importer gets this one instance, so a
        /// change made through any of them is seen by all.
        /// </summary>
        private bool shouldNotLoadDocsOnStart;

        private bool shouldIgnoreServicesLoadOrder;

        /// <summary>
        /// Never assigned, so ShouldLoadGroupsConcurrently always returns false.
        /// </summary>
        private readonly bool shouldLoadGroupsConcurrently;

        private bool shouldParallelLoadServices;

        private bool shouldBackgroundLoadTasks;

        private bool shouldParallelLoadTasks;

        private int maxDegreeOfParallelism;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExperimentalSettings"/> class.
        /// </summary>
        public ExperimentalSettings()
        {
            // By default services load without keeping their declared order.
            // DataContractSerializer does not run constructors, so a stream without this member
            // leaves it false.
            this.shouldIgnoreServicesLoadOrder = true;
            // Negative means no explicit limit, as the property states. Like the field above, a
            // deserialized instance lacking this member gets 0, not -1.
            this.maxDegreeOfParallelism = -1;
        }

        /// <summary>
        /// Gets or sets indicates that the Documents shouldn't be loaded on start.
        /// </summary>
        [DataMember]
        public bool ShouldNotLoadDocsOnStart
        {
            get
            {
                return this.shouldNotLoadDocsOnStart;
            }

            set
            {
                // No change notification is raised, so readers only see the new value the next
                // time they read it.
                if (this.shouldNotLoadDocsOnStart != value)
                {
                    this.shouldNotLoadDocsOnStart = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether service load order should be ignored.
        /// </summary>
        /// <value>Default value is true</value>
        [DataMember]
        public bool ShouldIgnoreServicesLoadOrder
        {
            get
            {
                return this.shouldIgnoreServicesLoadOrder;
            }

            set
            {
                // Accepts any value without a comparison. Nothing is notified, as with the other
                // setters.
                this.shouldIgnoreServicesLoadOrder = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether groups load concurrently.
        /// Not implemented. Always returns false.
        /// </summary>
        [DataMember]
        public bool ShouldLoadGroupsConcurrently
        {
            get
            {
                return this.shouldLoadGroupsConcurrently;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group is loaded parallel.
        /// </summary>
        [DataMember]
        public bool ShouldParallelLoadServices
        {
            get
            {
                return this.shouldParallelLoadServices;
            }

            set
            {
                if (this.shouldParallelLoadServices != value)
                {
                    this.shouldParallelLoadServices = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tasks are loaded in a background thread.
        /// </summary>
        [DataMember]
        public bool ShouldBackgroundLoadTasks
        {
            get
            {
                return this.shouldBackgroundLoadTasks;
            }

            set
            {
                this.shouldBackgroundLoadTasks = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tasks are loaded in parallel.
        /// </summary>
        [DataMember]
        public bool ShouldParallelLoadTasks
        {
            get
            {
                return this.shouldParallelLoadTasks;
            }

            set
            {
                this.shouldParallelLoadTasks = value;
            }
        }

        /// <summary>
        /// Gets or sets max parallel tasks running at the same time.
        /// Negative numbers represents max parallelism allowed by the system.
        /// </summary>
        [DataMember]
        public int MaxDegreeOfParallelism
        {
            get
            {
                return this.maxDegreeOfParallelism;
            }

            set
            {
                // Any int is accepted, including 0. This class does not check the value.
                if (this.maxDegreeOfParallelism != value)
                {
                    this.maxDegreeOfParallelism = value;
                }
            }
        }

        /// <summary>
        /// Gets a string that represents the name of the object. Intended for display purposes.
        /// </summary>
        public string Name
        {
            get
            {
                // A localized display text with no DataMember, so it is never written to the
                // project.
                return Resources.ExperimentalSettings;
            }
        }

        /// <summary>
        /// Gets the required feature to interact with this object.
        /// </summary>
        public string RequiredFeature
        {
            get
            {
                // Interaction with these settings is gated on this feature name.
                return "Administration";
            }
        }
    }
}
