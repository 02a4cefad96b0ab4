using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates an issue with the subtype of a Contour2D operation.
    /// </summary>
    [Serializable]
    public class Contour2DSubtypeException : OperationException
    {
        /// <summary>
        /// Initializes a new instance of the Contour2DSubtypeException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public Contour2DSubtypeException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "OperationException2" is shared by every public overload.
            // Contour3DSubtypeException uses keys 3 and 4 instead, so the two exceptions display
            // different names.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException2");
        }

        /// <summary>
        /// Initializes a new instance of the Contour2DSubtypeException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public Contour2DSubtypeException(string Message)
            : base(Message)
        {
            // This uses the same localized name as the other overloads. The caller's message is
            // passed through to the base.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException2");
        }

        /// <summary>
        /// Initializes a new instance of the Contour2DSubtypeException class with no additional information.
        /// </summary>
        public Contour2DSubtypeException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException1"))
        {
            // The default message comes from "OperationException1" and the name from
            // "OperationException2". These are separate lookups in the resource table.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("OperationException2");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected Contour2DSubtypeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
