using System;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Models;
using DradaRex.PrintModule.Core.Shtrih.Drivers;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.Shtrih.Port;

namespace DradaRex.PrintModule.Core.Shtrih.Interceptors
{
    /// <summary>
    /// Перехватчик POS-программы: видит каждую команду ФР до её выполнения и по ним собирает чек.
    /// </summary>
    internal abstract class Interceptor
    {
        /// <summary>Команда ФР перед выполнением</summary>
        public abstract void Intercept(ShtrihCommand command);
    }

    /// <summary>
    /// Перехватчик, который ничего не меняет в командах ФР
    /// </summary>
    internal class Defailt : Interceptor
    {
        public Defailt(ShtrihDevice device)
        {
            Device = device;
        }

        public ShtrihDevice Device { get; private set; }

        public override void Intercept(ShtrihCommand command)
        {
        }
    }

    /// <summary>
    /// Что кассa даёт перехватчикам при старте: тип перехватчика из настроек и ФР, в виде, который ждут их конструкторы.
    /// </summary>
    internal class InterceptorContext
    {
        public InterceptorContext(InterceptorType interceptorsType, ShtrihDevice device)
        {
            InterceptorsType = interceptorsType;
            Device = device;
            Port = new ShtrihPort(device);
            PrintInfo = new Business.InterceptPrintInfo(device);
            DriverContext = new DriverContext(device, PrintInfo);
            SharedState = new Providers.Interfaces.SharedStateFields(PrintInfo);
            FiscalPrinter = new Receipts.FiscalPrinter(device, PrintInfo);
            PrintDocument = new Document.PrintDocument(device, PrintInfo);
            EmulatorState = new DradaRex.PrintModule.Core.Base.EmulatorState(device, PrintInfo);
        }

        public InterceptorType InterceptorsType { get; private set; }

        public ShtrihDevice Device { get; private set; }

        public ShtrihPort Port { get; private set; }

        public DriverContext DriverContext { get; private set; }

        public Business.InterceptPrintInfo PrintInfo { get; private set; }

        public Providers.Interfaces.SharedStateFields SharedState { get; private set; }

        public Receipts.FiscalPrinter FiscalPrinter { get; private set; }

        public Document.PrintDocument PrintDocument { get; private set; }

        public DradaRex.PrintModule.Core.Base.EmulatorState EmulatorState { get; private set; }
    }

    /// <summary>
    /// Создаёт перехватчик: аргумент его конструктора — контекст или то свойство контекста, тип которого конструктор ждёт.
    /// </summary>
    internal static class TypeActivator
    {
        public static T CreateInstance<T>(Type type, object[] args)
        {
            var values = args.Concat(args.Where(arg => arg != null).SelectMany(arg => arg.GetType().GetProperties().Select(property => property.GetValue(arg, null)))).ToArray();
            foreach (var constructor in type.GetConstructors())
            {
                var parameters = constructor.GetParameters();
                var arguments = parameters.Select(parameter => values.FirstOrDefault(parameter.ParameterType.IsInstanceOfType)).ToArray();
                if (arguments.All(argument => argument != null))
                    return (T)constructor.Invoke(arguments);
            }
            throw new MissingMethodException(type.FullName, ".ctor");
        }
    }
}
