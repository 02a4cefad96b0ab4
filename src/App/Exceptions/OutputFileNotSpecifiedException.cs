using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that an output file was neither specified nor detected.
    /// </summary>
    [Serializable]
    public class OutputFileNotSpecifiedException : NestingException
    {
        /// <summary>
        /// Initializes a new instance of the OutputFileNotSpecifiedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public OutputFileNotSpecifiedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The display name comes from the resource key "NestingException1", so it follows the
            // current UI culture rather than the class name. Every constructor here sets the same
            // key, so the name stays the same whichever overload builds the exception.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("NestingException1");
        }

        /// <summary>
        /// Initializes a new instance of the OutputFileNotSpecifiedException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public OutputFileNotSpecifiedException(string Message)
            : base(Message)
        {
            // This sets the same localized name as the other overloads. The caller's message is
            // passed to the base unchanged, and only the Name is taken from resources.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("NestingException1");
        }

        /// <summary>
        /// Initializes a new instance of the OutputFileNotSpecifiedException class with no additional information.
        /// </summary>
        public OutputFileNotSpecifiedException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("NestingException2"))
        {
            // With no message given, the base gets the resource text "NestingException2" as its
            // message, while Name still uses "NestingException1". The message and the name
            // therefore come from two different keys.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("NestingException1");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected OutputFileNotSpecifiedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
