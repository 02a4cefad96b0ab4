using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that a null object has been passed to an editing dialog.
    /// </summary>
    [Serializable]
    public class NullParameterEditingDialogException : DorririaIOException
    {
        /// <summary>
        /// Initializes a new instance of the NullParameterEditingDialogException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public NullParameterEditingDialogException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // Although the class derives from DorririaIOException, its name key is "IOException2".
            // That key is shared by every public overload.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("IOException2");
        }

        /// <summary>
        /// Initializes a new instance of the NullParameterEditingDialogException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public NullParameterEditingDialogException(string Message)
            : base(Message)
        {
            // This sets the same localized name as the other overloads. The caller's message is
            // passed to the base as given.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("IOException2");
        }

        /// <summary>
        /// Initializes a new instance of the NullParameterEditingDialogException class with no additional information.
        /// </summary>
        public NullParameterEditingDialogException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("IOException1"))
        {
            // Here the default message uses "IOException1" and the name uses "IOException2", which
            // is the reverse of the numbering the other classes follow.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("IOException2");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected NullParameterEditingDialogException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
