using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Commands;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;

namespace DradaRex.PrintModule.Core.Shtrih
{
    /// <summary>
    /// Эмулируемый фискальный регистратор: принимает данные кадра запроса, создаёт команду фабрикой команд
    /// по её коду, выполняет её и отдаёт данные кадра ответа. Команды читают параметры запроса
    /// (<see cref="FiscalRegister.GetByte"/>) и собирают ответ (<see cref="DeviceEmulator.Append(byte)"/> … <see cref="DeviceEmulator.Append()"/>) через него.
    /// </summary>
    internal partial class ShtrihDevice : ShtrihPrinter, IShtrihInProc
    {
        private readonly ShtrihCommandFactory _factory;

        /// <summary>Фабрика команд и реестр перехватчиков перебирают типы сборки: под Mono такой перебор в нескольких потоках разом падает (SIGSEGV), поэтому по одному</summary>
        private static readonly object TypeScanLock = new object();

        public ShtrihDevice(InterceptorType interceptorType)
        {
            InterceptorType = interceptorType;
            DeviceState = new ShtrihDeviceState();
            DeviceState.Attach(DeviceMetrics);
            DeviceState.Tables = () => Tables;
            lock (TypeScanLock)
            {
                _factory = new ShtrihCommandFactory(this);
                InitializeInterceptors();
            }
        }

        /// <summary>Перехватчик кассы</summary>
        public InterceptorType InterceptorType { get; private set; }

        /// <summary>Состояние ФР и кассы</summary>
        public DeviceState DeviceState { get; private set; }

        /// <summary>Выполняет запрос POS-программы и возвращает данные кадра ответа</summary>
        public byte[] Execute(byte[] requestData)
        {
            var request = new ShtrihCommandStruct(requestData);
            try
            {
                var command = _factory.CreateCommand(request);
                AppLog.WriteDebug("Команда 0x{0:X2}: {1}", request.CommandCode, command.GetType().Name);
                return (Intercept(command) ?? command.Execute()).ToArray();
            }
            catch (Exception e)
            {
                AppLog.nwbhey(string.Format("Команда 0x{0:X2} не выполнена", request.CommandCode), e);
                return new ShtrihCommandStruct(request, ResultCode.InvalidParameterValue).ToArray();
            }
        }

        #region Чтение запроса

        /// <summary>Следующие 4 байта параметров запроса (младший байт первым)</summary>
        public int GetInt32()
        {
            int value = 0;
            for (int i = 0; i < 4; i++)
                value |= GetByte() << (8 * i);
            return value;
        }

        #endregion

        /// <summary>
        /// Номер оператора по паролю; пароль с байтами в обратном порядке тоже принимается.
        /// null, если такого пароля нет.
        /// </summary>
        public byte? FindOperator(int password)
        {
            var passwords = DeviceState.OperatorPasswords;
            foreach (var candidate in new[] { password, BitConverter.ToInt32(Enumerable.Reverse(BitConverter.GetBytes(password)).ToArray(), 0) })
            {
                var match = passwords.Where(pair => pair.Value == candidate).Select(pair => (byte?)pair.Key).FirstOrDefault();
                if (match != null)
                    return match;
            }
            return null;
        }

        /// <summary>Номер оператора по паролю в первых 4 байтах запроса, как его читают семейства команд; null, если запрос короче или такого пароля нет</summary>
        public byte? FindOperator(ShtrihCommandStruct request)
        {
            return request.Data.Length < 4 ? null : FindOperator(BitConverter.ToInt32(request.Data, 0));
        }

        /// <summary>Состояние ФР после выполнения команды</summary>
        public AnswerCode StatusAfterCommandExec()
        {
            return AnswerCode.Ok;
        }
    }
}
