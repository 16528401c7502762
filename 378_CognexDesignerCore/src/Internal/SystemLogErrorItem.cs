#region Using Directives

using System;

#endregion Using Directives

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// This class houses properties which are use to add data to the SystemLog
    /// errors collections.
    /// </summary>
    public class SystemLogErrorItem
    {
        /// <summary>
        /// Error message
        /// </summary>
        private string _message;

        /// <summary>
        /// Error group name.
        /// </summary>
        private string _groupName;

        /// <summary>        
        /// Exception
        /// </summary>
        private Exception _exception;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLogErrorItem"/> class.
        /// </summary>
        public SystemLogErrorItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLogErrorItem"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SystemLogErrorItem(string message)
        {
            // Every constructor chains to this one, so Message is set before Exception and
            // GroupName.
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLogErrorItem"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The ex.</param>
        public SystemLogErrorItem(string message, Exception ex)
            : this(message)
        {
            // Exception may be null here; HasException then reports false.
            Exception = ex;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemLogErrorItem"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The ex.</param>
        /// <param name="groupName">Name of the group.</param>
        public SystemLogErrorItem(string message, Exception ex, string groupName)
            : this(message, ex)
        {
            // GroupName stays null unless this constructor or the setter supplies it.
            GroupName = groupName;
        }

        /// <summary>
        /// Gets or sets the group name.
        /// </summary>
        /// <value>The name of the group.</value>
        public string GroupName
        {
            get { return _groupName; }
            set { _groupName = value; }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// Gets or sets the exception.
        /// </summary>
        /// <value>The exception.</value>
        public Exception Exception
        {
            get { return _exception; }
            // Setting Exception to null after construction makes HasException false again.
            set { _exception = value; }
        }

        /// <summary>
        /// Has exception is true if there is an exception, false if not.
        /// </summary>
        /// <value><c>true</c> if this instance has exception; otherwise, <c>false</c>.</value>
        public bool HasException
        {
            // Depends only on Exception; a message alone, or a null message, does not count.
            get { return Exception != null; }
        }
    }
}
