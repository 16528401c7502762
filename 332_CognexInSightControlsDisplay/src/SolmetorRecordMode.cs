/*
 * Which results get recorded: all, good, bad, or sorted; the enum is exposed to COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Controls.Display
{
	[ComVisible(true)]
	[Guid("69C50522-C6D1-476A-AB48-0109B13FD28A")]
    public enum SolmetorRecordMode
    {
        All,
        Good,
        Bad,
        Sort,
    }
}
