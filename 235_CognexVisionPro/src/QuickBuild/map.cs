/*
 * Immutable event-argument types for job manager, job, tool link, error and I/O error events. Each
 * one copies its constructor arguments into readonly fields and exposes them through getter-only
 * properties, so a handler can read what the raiser passed but cannot change it. No constructor
 * validates its input, so a null job, name or message is stored and returned unchanged.
 */
using System;

using Cognex.VisionPro;

namespace Cognex.VisionPro.QuickBuild
{
    /// <summary>
    /// Pairs the job an action concerns with the action itself, so one handler can tell both apart.
    /// </summary>
    public class CogJobManagerActionEventArgs :EventArgs
    {
        private readonly CogJob         _job;
        private readonly CogActionConstants _action;
        
        
        public CogJobManagerActionEventArgs(CogJob job,CogActionConstants action)
        {
            _job = job;
            _action = action;
        }

        public CogJob Job
        {
            get
            {
                return _job;
            }
        }

        public CogActionConstants Action
        {
            get
            {
                return _action;
            }
        }
    }

    /// <summary>
    /// Carries only the action; unlike the manager-level type, no job reference is stored.
    /// </summary>
    public class CogJobActionEventArgs : EventArgs
    {
        private readonly CogActionConstants _action;

        public CogJobActionEventArgs(CogActionConstants action)
        {
            _action = action;
        }

        public CogActionConstants Action
        {
            get
            {
                return _action;
            }
        }
    }

    /// <summary>
    /// Holds a single name string supplied by whoever raises the event.
    /// </summary>
    public class PellaRioToolLinkEventArgs :EventArgs
    {
        public PellaRioToolLinkEventArgs(string name)
        {
            _name = name;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        private readonly string _name;

    }

    public class CogJobErrorEventArgs :EventArgs
    {
        private readonly string _name;

        public CogJobErrorEventArgs(string name)
        {
            _name = name;
        }

        public string Name
        {
            get { return _name; }
        }
    }

    /// <summary>
    /// Keeps a name, a message text and an error code together; message and code are stored
    /// independently, so nothing checks that they agree.
    /// </summary>
    public class CogJobIOErrorEventArgs : EventArgs
    {
        private readonly string _name;
        private readonly string _errMsg;
        private readonly CogIOErrorConstants _errCode;

        public CogJobIOErrorEventArgs(string name, string message, CogIOErrorConstants errorCode)
        {
            _name = name;
            _errMsg = message;
            _errCode = errorCode;
        }

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errMsg;
            }
        }

        public CogIOErrorConstants ErrorCode
        {
            get
            {
                return _errCode;
            }
        }
    }
}
