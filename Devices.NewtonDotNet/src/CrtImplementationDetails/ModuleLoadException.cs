/*
 * Exception types for a module that fails to load: ModuleLoadException carries a message and an
 * optional cause, and ModuleLoadExceptionHandlerException adds a second, nested exception raised
 * while the first was being handled. Both round-trip through binary serialization, and the derived
 * type writes its extra field under a key that its serialization constructor reads back.
 */
using System;
using System.Runtime.Serialization;
using System.Security;

namespace CrtImplementationDetails{

    [Serializable]
    internal class ModuleLoadException : Exception
    {
        /// <summary>
        /// Matches word for word the message that Module1.ThrowNestedModuleLoadException passes to
        /// the handler exception.
        /// </summary>
        public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

        /// <summary>
        /// Deserialization constructor, which the runtime calls with data written by GetObjectData.
        /// </summary>
        protected ModuleLoadException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public ModuleLoadException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ModuleLoadException(string message)
            : base(message)
        {
        }
    }

    [Serializable]
    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        /// <summary>
        /// The slots are type, message, primary exception and nested exception, in that order.
        /// formatArgs is filled to match.
        /// </summary>
        private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

        /// <summary>
        /// Backing field for NestedException. The primary cause stays in InnerException, so the two
        /// exceptions are kept side by side.
        /// </summary>
        private Exception m_NestedException;

        protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Reads the key and type that GetObjectData writes. Renaming either on only one side
            // breaks deserializing existing data.
            NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
        }

        public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
            : base(message, innerException)
        {
            NestedException = nestedException;
        }

        public Exception NestedException
        {
            get
            {
                return m_NestedException;
            }
            set
            {
                m_NestedException = value;
            }
        }

        /// <summary>
        /// Fills formatString's four slots and writes any null part as an empty string, so
        /// string.Format never sees null. For example, message "load failed" with no inner or
        /// nested exception gives the type name, then ": load failed", then both marker blocks with
        /// an empty line between each start and end line.
        /// </summary>
        public override string ToString()
        {
            object[] formatArgs;
            string innerText;
            string nestedText;
            if (InnerException != null)
            {
                innerText = InnerException.ToString();
            }
            else
            {
                innerText = string.Empty;
            }

            if (NestedException != null)
            {
                nestedText = NestedException.ToString();
            }
            else
            {
                nestedText = string.Empty;
            }

            formatArgs = new object[4];
            // Type's ToString gives the full name, such as
            // CrtImplementationDetails.ModuleLoadExceptionHandlerException.
            formatArgs[0] = GetType();
            string nestedArg;
            string innerArg;
            string messageArg;
            if (Message != null)
            {
                messageArg = Message;
            }
            else
            {
                messageArg = string.Empty;
            }

            formatArgs[1] = messageArg;
            if (innerText != null)
            {
                innerArg = innerText;
            }
            else
            {
                innerArg = string.Empty;
            }

            formatArgs[2] = innerArg;
            if (nestedText != null)
            {
                nestedArg = nestedText;
            }
            else
            {
                nestedArg = string.Empty;
            }
            formatArgs[3] = nestedArg;
            return string.Format(formatString, formatArgs);     
        }

        [SecurityCritical]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Stored with declared type Exception so that the constructor's GetValue cast matches,
            // including when the value is null.
            info.AddValue("NestedException", NestedException, typeof(Exception));
        }
    }

}
