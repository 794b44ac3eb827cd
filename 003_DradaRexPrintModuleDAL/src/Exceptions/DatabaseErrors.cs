/*
 * Declares database error types: an empty ErrorType enum nested in DatabaseErrors,
 * ImmutableProduct with a nested Field class, and a protected ConflictingEntityException
 * constructor that hands type and message to its base.
 */
using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.DAL.Exceptions
{
    public class DatabaseErrors
    {
        public enum ErrorType
        {
        }
    }

    public class ImmutableProduct
    {
        public class Field
        {
        }
    }

    public partial class ConflictingEntityException
    {
        protected ConflictingEntityException(DatabaseErrors.ErrorType type, String message, ImmutableProduct conflictingRecords, Object param)
            : base(type, message)
        {
        }
    }
}
