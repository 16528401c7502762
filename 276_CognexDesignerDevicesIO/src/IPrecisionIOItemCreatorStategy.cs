namespace Cognex.Designer.Devices.IO
{
    /// <summary>
    /// Precision IO element factory
    /// </summary>
    public interface IPrecisionIOItemCreatorStategy
    {
        /// <summary>
        /// Creates a new instance of <see cref="ICauseLineCollection"/> interface.
        /// </summary>
        /// <returns>
        /// A new instance of <see cref="ICauseLineCollection"/> interface.
        /// </returns>
        ICauseLineCollection CreateCauseLineCollection();


        /// <summary>
        /// Creates a new response line collection object.
        /// </summary>
        /// <returns></returns>
        IResponseLineCollection CreateResponseLineCollection();


        /// <summary>
        /// Creates the cause ndm collection.
        /// </summary>
        /// <returns></returns>
        ICauseNdmCollection CreateCauseNdmCollection();

        /// <summary>
        /// Creates the response line.
        /// </summary>
        /// <returns></returns>
        IResponseLine CreateResponseLine();

        /// <summary>
        /// Creates the cause ndm.
        /// </summary>
        /// <returns></returns>
        ICauseNdm CreateCauseNdm();

        /// <summary>
        /// Creates a cause line.
        /// </summary>
        /// <returns></returns>
        ICauseLine CreateCauseLine();

        /// <summary>
        /// Creates the precision IO event.
        /// </summary>
        /// <returns></returns>
        IPrioEvent CreatePrecisionIOEvent();
    }
}
