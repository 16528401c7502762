namespace Cognex.Designer.InSight
{
    /// <summary>
    /// Defines an interface for a channel that reacts to a trigger event.
    /// </summary>
    public interface IEventChannel
    {
        /// <summary>
        /// The trigger event of the channel.
        /// </summary>
        TriggerEvent TriggerEvent { get; }

        /// <summary>
        /// Whether the channel is enabled.
        /// </summary>
        bool IsEnabled { get; }
    }

    /// <summary>
    /// The different allowed trigger events.
    /// </summary>
    public enum TriggerEvent
    {
        ///<summary>
        ///Acquisition Error
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "AcquisitionError")]
        AcquisitionError = 0,

        ///<summary>
        ///Discrete 0
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete0")]
        Discrete0 = 100,

        ///<summary>
        ///Discrete 1
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete1")]
        Discrete1 = 101,

        ///<summary>
        ///Discrete 2
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete2")]
        Discrete2 = 102,

        ///<summary>
        ///Discrete 3
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete3")]
        Discrete3 = 103,

        ///<summary>
        ///Discrete 4
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete4")]
        Discrete4 = 104,

        ///<summary>
        ///Discrete 5
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete5")]
        Discrete5 = 105,

        ///<summary>
        ///Discrete 6
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete6")]
        Discrete6 = 106,

        ///<summary>
        ///Discrete 7
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "Discrete7")]
        Discrete7 = 107,

        ///<summary>
        ///External 0
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External0")]
        External0 = 200,

        ///<summary>
        ///External 1
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External1")]
        External1 = 201,

        ///<summary>
        ///External 2
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External2")]
        External2 = 202,

        ///<summary>
        ///External 3
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External3")]
        External3 = 203,

        ///<summary>
        ///External 4
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External4")]
        External4 = 204,

        ///<summary>
        ///External 5
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External5")]
        External5 = 205,

        ///<summary>
        ///External 6
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External6")]
        External6 = 206,

        ///<summary>
        ///External 7
        ///</summary>
        [Cognex.Designer.Core.DisplayName(typeof(Cognex.Designer.InSight.Properties.Resources), "External7")]
        External7 = 207,
    }
}
