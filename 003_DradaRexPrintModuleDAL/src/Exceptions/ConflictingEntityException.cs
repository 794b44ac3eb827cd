/*
 * Error listing the records that conflict with a given record. Create overloads build it from a
 * category and message, optionally with a conflicting product and an extra parameter, or by
 * copying the category and message of an earlier DatabaseException.
 */
using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.DAL.Exceptions
{
    public partial class ConflictingEntityException : DatabaseException
    {
        private IEnumerable<ImmutableProduct.Field> _conflictingRecords;
        public IEnumerable<ImmutableProduct.Field> ConflictingRecords
        {
            get { return _conflictingRecords; }
            protected set { _conflictingRecords = value; }
        }

        /// <summary>
        /// The casts pick the overload taking ImmutableProduct and Object, passing null for both.
        /// </summary>
        protected ConflictingEntityException(DatabaseErrors.ErrorType type, String message)
            : this(type, message, (ImmutableProduct)null, (Object)null) { }

        /// <summary>
        /// Hides the base factory, so this call returns the derived type.
        /// </summary>
        public new static ConflictingEntityException Create(DatabaseErrors.ErrorType type, String message)
        {
            return new ConflictingEntityException(type, message);
        }

        public static ConflictingEntityException Create(DatabaseErrors.ErrorType type, String message, ImmutableProduct conflictingRecords, Object param)
        {
            return new ConflictingEntityException(type, message, conflictingRecords, param);
        }

        /// <summary>
        /// obj must not be null, and only its Type and Message are carried over.
        /// </summary>
        public static ConflictingEntityException Create(DatabaseException obj, ImmutableProduct conflictingRecord, Object param)
        {
            return new ConflictingEntityException(obj.Type, obj.Message, conflictingRecord, param);
        }
    }
}
