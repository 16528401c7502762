namespace Cognex.DataMan.SDK.Events
{
    /// <summary>
    /// Possible values for the TransmitResultTypes property. Each matches the name of its respective
    /// event notification arguments property.
    /// </summary>
    public struct TransmittedResultTypes
    {
        /// <summary>
        /// Each flag has the same name as the property that carries that kind of data in its event
        /// arguments.
        /// </summary>
        public bool XmlResult;
        public bool XmlStatistic;
        public bool ImageData;
        public bool ImageGraphic;
        public bool TrainingResult;
        public bool CQAlignmentGraphic;
    };
}
