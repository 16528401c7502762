using System.Collections.Generic;
using System.Linq;

namespace Cognex.Explorer
{
    /// <summary>
    /// Manages options related to a particular sensor.
    /// </summary>
    public class SensorOptions : Options
    {
        /// <summary>
        /// The fields are plain storage with no validation. Name may be null, and Views is the list
        /// itself and not a copy.
        /// </summary>
        private string mName;
        private List<ViewOptions> mViews = new List<ViewOptions>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorOptions"/> class.
        /// </summary>
        public SensorOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public SensorOptions(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SensorOptions"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="views">The views.</param>
        public SensorOptions(string name, IEnumerable<ViewOptions> views)
        {
            Name = name;
            // This copies the sequence into a new list. A null views argument throws here.
            Views = views.ToList();
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [System.Xml.Serialization.XmlAttribute]
        public string Name
        {
            get
            {
                return mName;
            }

            set
            {
                mName = value;
            }
        }

        /// <summary>
        /// Gets or sets the views.
        /// </summary>
        /// <value>The views.</value>
        [System.Xml.Serialization.XmlArrayItem("View", typeof(ViewOptions))]
        public List<ViewOptions> Views
        {
            get
            {
                return mViews;
            }

            set
            {
                mViews = value;
            }
        }
    }
}
