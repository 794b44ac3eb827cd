/*
 * Base data-layer error that pairs a DatabaseErrors.ErrorType category with the exception message.
 * Instances are built through the static Create factory.
 */
using System;

namespace DradaRex.PrintModule.DAL.Exceptions
{
    public class DatabaseException : Exception
    {
        private DatabaseErrors.ErrorType _type;
        public DatabaseErrors.ErrorType Type
        {
            get { return _type; }
            private set { _type = value; }
        }

        /// <summary>
        /// Protected, so outside callers use Create, while subclasses chain here to set Type.
        /// </summary>
        protected DatabaseException(DatabaseErrors.ErrorType type, String message)
            : base(message)
        {
            Type = type;
        }

        public static DatabaseException Create(DatabaseErrors.ErrorType type, String message)
        {
            return new DatabaseException(type, message);
        }
    }
}
