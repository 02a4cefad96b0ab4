using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that the StringCopy or String_Free function failed.
    /// </summary>
    [Serializable]
    public class StringUtilityFailedException : DorririaSystemException
    {
        /// <summary>
        /// Initializes a new instance of the StringUtilityFailedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public StringUtilityFailedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "SystemException3" is shared by every public overload, which keeps this
            // exception's name distinct from LibraryFreeFailedException.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException3");
        }

        /// <summary>
        /// Initializes a new instance of the StringUtilityFailedException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public StringUtilityFailedException(string Message)
            : base(Message)
        {
            // This sets the same localized name as the other overloads. The caller's message is
            // passed to the base unchanged.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException3");
        }

        /// <summary>
        /// Initializes a new instance of the StringUtilityFailedException class with no additional information.
        /// </summary>
        public StringUtilityFailedException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException4"))
        {
            // With no message, "SystemException4" is the message and "SystemException3" the name.
            // Both are looked up in resources each time this constructor runs.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException3");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected StringUtilityFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
