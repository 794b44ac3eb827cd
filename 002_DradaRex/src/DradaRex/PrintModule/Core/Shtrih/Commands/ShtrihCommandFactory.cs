namespace DradaRex.PrintModule.Core.Shtrih.Commands {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using DradaRex.PrintModule.Core.Core.Common.Helpers;
    using DradaRex.PrintModule.Core.Shtrih.Commands.ConcreteCommands;
    using DradaRex.PrintModule.Core.Shtrih.Enums;

    /// <summary>
    /// Создает команды устройства по коду команды
    /// </summary>
    class ShtrihCommandFactory
    {
        #region Fields

        private readonly ShtrihDevice _device;
        private readonly Dictionary<ushort, Type> _commandTypes;
        #endregion

        #region Constructor

        public ShtrihCommandFactory(ShtrihDevice device)
        {
            _device = device;
            _commandTypes = GetCommandTypes(device.InterceptorType);
        }
        #endregion

        #region Public members

        public ShtrihCommand CreateCommand(ShtrihCommandStruct str)
        {
            ShtrihCommand command;
            if (_commandTypes.ContainsKey(str.CommandCode))
            {
                command = (ShtrihCommand)Activator.CreateInstance(_commandTypes[str.CommandCode], new object[] { _device, str });
            }
            else
            {
                command = new UnknownCommand(_device, str);
            }
            return command;
        }
        #endregion

        #region Private members

        private Dictionary<ushort, Type> GetCommandTypes(InterceptorType interceptorType)
        {
            var result = new Dictionary<ushort, Type>(255);
            var groups = Assembly.GetExecutingAssembly().GetTypes()
                .Where(type => type.IsClass && !type.IsAbstract)
                .Where(type => Attribute.IsDefined(type, typeof(CommandAttribute), false))
                .Select(type => new Pair<Type, CommandAttribute>(type, type.GetCustomAttributes(typeof(CommandAttribute), false).OfType<CommandAttribute>().Single()))
                .GroupBy(pair => pair.Second.Code);

            foreach (var group in groups)
            {
                var pair = group.SingleOrDefault(item => item.Second.InterceptorType == interceptorType)
                           ?? group.SingleOrDefault(item => item.Second.InterceptorType == InterceptorType.None);
                if (pair != null)
                {
                    result.Add(pair.Second.Code, pair.First);
                }
            }
            return result;
        }
        #endregion
    }
}
