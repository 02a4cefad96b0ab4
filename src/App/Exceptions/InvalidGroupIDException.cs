using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that the requested group ID does not exist.
    /// </summary>
    [Serializable]
    public class InvalidGroupIDException : GroupException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidGroupIDException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public InvalidGroupIDException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The Name is read from the resource key "GroupException1" on each construction, so
            // the displayed text depends on the culture active at throw time. All three public
            // overloads use this same key.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException1");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidGroupIDException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public InvalidGroupIDException(string Message)
            : base(Message)
        {
            // This uses the same name key as the other overloads, so callers can rely on a
            // consistent Name no matter which constructor is used. The message argument goes to
            // the base as given.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException1");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidGroupIDException class with no additional information.
        /// </summary>
        public InvalidGroupIDException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException2"))
        {
            // The default message comes from "GroupException2" and the name from
            // "GroupException1". Both values are looked up in resources each time this constructor
            // runs.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("GroupException1");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected InvalidGroupIDException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
