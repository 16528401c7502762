/*
 * Declares what a cell-permissions palette view must support: a replaceable list of permission
 * items, an enabled flag, edits to that list by item or index, and an update keyed by uid.
 */
using System.Collections.Generic;

namespace Cognex.InSight.JobView.UserAccess
{
    public interface ICellPermissionsPaletteView
    {        
        List<CellPermissionsPaletteItem> Permissions { get; set; }        
        bool Enabled { get; set; }
        void Add(CellPermissionsPaletteItem item);
        void Remove(CellPermissionsPaletteItem item);
        void Insert(int index, CellPermissionsPaletteItem item);        
        void Update(string uid, string permission);
    }
}
