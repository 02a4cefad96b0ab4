using System;
using System.Text;
using System.Xml.Serialization;

namespace Dorriria.App.Exceptions
{
    /// <summary>
    /// An exception that indicates solids are currently not supported.
    /// </summary>
    [Serializable]
    public class SolidsNotAllowedException : SolidException
    {
        /// <summary>
        /// Initializes a new instance of the SolidsNotAllowedException class with a specified error message and a reference to the inner exception that is the cause of this exception.
        /// </summary>
        /// <param name="Message"></param>
        /// <param name="InnerException"></param>
        public SolidsNotAllowedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The name key "SolidsException1" is shared by all public constructors. The Name is
            // set after the base constructor has run, so it replaces any name the base assigned.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SolidsException1");
        }

        /// <summary>
        /// Initializes a new instance of the SolidsNotAllowedException class with a specified error message.
        /// </summary>
        /// <param name="Message"></param>
        public SolidsNotAllowedException(string Message)
            : base(Message)
        {
            // This uses the same localized name as the other overloads. The caller's message goes
            // to the base unchanged.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SolidsException1");
        }

        /// <summary>
        /// Initializes a new instance of the SolidsNotAllowedException class with no additional information.
        /// </summary>
        public SolidsNotAllowedException()
            : base(Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SolidsException2"))
        {
            // The default message comes from "SolidsException2" and the Name from
            // "SolidsException1". Both are looked up in resources each time this constructor runs.
            this.Name = Dorriria.NETHook.ResourceStrings.ApplicationStrings.GetString("SolidsException1");
        }

        /// <summary>
        /// Used by .NET Remoting to re-create this exception from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected SolidsNotAllowedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
