namespace Cognex.InSight.EZBuilderView.Protocols
{
    /// <summary>
    /// The EtherNet/IP robot's edit view: the output-buffer formatting screen, kept with the
    /// robot protocol whose buffer it edits.
    /// </summary>
    public class FormatRobotBufferControl : FormatOutputBufferControl
    {
        public RobotProtocolBase Protocol { get; set; }
    }
}
