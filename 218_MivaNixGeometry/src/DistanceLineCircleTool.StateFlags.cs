namespace MivaNix.Geometry
{
    using Cognex.Rbbt.Interop;

    public sealed partial class DistanceLineCircleTool
    {
        #region Member Fields
        /// <summary>
        ///  Constant to use in Field parameter of Set/GetRecord functions to enable saving, recalling, displaying or retrieving
        ///  last run records.
        /// </summary>
        public const long SfLastRunRecordEnable = 256;
        /// <summary>
        ///  Constant to use in Field parameter of Set/GetRecord functions to enable saving, recalling, displaying or retrieving
        ///  last run diagnostics records.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 512;
        /// <summary>
        ///  Constant to use in Field parameter of Set/GetRecord functions to enable saving, recalling, displaying or retrieving
        ///  current records.
        /// </summary>
        public const long SfCurrentRecordEnable = 1024;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing Line.
        /// </summary>
        public const long SfLine = 2048;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing InputCircle.
        /// </summary>
        public const long SfInputCircle = 4096;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing CircleX.
        /// </summary>
        public const long SfCircleX = 8192;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing CircleY.
        /// </summary>
        public const long SfCircleY = 16384;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing LineX.
        /// </summary>
        public const long SfLineX = 32768;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing LineY.
        /// </summary>
        public const long SfLineY = 65536;
        /// <summary>
        ///  Constant to use in Field parameter of CreateCurrentRecord and CreateLastRunRecord to specify to create a record
        ///  containing Distance.
        /// </summary>
        public const long SfDistance = 131072;
        #endregion Member Fields
    }
}
