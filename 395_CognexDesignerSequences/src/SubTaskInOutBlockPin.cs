namespace Cognex.Designer.Sequences
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// A pin of a sub-task or of its inputs and outputs blocks: the pins that the user adds to a
    /// sub-task's interface (the blocks copy the values between the sub-task's pins and their own).
    /// </summary>
    [DataContract(Name = "SubTaskInOutBlockPin")]
    public class SubTaskInOutBlockPin : Pin
    {
        public SubTaskInOutBlockPin(string name, Type type, IBlock parent)
            : base(name, type, parent)
        {
        }
    }
}
