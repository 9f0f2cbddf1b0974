/*
 * Bit flags for a column; Ignore sets both NoRead and NoWrite, and None sets neither.
 */
using System;

namespace CYLATRO.Database.Annotations
{
    [Flags]
    public enum NoColumnModes
    {
        NoRead = 1,
        NoWrite = 2,
        Ignore = NoRead | NoWrite,

        None = 0
    }
}
