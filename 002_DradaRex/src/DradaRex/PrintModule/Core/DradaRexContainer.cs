using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Configuration;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.DAL.Entities;
using DradaRex.PrintModule.DAL.Entities.OfflineQueueItems;
using DradaRex.PrintModule.Devices.Drivers;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.Resources;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core
{
  internal static class DradaRexContainer
  {
    #region Контейнер

    /// <summary>Словарь с запущенными кассами</summary>
    static readonly Dictionary<string, DradaRexContainerValue> _container = new Dictionary<string, DradaRexContainerValue>();

    /// <summary>Событие, вызываемое при ошибке кассы</summary>
    public static event DradaRexErrorHandler OnCashboxError = null;

    /// <summary>Обработчик событий изменения времени у системы</summary>
    static DradaRexContainer()
    {
      Microsoft.Win32.SystemEvents.TimeChanged += (sender, e) => DebugLog.Log("Системное время было изменено, произошло переключение: " + DateTime.Now.ToString());
    }

    /// <summary>Вызов обработчика ошибки кассы</summary>
    private static void OnCashboxErrorRaiseEvent(string fiscalNumber, DradaRexErrorEventArgs eventParameters)
    {
      DradaRexErrorHandler handler = OnCashboxError;

      if (handler != null)
      {
        handler(fiscalNumber, eventParameters);
      }
    }

    /// <summary>Удаляет кассу из контейнера</summary>
    /// <param name="fiscalNumber">Номер кассы</param>
    public static void Remove(string fiscalNumber)
    {
      var currentCashBox = _container[fiscalNumber];

      currentCashBox.Driver.Dispose();

      if (currentCashBox.IsOpen)
      {
        Stop(fiscalNumber);
        currentCashBox.Dispose();
      }

      _container.Remove(fiscalNumber);
    }

    /// <summary>Удаляет все кассы из контейнера</summary>
    public static void RemoveAll()
    {
      var fiscalNumbers = _container.Keys.ToArray();

      foreach (var fiscalNumber in fiscalNumbers)
      {
        Remove(fiscalNumber);
      }
    }

    /// <summary>Обновляет учётные данные подключения кассы</summary>
    /// <param name="fiscalNumber">Номер кассы</param>
    /// <param name="login"></param>
    /// <param name="password"></param>
    /// <param name="token"></param>
    internal static bool UpdateCredentials(string fiscalNumber, string login, string password, string token)
    {
      if (!_container.ContainsKey(fiscalNumber))
      {
        return false;
      }

      _container[fiscalNumber].Driver.FiscalDriver.Client.Connection.Credentials.Update(login, password, token);

      return true;
    }

    /// <summary>Получение состояния подключения</summary>
    /// <param name="fiscalNumber"></param>
    internal static string GetConnectionState(string fiscalNumber)
    {
      if (!_container.ContainsKey(fiscalNumber))
      {
        return Resourced.E_6CDA6559;
      }

      return _container[fiscalNumber].Driver.FiscalDriver.Client.Connection.State.GetMessage();
    }

    /// <summary>Запускает кассу</summary>
    /// <param name="fiscalNumber">Номер кассы</param>
    /// <param name="serverUrls">Адреса сервера фискализации</param>
    /// <param name="requestTimeout">Таймаут запросов к серверу</param>
    /// <param name="proxySettings">Настройки прокси</param>
    /// <param name="cashboxSettings">Настройки кассы</param>
    /// <param name="syncTimeHandler">Обработчик события синхронизации времени</param>
    public static bool Start(string fiscalNumber, string[] serverUrls, TimeSpan requestTimeout, ProxyConfiguration proxySettings, Configuration.CashboxSettings cashboxSettings, SyncTimeHandler syncTimeHandler)
    {
      if (_container.ContainsKey(fiscalNumber) && _container[fiscalNumber].IsOpen)
        throw new Exception("Касса уже запущена.");

      var interceptor = cashboxSettings.Interceptor;

      var emulatorModel = cashboxSettings.Emulator.Model;

      var resetDocumentNumberOn9999 = cashboxSettings.Emulator.ResetDocumentNumberOn9999;

      var immediateResponse = cashboxSettings.Emulator.ImmediateResponse ?? false;

      var driversConfiguration = new DeviceDriversConfiguration {
        Printer = cashboxSettings.Devices.Printer.Type, 
        PrinterSettings = cashboxSettings.Devices.Printer.Properties,
      };

      var driver = new NewEmulatorDriver(serverUrls.First(), requestTimeout, proxySettings, fiscalNumber, new FiscalizationClientSettings {
        Login = cashboxSettings.Fiscalization.Login, 
        Password = cashboxSettings.Fiscalization.Password
      }) {
        _unitToPaymentType = new Dictionary<byte, PaymentTypeEnum> {
          {1, PaymentTypeEnum.Cash},
          {2, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType2.Type},
          {3, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType3.Type},
          {4, cashboxSettings.Fiscalization.PaymentsMapping.PaymentType4.Type}
        },
        _unitMapping = cashboxSettings.Fiscalization.UnitCode == null ? null : DradaRexDriver.GetDefaultMapping(cashboxSettings.Fiscalization.UnitCode.Value)
      };

      var executeDriver = new MasterDriver(interceptor, emulatorModel, resetDocumentNumberOn9999, immediateResponse, driversConfiguration, driver, syncTimeHandler, cashboxSettings.Printing ?? new PrintingFormatSettings()) {
        inputEmulatorComName = cashboxSettings.Emulator.PortName,
        inputEmulatorBaudRate = cashboxSettings.Emulator.BaudRate,
        inputEmulatorTimeout = cashboxSettings.Emulator.Timeout
      };

      try
      {
        executeDriver.Init();
      }
      catch (Exception)
      {
        executeDriver.Dispose();
        throw;
      }

      var dradaRexValue = new DradaRexContainerValue(executeDriver, fiscalNumber);
      dradaRexValue.OnError += (sender, e) => OnCashboxErrorRaiseEvent(fiscalNumber, new DradaRexErrorEventArgs(e.GetException().Message));
      _container[fiscalNumber] = dradaRexValue;

      dradaRexValue.Open();

      return dradaRexValue.IsOpen;
    }

    /// <summary>Останавливает кассу</summary>
    /// <param name="fiscalNumber">Номер кассы</param>
    public static void Stop(string fiscalNumber)
    {
      if (!_container.ContainsKey(fiscalNumber))
        return;

      _container[fiscalNumber].Stop();
    }

    /// <summary>Проверка состояния кассы на состояние готовности</summary>
    /// <param name="fiscalNumber"></param>
    public static bool IsOpen(string fiscalNumber)
    {
      return _container.ContainsKey(fiscalNumber) && _container[fiscalNumber].IsOpen;
    }

    #endregion // Контейнер

    #region Печать QR-кода

    /// <summary>Печать кода</summary>
    /// <param name="printerConfiguration"></param>
    /// <param name="model"></param>
    /// <param name="qrSizeEnum"></param>
    public static void PrintQrCode(PrinterConfiguration printerConfiguration, EmulatorModelEnum model, QRSizeEnum qrSizeEnum)
    {
      var repository = new CashboxRepository("");
      var equipmentDriver = new PrinterDriver();

      try
      {
        equipmentDriver.Open(model, new DeviceDriversConfiguration {
          Printer = printerConfiguration.Type,
          PrinterSettings = printerConfiguration.Properties
        }, new PrinterDriverContext(model, repository));
        PrintQrCode(equipmentDriver.Document, qrSizeEnum);
      }
      finally
      {
        equipmentDriver.Close();
      }
    }

    /// <summary>Печать кода</summary>
    /// <param name="doc"></param>
    /// <param name="qrSizeEnum"></param>
    static void PrintQrCode(PrintDocument doc, QRSizeEnum qrSizeEnum)
    {
      doc.Append(x => x.Center("").Fill('*'), true);
      doc.Append(x => x.Center(""), true);
      doc.Append("", true);
      doc.Append(DateTime.Now.ToString("dd.MM.yy hh:mm:ss"), true);
      doc.Append("", true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left(""), true);
      doc.Append(x => x.Right(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left(""), true);
      doc.Append(x => x.Right(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left("").Right(""));
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append(x => x.Left("").Right(""), true);
      doc.Append("", true);
      doc.Append(string.Format("", DateTime.Now), true);
      doc.Append("", true);
      doc.Append(TextHelper.Wrap("", (int)doc.GetCharacterLimit(), Environment.NewLine), true);

      doc.PrintQrCode("", qrSizeEnum, null);

      doc.Append(x => x.Center("").Fill('*'), true);
      doc.Print();
    }

    #endregion // Печать QR-кода

    #region Диагностическая информация

    /// <summary>Дайгностика виртуальной кассы, считывание простых параметров состояния</summary>
    public static ServiceParameters GetDiagnosticInformation(string fiscalNumber)
    {
      var repository = new CashboxRepository(fiscalNumber);

      try
      {
        return repository.Execute(() =>
        {
          var cashBox = repository.Get<Cashbox>().FirstOrDefault();

          if (cashBox == null)
          {
            return new ServiceParameters { IsOnline = false };
          }

          var count = repository.Get<MoneyPlacementQueueItem>().Count() + repository.Get<TicketQueueItem>().Count() + repository.Get<XReportQueueItem>().Count() + repository.Get<ZReportQueueItem>().Count();

          return new ServiceParameters {
            IsOnline = IsOpen(fiscalNumber),
            QueueSize = count,
            WorkMode = cashBox.Mode,
            ModeChangedDateTime = cashBox.ModeChangedDateTime
          };
        });
      }
      catch (Exception e)
      {
        DebugLog.Error("", e);
        return new ServiceParameters { IsOnline = false };
      }
      finally
      {
        repository.Close();
      }
    }

    #endregion // Диагностическая информация
  }
}
