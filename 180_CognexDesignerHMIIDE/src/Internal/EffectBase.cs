namespace Cognex.Designer.HMI.Internal
{
    /// <summary>
    /// Base of the named visual effects that the HMI editor offers (the effect library and its
    /// picker): an effect is known by its name and handed out as a copy.
    /// </summary>
    public abstract class EffectBase
    {
        protected EffectBase(string name)
        {
            Name = name;
        }

        /// <summary>The name the effect is listed and looked up by.</summary>
        public string Name { get; }

        /// <summary>A copy of the effect, so that changing it leaves this one untouched.</summary>
        public virtual EffectBase Clone()
        {
            return (EffectBase)MemberwiseClone();
        }
    }
}
