namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A status LED style that the HMI settings offer: the style and the name shown for it.
    /// </summary>
    internal sealed class StatusLevelStyleItem
    {
        public static readonly StatusLevelStyleItem Geometric = new StatusLevelStyleItem(SolmetorStatusLevelStyle.Geometric);
        public static readonly StatusLevelStyleItem OKorNG = new StatusLevelStyleItem(SolmetorStatusLevelStyle.OKorNG);
        public static readonly StatusLevelStyleItem Check = new StatusLevelStyleItem(SolmetorStatusLevelStyle.Check);

        private StatusLevelStyleItem(SolmetorStatusLevelStyle value)
        {
            Value = value;
        }

        public SolmetorStatusLevelStyle Value { get; private set; }

        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
