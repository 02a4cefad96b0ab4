using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates an issue with the subtype of a Contour3D operation.
    /// </summary>
    [Serializable]
    public class Contour3DSubtypeException : OperationException
    {
        /// <summary>
        /// Initializes a new instance of the Contour3DSubtypeException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public Contour3DSubtypeException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "OperationException4" is shared by every public overload. It is
            // distinct from the key used by Contour2DSubtypeException.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException4");
        }

        /// <summary>
        /// Initializes a new instance of the Contour3DSubtypeException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public Contour3DSubtypeException(string Message)
            : base(Message)
        {
            // This sets the same localized name as the other overloads. The message argument
            // reaches the base unchanged.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException4");
        }

        /// <summary>
        /// Initializes a new instance of the Contour3DSubtypeException class with no additional information.
        /// </summary>
        public Contour3DSubtypeException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException3"))
        {
            // With no message, "OperationException3" supplies the message and
            // "OperationException4" supplies the name. Both values are read from resources each
            // time this constructor runs.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException4");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Contour3DSubtypeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
