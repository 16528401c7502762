namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// ExportContext class provides context for exporting IExportable objects.
    /// </summary>
    public class ExportContext
    {
        private IExportable[] m_exportables;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ExportContext()
        {
            // Empty rather than null, so callers can iterate without a check.
            m_exportables = new IExportable[0];
        }

        /// <summary>
        /// Constructor for specifying single IExportable object.
        /// </summary>
        /// <param name="exportable">Exportable object</param>
        public ExportContext(IExportable exportable)
        {
            // A null argument still gives one element.
            m_exportables = new IExportable[] { exportable };
        }

        /// <summary>
        /// Constructor for specifying array of IExportable objects.
        /// </summary>
        /// <param name="exportables">Exportable objects</param>
        public ExportContext(IExportable[] exportables)
        {
            // The caller's array is kept by reference, so later changes to it show in Exportables;
            // a null argument leaves Exportables null.
            m_exportables = exportables;
        }

        /// <summary>
        /// Exportable objects
        /// </summary>
        public IExportable[] Exportables => m_exportables;
    }
}
