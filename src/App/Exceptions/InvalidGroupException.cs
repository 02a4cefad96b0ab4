using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that the specified group ID does not represent a group.
    /// </summary>
    [Serializable]
    public class InvalidGroupException : GroupException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidGroupException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public InvalidGroupException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // This class takes its name from "GroupException4" and its default message from
            // "GroupException3". These keys differ from the ones used by InvalidGroupIDException,
            // even though both classes derive from GroupException.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException4");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidGroupException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public InvalidGroupException(string Message)
            : base(Message)
        {
            // This uses the same localized name as the other overloads. The message supplied by
            // the caller goes to the base as given.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException4");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidGroupException class with no additional information.
        /// </summary>
        public InvalidGroupException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException3"))
        {
            // With no message, "GroupException3" becomes the message and "GroupException4" the
            // name. They are two separate resource lookups.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException4");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected InvalidGroupException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
