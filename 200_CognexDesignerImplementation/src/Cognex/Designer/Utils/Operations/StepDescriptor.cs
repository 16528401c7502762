namespace Cognex.Designer.Utils.Operations
{
    /// <summary>
    /// One step of a stepped operation or scope: its name, shown while the step runs, and its
    /// share of the progress, relative to the other steps.
    /// </summary>
    public class StepDescriptor
    {
        public StepDescriptor(string name, OperationTime time)
            : this(name, time == OperationTime.UNKNOWN ? 1.0 : (double)(long)time)
        {
        }

        public StepDescriptor(string name, double relativeTime)
        {
            Name = name;
            RelativeTime = relativeTime;
        }

        public string Name { get; }

        public double RelativeTime { get; }

        public static StepDescriptor Create(string name, OperationTime time)
        {
            return new StepDescriptor(name, time);
        }

        public static StepDescriptor<T> Create<T>(string name, double relativeTime, T associatedData)
        {
            return new StepDescriptor<T>(name, relativeTime, associatedData);
        }
    }

    /// <summary>A step that carries the item it works on.</summary>
    public class StepDescriptor<T> : StepDescriptor
    {
        public StepDescriptor(string name, double relativeTime, T associatedData)
            : base(name, relativeTime)
        {
            AssociatedData = associatedData;
        }

        public T AssociatedData { get; }
    }
}
