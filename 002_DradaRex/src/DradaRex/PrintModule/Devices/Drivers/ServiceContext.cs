using System;
using System.Collections.Generic;

namespace DradaRex.PrintModule.Devices.Drivers
{
    /// <summary>Службы, которые драйверы устройств берут у кассы: по одной на тип</summary>
    internal class ServiceContext
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>Регистрирует службу</summary>
        public void Set<T>(T service)
        {
            services[typeof(T)] = service;
        }

        /// <summary>Служба типа T; незарегистрированная создаётся со значениями по умолчанию</summary>
        public T Get<T>() where T : new()
        {
            object service;
            if (!services.TryGetValue(typeof(T), out service))
            {
                services[typeof(T)] = service = new T();
            }
            return (T)service;
        }
    }

    /// <summary>
    /// Параметры импульса денежного ящика: parameter1 — выход, parameter2 и parameter3 — время включения и выключения (ESC p m t1 t2).
    /// </summary>
    internal class CashDrawerParameters : Dictionary<string, byte>
    {
        public CashDrawerParameters()
        {
            this["parameter1"] = 0;
            this["parameter2"] = 25;
            this["parameter3"] = 250;
        }
    }

    /// <summary>Наблюдение за устройствами кассы: фабрика, создавшая их, и службы кассы</summary>
    internal class DeviceStateMonitor
    {
        public ServiceContext Context { get; private set; }

        public DeviceDriverFactory Factory { get; private set; }

        public void Initialize(ServiceContext context, DeviceDriverFactory factory)
        {
            Context = context;
            Factory = factory;
        }
    }
}
