using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that the array index is less than zero or greater than the array length.
    /// </summary>
    [Serializable]
    public class InvalidArrayIndexException : MathException
    {
        /// <summary>
        /// Initializes a new instance of the InvalidArrayIndexException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public InvalidArrayIndexException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "MathException1" is used by all public constructors. It is applied
            // after the base constructor, so it overrides anything the base set.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("MathException1");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidArrayIndexException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public InvalidArrayIndexException(string Message)
            : base(Message)
        {
            // This uses the same localized name as the other overloads. The caller's message goes
            // to the base unchanged.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("MathException1");
        }

        /// <summary>
        /// Initializes a new instance of the InvalidArrayIndexException class with no additional information.
        /// </summary>
        public InvalidArrayIndexException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("MathException2"))
        {
            // With no message, "MathException2" becomes the message and "MathException1" the name.
            // Both are looked up in resources each time this constructor runs.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("MathException1");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected InvalidArrayIndexException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
