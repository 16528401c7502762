/*
 * Describes one database query: its name, text and parameters, and how result rows are published
 * and refreshed. Data contract order numbers one to eight fix the serialized sequence, and that
 * sequence differs from the order of the properties in the class. A new member therefore needs its
 * own unused number. Content attributes carry explicit names on six properties, two of which
 * differ from the property: Parameters carries QueryParameters and Text carries QueryText.
 * ToSerializableObject wraps the query as ProjectContent keyed by its current Name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;

namespace Cognex.Designer.ProjectConverter.DataContracts.Database.Internal
{
    [DataContract]
    public class QueryDefinition : ICustomSerializable
    {
        private bool autoPublishRows;
        private bool isUpdateOnParameterValueChangedEnabled;
        private int numberRowsToPublish;
        private string name;
        private QueryParameter[] parameters;
        private bool reverseIndex;
        private int parameterValueChangedWaitPeriod;
        private string text;

        public QueryDefinition()
        {
            // Starting with an empty array makes Parameters non-null for a newly constructed
            // query; the setter can still replace it with null.
            this.Parameters = new QueryParameter[0];
        }

        [DataMember(Order = 1)]
        public bool AutoPublishRows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.autoPublishRows;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.autoPublishRows = value;
            }
        }

        /// <summary>
        /// Order 7 places this after Text (6) in the serialized sequence, although it is declared
        /// second.
        /// </summary>
        [DataMember(Order = 7)]
        [Content("IsUpdateOnParameterValueChangedEnabled")]
        public bool IsUpdateOnParameterValueChangedEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.isUpdateOnParameterValueChangedEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.isUpdateOnParameterValueChangedEnabled = value;
            }
        }

        /// <summary>
        /// Order 2 follows AutoPublishRows, so the two row-publishing members sit together in the
        /// serialized output.
        /// </summary>
        [Content("NumberRowsToPublish")]
        [DataMember(Order = 2)]
        public int NumberRowsToPublish
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.numberRowsToPublish;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.numberRowsToPublish = value;
            }
        }

        /// <summary>
        /// Name has no Content attribute, yet ToSerializableObject uses it as the content key.
        /// </summary>
        [DataMember(Order = 3)]
        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Holds the constructor's empty array until replaced; order 4 puts it between Name and
        /// ReverseIndex.
        /// </summary>
        [Content("QueryParameters")]
        [DataMember(Order = 4)]
        public QueryParameter[] Parameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parameters;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.parameters = value;
            }
        }

        [DataMember(Order = 5)]
        [Content("ReverseIndex")]
        public bool ReverseIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reverseIndex;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reverseIndex = value;
            }
        }

        /// <summary>
        /// Order 8 makes this the last serialized member, after
        /// IsUpdateOnParameterValueChangedEnabled.
        /// </summary>
        [DataMember(Order = 8)]
        [Content("ParameterValueChangedWaitPeriod")]
        public int ParameterValueChangedWaitPeriod
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.parameterValueChangedWaitPeriod;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.parameterValueChangedWaitPeriod = value;
            }
        }

        /// <summary>
        /// Order 6 places the query text after ReverseIndex, although it is declared last.
        /// </summary>
        [DataMember(Order = 6)]
        [Content("QueryText")]
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.text = value;
            }
        }

        public object ToSerializableObject()
        {
            // The key is read at call time, so two queries sharing a name produce content with the
            // same key.
            return new ProjectContent(this.Name, ContentDefinition.Query, this);
        }
    }
}
