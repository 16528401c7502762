/*
 * Records how a run of a block went (name, result, error text, exception, pin results and
 * processing time) and links it to child statuses to form a tree. Children are appended under a
 * lock, and Children exposes that same list. The extension class searches a tree for a status by
 * block name through a depth-first walk. Exception carries no DataMember, so data-contract
 * serialization leaves it out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Cognex.Designer.Sequences
{
    [DataContract(Name = nameof(BlockStatus))]
    public class BlockStatus
    {
        /// <summary>
        /// Taken only by AddChildStatus, so appends from several threads to one parent do not
        /// interleave; reads of Children take no lock.
        /// </summary>
        private readonly object _lock = new object();
        private List<BlockStatus> _children = new List<BlockStatus>();
        private string _blockName;
        private Dictionary<string, object> _data;
        private string _errorMessage;
        private Exception _exception;
        private PinResultCollection _inputPinResults;
        private PinResultCollection _outputPinResults;
        private double _processingTime;
        private BlockResultStatus _result;

        internal BlockStatus(string blockName, BlockResultStatus resultStatus, double processingTime,
            string errorMessage)
        {
            BlockName = blockName;
            Result = resultStatus;
            ErrorMessage = errorMessage;
            ProcessingTime = processingTime;
        }

        /// <summary>
        /// The status of a run of the block that is starting: named after the block, result not
        /// known yet.
        /// </summary>
        internal BlockStatus(IBlock block)
            : this(block.Handle != null ? block.Handle.ShortName : block.Name, BlockResultStatus.Unknown, 0, null)
        {
        }

        /// <summary>
        /// Parameterless constructor for deserialization; the DataMember properties are filled in
        /// afterwards through their setters.
        /// </summary>
        [JsonConstructor]
        protected BlockStatus()
        {
        }

        [DataMember]
        public string BlockName
        {
            get => _blockName;
            internal set => _blockName = value;
        }

        [DataMember]
        public IEnumerable<BlockStatus> Children
        {
            get => _children;
            // Copies the incoming sequence into a new list, so later AddChildStatus calls append
            // to this status's own list; a null value throws here.
            private set => _children = value.ToList();
        }

        [DataMember]
        public Dictionary<string, object> Data
        {
            get => _data;
            private set => _data = value;
        }

        [DataMember]
        public string ErrorMessage
        {
            get => _errorMessage;
            internal set => _errorMessage = value;
        }

        public Exception Exception
        {
            get => _exception;
            internal set => _exception = value;
        }

        [DataMember]
        public PinResultCollection InputPinResults
        {
            get => _inputPinResults;
            internal set => _inputPinResults = value;
        }

        [DataMember]
        public PinResultCollection OutputPinResults
        {
            get => _outputPinResults;
            internal set => _outputPinResults = value;
        }

        [DataMember]
        public double ProcessingTime
        {
            get => _processingTime;
            internal set => _processingTime = value;
        }

        [DataMember]
        public BlockResultStatus Result
        {
            get => _result;
            internal set => _result = value;
        }

        internal void AddChildStatus(BlockStatus blockResult)
        {
            lock (_lock)
            {
                _children.Add(blockResult);
            }
        }
    }

    public static class BlockStatusExtensions
    {
        public static BlockStatus GetBlockResultFor(this BlockStatus results, string name)
        {
            if (results == null)
                return null;

            // The root itself is checked first, and null is returned when no status matches. For
            // root A with children [B, C], the visit order is A, then C and C's subtree, then B,
            // so among siblings with the same name the later-added child is found.
            return results.AllBelow().FirstOrDefault(status => status.BlockName == name);
        }

        private static IEnumerable<BlockStatus> AllBelow(this BlockStatus b)
        {
            var unvisited = new Stack<BlockStatus>();
            unvisited.Push(b);
            while (unvisited.Any())
            {
                var currentNode = unvisited.Pop();
                yield return currentNode;
                // Children are pushed in list order, so the last child is popped and visited
                // first.
                foreach (var child in currentNode.Children) unvisited.Push(child);
            }
        }
    }
}
