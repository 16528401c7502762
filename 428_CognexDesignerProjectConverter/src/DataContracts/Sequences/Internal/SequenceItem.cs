/*
 * Describes a sequencer step or a nested subsequencer as a data contract whose members serialize
 * in a fixed order, with Children holding nested items and Links holding the connections between
 * steps. ToSerializableObject turns the item into a ProjectContent keyed by Reference and typed by
 * Type. It then attaches the input and output operations, the script data and, for CvaSequenceStep
 * items, the step configuration under the ScriptData name. Each later step overwrites the
 * ScriptData entry and logs a warning whenever it replaces a non-null value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Services;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Sequence;
using Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal;
using NLog;
using ProjectContent = Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent;

namespace Cognex.Designer.ProjectConverter.DataContracts.Sequences.Internal
{
    // represents items that you put inside a sequencer, as well as the
    // subsequencers themselves

    [DataContract]
    public sealed class SequenceItem : ICustomSerializable
    {
        /// <summary>
        /// Shared by all instances and used only to warn when a ScriptData entry is replaced during
        /// conversion.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private SequenceItem[] _children;
        private string _condition;
        private string _comment;
        private bool _isUserCreated;
        private SequenceLink[] _links;
        private double _offsetX;
        private double _offsetY;
        private string _reference;
        private string _type;
        private DataStateDictionary _configuration;
        private DataStateDictionary _scriptData;
        private DataStateDictionary _inputOperations;
        private DataStateDictionary _outputOperations;
        private ExpressionData _conditionExpression;

        [SubContent]
        [DataMember(Order = 1)]
        public SequenceItem[] Children
        {
            get { return _children; }
            set { _children = value; }
        }

        /// <summary>
        /// Lets older data that holds a plain condition string still deserialize; the condition now
        /// lives in ConditionExpression, which serializes later at order 14 and is exposed as
        /// content under the name Condition.
        /// </summary>
        [Obsolete("For backwards-compatibility only. Use ConditionExpression instead.")]
        [DataMember(Order = 2)]
        public string Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }

        [Content]
        [DataMember(Order = 3)]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        [DataMember(Order = 4)]
        public bool IsUserCreated
        {
            get { return _isUserCreated; }
            set { _isUserCreated = value; }
        }

        [SubContent]
        [DataMember(Order = 5)]
        public SequenceLink[] Links
        {
            get { return _links; }
            set { _links = value; }
        }

        [Content]
        [DataMember(Order = 6)]
        public double OffsetX
        {
            get { return _offsetX; }
            set { _offsetX = value; }
        }

        [Content]
        [DataMember(Order = 7)]
        public double OffsetY
        {
            get { return _offsetY; }
            set { _offsetY = value; }
        }

        [DataMember(Order = 8)]
        public string Reference
        {
            get { return _reference; }
            set { _reference = value; }
        }

        [DataMember(Order = 9)]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Configuration associated with this step
        /// </summary>
        [Content]
        [DataMember(Order = 10)]
        public DataStateDictionary Configuration
        {
            get { return _configuration; }
            set { _configuration = value; }
        }

        /// <summary>
        /// If this step has data associated with it it
        /// </summary>
        [DataMember(Order = 11)]
        public DataStateDictionary ScriptData
        {
            get { return _scriptData; }
            set { _scriptData = value; }
        }

        /// <summary>
        /// Input operations associated to this step
        /// </summary>
        [DataMember(Order = 12)]
        public DataStateDictionary InputOperations
        {
            get { return _inputOperations; }
            set { _inputOperations = value; }
        }

        /// <summary>
        /// Output operations associated to this step
        /// </summary>
        [DataMember(Order = 13)]
        public DataStateDictionary OutputOperations
        {
            get { return _outputOperations; }
            set { _outputOperations = value; }
        }

        /// <summary>
        /// Condition of the associated to this step.
        /// This can be null (indicating this step has no condition)
        /// </summary>
        [Content("Condition")]
        [DataMember(Order = 14)]
        public ExpressionData ConditionExpression
        {
            get { return _conditionExpression; }
            set { _conditionExpression = value; }
        }

        /// <summary>
        /// Starts Links and Children as empty arrays rather than null, so code that enumerates a
        /// newly constructed item needs no null check.
        /// </summary>
        public SequenceItem()
        {
            this.Links = new SequenceLink[0];
            this.Children = new SequenceItem[0];
        }

        public object ToSerializableObject()
        {
            // ProjectContent receives this item itself. The checks below look up ScriptData and
            // Configuration entries in its Content before this method adds either one, so those
            // entries can already be present straight after construction.
            ProjectContent projectContent = new ProjectContent(Reference, Type, this);

            //associate input operations with Content
            projectContent.Content.Add(ContentNames.InputOperations, this.InputOperations);

            //associate output operations with Content
            projectContent.Content.Add(ContentNames.OutputOperations, this.OutputOperations);

            //associate script data with Content
            if (this.ScriptData != null)
            {
                // Check for backwards-incompatible ScriptData format
                if (projectContent.Content.TryGetValue(ContentNames.ScriptData, out var existingScriptData) && existingScriptData != null)
                {
                    Logger.Warn("Overwriting previous ScriptData for step of type " + Type);
                }

                // Only a non-null ScriptData replaces the entry; when ScriptData is null, any
                // entry already in Content is left as it is.
                projectContent.Content[ContentNames.ScriptData] = this.ScriptData;
            }

            // CvaSequenceStep keeps its configuration in ScriptData
            if (Type == "CvaSequenceStep" && projectContent.Content.TryGetValue(ContentNames.Configuration, out var configuration))
            {
                // The Configuration entry is moved rather than copied: it is removed here and then
                // stored under ScriptData. Because this runs after the ScriptData step, a
                // CvaSequenceStep that has both values ends up with its configuration, and its own
                // ScriptData is discarded.
                projectContent.Content.Remove(ContentNames.Configuration);

                if (projectContent.Content.TryGetValue(ContentNames.ScriptData, out var previousScriptData) && previousScriptData != null)
                {
                    Logger.Warn("Overwriting previous ScriptData with the step configuration.");
                }

                // Uses indexer assignment, so an existing ScriptData entry is replaced; the stored
                // value is the configuration exactly as found, which may be null.
                projectContent.Content[ContentNames.ScriptData] = configuration;
            }

            // The returned ProjectContent carries InputOperations and OutputOperations even when
            // they are null, because those two entries are added without a check.
            return projectContent;
        }
    }


}
