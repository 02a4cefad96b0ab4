/*
 * Defines a family of serializable exception types rooted at DorririaException, which adds a Name
 * string alongside the standard message and inner exception. Every constructor sets Name from an
 * ApplicationStrings resource lookup. Each subclass's constructor body reassigns Name after its
 * base constructor has run, so the most-derived type's key decides the final value. Parameterless
 * constructors also look up a localized default message, while the other constructors pass the
 * caller's message through unchanged. Only DorririaException writes Name into serialization data
 * and reads it back; the subclasses' serialization constructors rely on it, so a subclass keeps
 * its Name across a round trip.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

// Dorriria.NETHook References
using Dorriria.NETHook.ResourceStrings;

namespace Dorriria.App.Exceptions
{
    //
    // General
    //

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class DorririaException : Exception
    {
        /// <summary>
        /// Holds the label set by the constructors or the Name setter. It is the only state the
        /// subclasses share, and GetObjectData is what carries it into serialized data.
        /// </summary>
        private string m_Name;

        public DorririaException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // Runs after Exception's constructor has stored the message and inner exception. A
            // subclass body runs after this one and replaces the value, so this key's text
            // survives only on a plain DorririaException.
            this.Name = ApplicationStrings.GetString("DorririaException1");
        }

        public DorririaException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException1");
        }

        /// <summary>
        /// With no message supplied, the message also comes from the resource table. When that key
        /// has no text, the message is the marker string that ApplicationStrings.GetString builds,
        /// never null.
        /// </summary>
        public DorririaException()
            : base(ApplicationStrings.GetString("DorririaException2"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException1");
        }

        /// <summary>
        /// Deserialization restores the base class's state and the Name that GetObjectData wrote.
        /// </summary>
        protected DorririaException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // SerializationInfo.GetString throws a SerializationException when the data holds no
            // "Name" entry, so serialized data must include it. The stored text is used as is and
            // not looked up again, so the Name keeps the language it was created in.
            m_Name = info.GetString("Name");
        }

        /// <summary>
        /// Writes the base class's state and the Name, which the serialization constructor reads back.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Calling the base first keeps the message, inner exception and other Exception state
            // in the data; the Name entry is added beside them.
            base.GetObjectData(info, context);
            // Written from the field, so a value assigned through the Name setter after
            // construction is what travels, including null.
            info.AddValue("Name", m_Name);
        }

        /// <summary>
        /// Every subclass constructor goes through this setter, so the label is whichever
        /// assignment ran last.
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            // The setter is public, so code that catches one of these exceptions can relabel it,
            // and the new value is the one serialized.
            set { m_Name = value; }
        }
    }

    /// <summary>
    /// Catching DatabaseException also catches the five types declared under Application below,
    /// since they derive from it.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class DatabaseException : DorririaException
    {
        public DatabaseException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // Example: new DatabaseException("x") first gets the DorririaException1 text from the
            // base constructor, then this line overwrites it with the DorririaException3 text;
            // Message stays "x".
            this.Name = ApplicationStrings.GetString("DorririaException3");
        }

        public DatabaseException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException3");
        }

        /// <summary>
        /// Passes the DorririaException4 text up as the message through DorririaException's message
        /// constructor. DorririaException's parameterless constructor is not used, so
        /// DorririaException2 is never looked up here.
        /// </summary>
        public DatabaseException()
            : base(ApplicationStrings.GetString("DorririaException4"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException3");
        }

        /// <summary>
        /// The body is empty because DorririaException's serialization constructor restores Name,
        /// and no subclass overrides GetObjectData, so the base method writes it. A subclass that
        /// adds its own fields would need to override both.
        /// </summary>
        protected DatabaseException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class TypeCasterException : DorririaException
    {
        public TypeCasterException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // The types from here through DorririaSystemException repeat the DatabaseException
            // pattern, each with its own key pair: the odd-numbered key gives the Name and the
            // next even one the default message, for example DorririaException7 and
            // DorririaException8 for GeometryException.
            this.Name = ApplicationStrings.GetString("DorririaException5");
        }

        public TypeCasterException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException5");
        }

        public TypeCasterException()
            : base(ApplicationStrings.GetString("DorririaException6"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException5");
        }

        protected TypeCasterException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class GeometryException : DorririaException
    {
        public GeometryException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException7");
        }

        public GeometryException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException7");
        }

        public GeometryException()
            : base(ApplicationStrings.GetString("DorririaException8"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException7");
        }

        protected GeometryException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class NestingException : DorririaException
    {
        public NestingException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException9");
        }

        public NestingException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException9");
        }

        public NestingException()
            : base(ApplicationStrings.GetString("DorririaException10"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException9");
        }

        protected NestingException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class GroupException : DorririaException
    {
        public GroupException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException11");
        }

        public GroupException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException11");
        }

        public GroupException()
            : base(ApplicationStrings.GetString("DorririaException12"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException11");
        }

        protected GroupException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class SolidException : DorririaException
    {
        public SolidException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException13");
        }

        public SolidException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException13");
        }

        public SolidException()
            : base(ApplicationStrings.GetString("DorririaException14"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException13");
        }

        protected SolidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Derives from DorririaException, not System.IO.IOException, so a handler catching IOException
    /// does not catch it.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class DorririaIOException : DorririaException
    {
        public DorririaIOException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException15");
        }

        public DorririaIOException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException15");
        }

        public DorririaIOException()
            : base(ApplicationStrings.GetString("DorririaException16"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException15");
        }

        protected DorririaIOException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class MathException : DorririaException
    {
        public MathException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException17");
        }

        public MathException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException17");
        }

        public MathException()
            : base(ApplicationStrings.GetString("DorririaException18"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException17");
        }

        protected MathException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class OperationException : DorririaException
    {
        public OperationException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException19");
        }

        public OperationException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException19");
        }

        public OperationException()
            : base(ApplicationStrings.GetString("DorririaException20"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException19");
        }

        protected OperationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
    // Fix up the naming conflict in the class
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class DorririaSystemException : DorririaException
    {
        /// <summary>
        /// Name is set twice: first by the DorririaException constructor and then here.
        /// </summary>
        public DorririaSystemException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DorririaException21");
        }

        public DorririaSystemException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DorririaException21");
        }

        public DorririaSystemException()
            : base(ApplicationStrings.GetString("DorririaException22"))
        {
            this.Name = ApplicationStrings.GetString("DorririaException21");
        }

        protected DorririaSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }


    //
    // Application
    //

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class IDNotFoundException : DatabaseException
    {
        /// <summary>
        /// Constructing this runs three Name assignments, in DorririaException, in
        /// DatabaseException and here, each a separate resource lookup. Only the DatabaseException1
        /// text remains, while handlers for DatabaseException or DorririaException still catch it.
        /// </summary>
        public IDNotFoundException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException1");
        }

        public IDNotFoundException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException1");
        }

        public IDNotFoundException()
            : base(ApplicationStrings.GetString("DatabaseException2"))
        {
            this.Name = ApplicationStrings.GetString("DatabaseException1");
        }

        /// <summary>
        /// Deserialization passes through DatabaseException to DorririaException, which reads the
        /// stored Name, so the IDNotFoundException label comes back without a new lookup.
        /// </summary>
        protected IDNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class EntityInvalidException : DatabaseException
    {
        public EntityInvalidException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException3");
        }

        public EntityInvalidException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException3");
        }

        public EntityInvalidException()
            : base(ApplicationStrings.GetString("DatabaseException4"))
        {
            this.Name = ApplicationStrings.GetString("DatabaseException3");
        }

        protected EntityInvalidException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class EntityWriteFailedException : DatabaseException
    {
        public EntityWriteFailedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            // In this type and the two after it the numbering is reversed: the Name uses the even
            // key, here DatabaseException6, and the default message uses the odd one,
            // DatabaseException5. New resource entries must follow the same pairing.
            this.Name = ApplicationStrings.GetString("DatabaseException6");
        }

        public EntityWriteFailedException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException6");
        }

        public EntityWriteFailedException()
            : base(ApplicationStrings.GetString("DatabaseException5"))
        {
            this.Name = ApplicationStrings.GetString("DatabaseException6");
        }

        protected EntityWriteFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class EntityReadFailedException : DatabaseException
    {
        public EntityReadFailedException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException8");
        }

        public EntityReadFailedException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException8");
        }

        public EntityReadFailedException()
            : base(ApplicationStrings.GetString("DatabaseException7"))
        {
            this.Name = ApplicationStrings.GetString("DatabaseException8");
        }

        protected EntityReadFailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// TypeMismatchException is a DatabaseException, not a TypeCasterException, so a handler for
    /// TypeCasterException does not catch it.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1032:ImplementStandardExceptionConstructors")]
    public class TypeMismatchException : DatabaseException
    {
        public TypeMismatchException(string Message, Exception InnerException)
            : base(Message, InnerException)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException10");
        }

        public TypeMismatchException(string Message)
            : base(Message)
        {
            this.Name = ApplicationStrings.GetString("DatabaseException10");
        }

        public TypeMismatchException()
            : base(ApplicationStrings.GetString("DatabaseException9"))
        {
            // The lookup uses ApplicationStrings.Culture at construction time, so creating the
            // exception on a thread with another UI culture gives a Name in that language.
            // Changing the culture later does not relabel instances that already exist.
            this.Name = ApplicationStrings.GetString("DatabaseException10");
        }

        /// <summary>
        /// The serialization chain needs this constructor. Without it, deserializing a
        /// TypeMismatchException would throw a SerializationException, because the serializer looks
        /// for this signature.
        /// </summary>
        protected TypeMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
