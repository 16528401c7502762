/*
 * Wraps a tag reference as a recipe entry serialized under the contract name RecipeIngredient,
 * storing only the address and type ID. Reads and writes reach the tag only while the reference is
 * connected; otherwise reads give null and writes are ignored. Change notification fires only from
 * Update, so callers must invoke it after the tag value changes.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.Recipes
{
    [DataContract( Name = "RecipeIngredient" )]
    public class RecipeTagItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private Reference<ITag> m_reference;

        [DataMember]
        public string Address
        {
            get { return m_reference.Address; }
            set { m_reference.Address = value; }
        }

        /// <summary>
        /// A null value shows as empty text.
        /// </summary>
        public string CurrentValueString => (CurrentValue is null) ? string.Empty : CurrentValue.ToString();

        [DataMember]
        public string TypeID { get; set; }

        public object CurrentValue
        {
            get
            {
                return GetTagValue();
            }

            set
            {
                if ( m_reference.IsConnected )
                {
                    // Passed through ConvertEx.ChangeType with the source's DataType before being
                    // set.
                    value = ConvertEx.ChangeType( value, m_reference.Source.DataType, null, false );
                    m_reference.Source.SetValue( value );
                }
            }
        }

        public void Update()
        {
            if ( PropertyChanged != null )
                PropertyChanged( this, new PropertyChangedEventArgs( "CurrentValueString" ) );
        }

        private object GetTagValue()
        {
            if ( !m_reference.IsConnected )
                return null;
            return m_reference.Source.GetValue();
        }
    }
}
