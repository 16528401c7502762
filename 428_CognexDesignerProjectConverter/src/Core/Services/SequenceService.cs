/*
 * Reads a sequence service's settings and its sequence items from a proto project file and exposes
 * them for writing into a JSON project file. Load must run before the getters or Save mean
 * anything, since they only return what Load stored. Load first takes the settings from a
 * data-state dictionary stored under the order entry. It then reads an item count and that many
 * sequence items, one per indexed entry. Save hands the service itself to the JSON file under the
 * settings key.
 */
using System.Runtime.CompilerServices;
using Cognex.Designer.ProjectConverter.Core.Serializers;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Surrogates;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class SequenceService : IApplicationService, ICustomSerializable
    {
        private SequenceItem[] sequences;

        private TaskSettings settings;

        public void Load(ProtoProjectFile file)
        {
            DataStateDictionary dataState = file.LoadObject<DataStateDictionary>(ContentDefinition.Order);
            // TryGetValue leaves settings at its default when the dictionary has no settings
            // entry, so Settings can come back without a value after Load.
            dataState.TryGetValue(Keys.Settings, out settings);
            int count = file.LoadObject<int>(ContentDefinition.Value);
            // The array length comes straight from the stored count, so a count of zero yields an
            // empty array and the loop reads nothing.
            sequences = new SequenceItem[count];
            for (int index = 0; index < sequences.Length; index++)
            {
                // Each entry key is the Componenrs prefix followed by the decimal index; a count
                // of 3 reads the keys ending in 0, 1 and 2, in that order.
                sequences[index] = file.LoadObject<SequenceItem>(ContentDefinition.Componenrs + index.ToString());
            }
        }

        [Content]
        public TaskSettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return settings;
            }
        }

        [SubContent]
        public SequenceItem[] Sequences
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return sequences;
            }
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject(this, Keys.Settings);
        }

        public object ToSerializableObject()
        {
            return new ProjectContent(Keys.Settings, ContentDefinition.ServiceTypeName, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SequenceService()
        {
        }
    }

}
