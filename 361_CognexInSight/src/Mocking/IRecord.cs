using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>
    /// Defines an object that stores start and end time of a
    /// request or command.
    /// </summary>
    internal interface IRecord : IComparable, IEquatable<IRecord>
    {
        /// <summary>
        /// gets the path of the directory that contains this
        /// record if a path is set.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// gets time observance for start of processing
        /// request or command.
        /// </summary>
        TimeSpan StartTime { get; }

        /// <summary>
        /// gets time observance for end of processing
        /// request or command.
        /// </summary>
        TimeSpan EndTime { get; }

        /// <summary>
        /// if the command or request response results in
        /// an exception, this gets the exception object.
        /// </summary>
        Exception Exception { get; }
    }
}
