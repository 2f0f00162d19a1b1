// Stand-in for the IDE framework's PELTELOR.ElreVia.Core.Messages: the message interface and its severities.
namespace PELTELOR.ElreVia.Core.Messages
{
    using System;

    /// <summary>Severity of a message</summary>
    [Flags]
    public enum Severity
    {
        Error = 1,
        Warning = 2,
    }

    /// <summary>A message about an object</summary>
    public interface IMessage
    {
        /// <summary>Message text</summary>
        string Text { get; }

        /// <summary>Severity</summary>
        Severity Severity { get; }

        /// <summary>Position of the element concerned</summary>
        long Position { get; }
    }
}
