using System;

namespace Cognex.Designer.Core.ObjectModel.Internal
{
    public interface IExportable
    {
        bool CanExport();

        ProjectContent Export(ExportContext context);
    }
}
