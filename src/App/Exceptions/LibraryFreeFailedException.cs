using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates that the Library_Free function failed.
    /// </summary>
    [Serializable]
    public class LibraryFreeFailedException : DorririaSystemException
    {
        /// <summary>
        /// Initializes a new instance of the LibraryFreeFailedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public LibraryFreeFailedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "SystemException1" is used by all public constructors. It is assigned
            // after the base constructor and so overrides whatever the base set.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException1");
        }

        /// <summary>
        /// Initializes a new instance of the LibraryFreeFailedException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public LibraryFreeFailedException(string Message)
            : base(Message)
        {
            // This uses the same localized name as the other overloads. The caller's message goes
            // to the base as given.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException1");
        }

        /// <summary>
        /// Initializes a new instance of the LibraryFreeFailedException class with no additional information.
        /// </summary>
        public LibraryFreeFailedException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException2"))
        {
            // The default message comes from "SystemException2" and the name from
            // "SystemException1". StringUtilityFailedException uses keys 3 and 4.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SystemException1");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LibraryFreeFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
