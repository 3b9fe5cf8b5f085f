/*
 * Lists logging categories, each with a Description attribute holding its text label.
 */
using System.ComponentModel;

namespace SelteRio.LoggingUtility.Enums;

public enum LoggingType
{
    /// <summary>
    /// Empty is zero, so default(LoggingType) yields it.
    /// </summary>
    [Description("EMPTY")]
    Empty,

    [Description("DEBUG")]
    Debug,

    [Description("ERROR")]
    Error,

    [Description("SOFT ERROR")]
    SoftError,

    [Description("HARD ERROR")]
    HardError
}
