/*
 * Holds one code completion answer: a start and end position, two flags and a list of completion
 * items, each serialized under a lower-camel JSON key through Newtonsoft.Json attributes. The
 * constructor runs an initialization call and then gives the new instance an empty items list.
 * Empty builds such a fresh instance on every access rather than sharing one. Equals compares two
 * results by value, covering positions, flags and the items in order.
 */
namespace Cognex.Designer.Scripting.JavaScript.IDE {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Helpers;
    using Newtonsoft.Json;
    
    
    public class CodeCompletionResult : IEquatable<CodeCompletionResult> {
        
        private int start;
        
        private int end;
        
        private bool isProperty;
        
        private bool isObjectKey;
        
        private List<CodeCompletionItem> completions;
        
        public CodeCompletionResult() {
            CO5sEPhCP6SpH4XhV2.NJOADhoFiIhdt67r9V.YMefJXmzGS16H();
            // Assigning through the property makes Completions non-null by default, but a caller
            // can still set it to null later, and Equals allows for that.
            Completions = new List<CodeCompletionItem>();
        }

        [JsonProperty(PropertyName = "start")]
        public int Start {
            get {
                return start;
            }
            set {
                start = value;
            }
        }
        
        [JsonProperty(PropertyName = "end")]
        public int End {
            get {
                return end;
            }
            set {
                end = value;
            }
        }
        
        [JsonProperty(PropertyName = "isProperty")]
        public bool IsProperty {
            get {
                return isProperty;
            }
            set {
                isProperty = value;
            }
        }
        
        [JsonProperty(PropertyName = "isObjectKey")]
        public bool IsObjectKey {
            get {
                return isObjectKey;
            }
            set {
                isObjectKey = value;
            }
        }
        
        [JsonProperty(PropertyName = "completions")]
        public List<CodeCompletionItem> Completions {
            get {
                return completions;
            }
            set {
                completions = value;
            }
        }
        
        [JsonIgnore]
        public static CodeCompletionResult Empty {
            get {
                // Returns a new object per call, so a caller that adds items to it never changes
                // what later callers get.
                return new CodeCompletionResult();
            }
        }
        
        /// <summary>
        /// Results match when positions, flags and items in order all match; a shared Completions
        /// list, including both null, counts as equal when the other fields match.
        /// </summary>
        public bool Equals(CodeCompletionResult other) {
            if ((other == null)) {
                return false;
            }
            if (ReferenceEquals(other.Completions, Completions)) {
                return (other.Start == Start) && (other.End == End) && (other.IsProperty == IsProperty) && (other.IsObjectKey == IsObjectKey);
            }
            // A null list on only one side makes the results unequal, and this check runs before
            // SequenceEqual, which would throw on a null argument.
            if ((other.Completions == null)) {
                return false;
            }
            if ((Completions == null)) {
                return false;
            }
            if ((other.Start != Start) 
                        || (other.End != End)) {
                return false;
            }
            if ((other.IsProperty != IsProperty) 
                        || (other.IsObjectKey != IsObjectKey)) {
                return false;
            }
            // SequenceEqual uses the default equality comparer for CodeCompletionItem, so item
            // matching follows that type's own Equals, and a different item order gives false.
            return other.Completions.SequenceEqual(Completions);
        }
    }
}
