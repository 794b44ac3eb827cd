/*
 * Wraps a boolean outcome so a check reads as one chain. OrThrow raises PrintModuleException only
 * when the condition captured by IsTrue or IsNotNull was false.
 */
using System;

namespace DradaRex.PrintModule.Exceptions
{
    /// <summary>Проверка ответа модуля печати: <c>ModuleAssert.IsTrue(условие).OrThrow(сообщение, причина)</c></summary>
    internal class ModuleAssert
    {
        private readonly Boolean _holds;

        private ModuleAssert(Boolean holds)
        {
            _holds = holds;
        }

        public static ModuleAssert IsTrue(Boolean condition)
        {
            return new ModuleAssert(condition);
        }

        public static ModuleAssert IsNotNull(Object value)
        {
            return new ModuleAssert(value != null);
        }

        public void OrThrow(String message, Exception innerException)
        {
            // When the condition holds, OrThrow returns without doing anything.
            if (!_holds)
                throw new PrintModuleException(message, innerException);
        }
    }
}
