namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// One argument value sent with a run of a property sheet's function: the argument's number, whether it takes
    /// part in the run, three further flags as the sender gives them, the value, and an information text.
    /// </summary>
    public class SolmetorRunSingleArg
    {
        public SolmetorRunSingleArg(int argNum, bool enabled, bool flag1, bool flag2, bool flag3, object value)
        {
            ArgNum = argNum;
            Enabled = enabled;
            Flags = new[] { flag1, flag2, flag3 };
            Value = value;
        }

        public int ArgNum { get; }

        public bool Enabled { get; }

        public bool[] Flags { get; }

        public object Value { get; }

        public string Info { get; set; }
    }
}
