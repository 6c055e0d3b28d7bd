/*
 * Log severity kinds, each carrying a Description attribute with its display label.
 */
using System.ComponentModel;

namespace VelnoRex.LoggingUtility.Enums;

public enum LoggingType
{
    /// <summary>
    /// Zero, so a default LoggingType value reads as Empty.
    /// </summary>
    [Description("EMPTY")]
    Empty = 0,

    [Description("DEBUG")]
    Debug,

    [Description("ERROR")]
    Error,

    [Description("SOFT ERROR")]
    SoftError,

    [Description("HARD ERROR")]
    HardError
}
