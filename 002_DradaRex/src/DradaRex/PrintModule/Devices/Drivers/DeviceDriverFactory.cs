using System;
using System.IO;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Configuration.Printers;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Drivers.Printers;
using DradaRex.PrintModule.Devices.Drivers.Printers.EscPos.Custom.ThermalPrinters.Specific;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih;
using DradaRex.PrintModule.Devices.Drivers.Printers.Tsp100;
using DradaRex.PrintModule.Devices.Drivers.PosPrinters;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Devices.Drivers
{
    internal class DeviceDriverFactory
    {
		#region Properties

		private readonly string dataDirectory = FileSystemHelper.DataDirectory;

		public PrinterFacade Printer { get; private set; }

		public ICashDrawer CashDrawer { get; private set; }

		public IFiscalRegistrar FiscalRegistrar { get; private set; }

		private IReceiptPrinter PrinterDevice { get; set; }

		public DeviceStateMonitor StateMonitor { get; private set; }

		#endregion

		#region Methods

		public void Initialize(EmulatorModelEnum model, DeviceDriversConfiguration configuration, ServiceContext context)
		{
			if (!Directory.Exists(dataDirectory))
			{
				FileSystemHelper.CreateDirectory(dataDirectory);
			}

			StateMonitor = new DeviceStateMonitor();
			StateMonitor.Initialize(context, this);

			CreatePrinter(model, configuration, context);

			Printer = new PrinterFacade(PrinterDevice);
		}

		private void CreatePrinter(EmulatorModelEnum model, DeviceDriversConfiguration configuration, ServiceContext context)
		{
			if (configuration.PrinterSettings != null)
			{
				configuration.PrinterSettings.Validate();
			}

			switch (configuration.Printer)
			{
				case PrinterTypeEnum.Shtrih:
					CreateShtrihPrinter(model, configuration);
					return;
				case PrinterTypeEnum.File:
					CreateFilePrinter(configuration);
					return;
				case PrinterTypeEnum.Prim88:
					CreatePrimPrinter(configuration);
					return;
				case PrinterTypeEnum.MebiusNCR7197:
					CreateNcr7197Printer(configuration, context);
					return;
				case PrinterTypeEnum.Mebius3K:
					CreateMebiusPrinter(configuration, context);
					return;
				case PrinterTypeEnum.OPos:
					CreatePosPrinter(configuration);
					return;
				case PrinterTypeEnum.Aura:
					CreateAuraPrinter(configuration, context);
					return;
				case PrinterTypeEnum.WindowsPrinter:
					CreateWindowsPrinter(configuration);
					return;
				case PrinterTypeEnum.CustomTG2480H:
					CreateTg2480HPrinter(configuration);
					return;
				case PrinterTypeEnum.PortFpg1000:
					CreateNcr7167Printer(configuration, context);
					return;
				case PrinterTypeEnum.SerialEscPosPrinter:
					CreateSerialEscPosPrinter(configuration, context);
					return;
				case PrinterTypeEnum.UsbEscPosPrinter:
					CreateUsbEscPosPrinter(configuration, context);
					return;
				default:
					throw new NotSupportedException();
			}
		}

		private void CreateSerialEscPosPrinter(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			SerialEscPosPrinterSettings printerSettings = configuration.PrinterSettings as SerialEscPosPrinterSettings;
			FiscalRegistrar = null;

			IPort port;
			if (printerSettings.BufferTimeoutInMs == 0)
			{
				port = new CommunicationProvider(printerSettings.Connection);
			}
			else
			{
				port = new DelayCommunicationProvider(printerSettings.Connection, printerSettings.BufferTimeoutInMs);
			}

			CashDrawer = new EscPosCashDrawer(port,
				() => context.Get<CashDrawerParameters>()["parameter1"],
				() => context.Get<CashDrawerParameters>()["parameter2"],
				() => context.Get<CashDrawerParameters>()["parameter3"]);
			PrinterDevice = new EscPosThermalPrinter(port, printerSettings.Model);
		}

		private void CreateUsbEscPosPrinter(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			UsbEscPosPrinterSettings printerSettings = configuration.PrinterSettings as UsbEscPosPrinterSettings;
			FiscalRegistrar = null;

			IPort port;
			if (!RuntimeInfo.IsWindows)
			{
				port = new BufferedUsbChannel(printerSettings.PrinterPath, printerSettings.BufferTimeoutInMs);
			}
			else
			{
				port = new UsbChannel(printerSettings.PrinterPath);
			}

			CashDrawer = new EscPosCashDrawer(port,
				() => context.Get<CashDrawerParameters>()["parameter1"],
				() => context.Get<CashDrawerParameters>()["parameter2"],
				() => context.Get<CashDrawerParameters>()["parameter3"]);
			PrinterDevice = new EscPosThermalPrinter(port, printerSettings.Model);
		}

		private void CreateShtrihPrinter(EmulatorModelEnum model, DeviceDriversConfiguration configuration)
		{
			ShtrihPrinterSettings printerSettings = ObjectHelper.Cast<ShtrihPrinterSettings>(configuration.PrinterSettings);
			var protocol = new ShtrihCommands(new ShtrihBaseProtocol(printerSettings.Connection), printerSettings.Password);
			FiscalRegistrar = new ShtrihFiscalRegistrar(protocol);

			switch (model)
			{
				case EmulatorModelEnum.ShtrihFrF:
				case EmulatorModelEnum.ShtrihFrK:
				case EmulatorModelEnum.ShtrihFrPTKZ:
					PrinterDevice = new ShtrihReceiptPrinter(protocol);
					break;
				case EmulatorModelEnum.ShtrihMFr:
				case EmulatorModelEnum.ShtrihOnline:
					PrinterDevice = new ShtrihReceiptPrinter(protocol);
					PrinterDevice.Prepare();
					break;
				case EmulatorModelEnum.ShtrihLightFKZ:
					PrinterDevice = new ShtrihReceiptPrinter(protocol);
					PrinterDevice.Prepare();
					break;
				default:
					throw new NotSupportedException();
			}
			PrinterDevice.Initialize();

			CashDrawer = new ShtrihCashDrawer(protocol);
			CashDrawer.Initialize();
		}

		private void CreateFilePrinter(DeviceDriversConfiguration configuration)
		{
			FilePrinterSettings printerSettings = configuration.PrinterSettings as FilePrinterSettings;
			FiscalRegistrar = null;

			PrinterDevice = new FilePrinter(Path.Combine(dataDirectory, printerSettings.FileName));
			CashDrawer = new EmptyDrawer();
		}

		private void CreatePrimPrinter(DeviceDriversConfiguration configuration)
		{
			PrimSettings printerSettings = configuration.PrinterSettings as PrimSettings;
			var protocol = new PrimProtocol(new PrimChannel(printerSettings.Connection), printerSettings.Password);
			FiscalRegistrar = null;

			var printer = new PrimPrinter(protocol, printerSettings.Model);
			PrinterDevice = printer;
			printer.Open();

			CashDrawer = new PrimCashDrawer(protocol);
		}

		private void CreateNcr7197Printer(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			var channel = new Ncr7197Channel((configuration.PrinterSettings as Ncr7197PrinterSettings).Connection);
			FiscalRegistrar = null;

			var printer = new Ncr7197Printer(channel);
			PrinterDevice = printer;
			printer.Open();

			CashDrawer = new Ncr7197CashDrawer(channel,
				() => context.Get<CashDrawerParameters>()["parameter1"],
				() => context.Get<CashDrawerParameters>()["parameter2"]);
		}

		private void CreateMebiusPrinter(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			MebiusSettings printerSettings = configuration.PrinterSettings as MebiusSettings;
			var channel = new MebiusChannel(printerSettings.Connection);
			FiscalRegistrar = null;

			PrinterDevice = new MebiusProtocol(channel, printerSettings.Password).CreatePrinter();

			CashDrawer = new MebiusCashDrawer(channel,
				() => context.Get<CashDrawerParameters>()["parameter1"],
				() => context.Get<CashDrawerParameters>()["parameter2"]);
		}

		private void CreatePosPrinter(DeviceDriversConfiguration configuration)
		{
			PosPrinterSettings printerSettings = ObjectHelper.Cast<PosPrinterSettings>(configuration.PrinterSettings);
			FiscalRegistrar = null;

			DirectoryInfo temporaryFilesPath = new DirectoryInfo(Path.Combine(dataDirectory, "PrintModule\\Temp\\Escpos"));
			PrinterDevice = new DradaRexReceiptPrinter(printerSettings.LogicName, printerSettings.CommandTimeout, printerSettings.ReconnectsCount, printerSettings.ReconnectTimeout, temporaryFilesPath);
			CashDrawer = new EmptyDrawer();
		}

		private void CreateAuraPrinter(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			AuraPrinterSettings printerSettings = ObjectHelper.Cast<AuraPrinterSettings>(configuration.PrinterSettings);
			var channel = new AuraChannel(printerSettings.Connection);
			FiscalRegistrar = null;

			var printer = new AuraPrinter(channel, printerSettings.Password, printerSettings.UserPassword, printerSettings.Use80mmPaper);
			PrinterDevice = printer;
			printer.Open();

			CashDrawer = new AuraCashDrawer(channel, printerSettings.Password, printerSettings.UserPassword,
				() => context.Get<CashDrawerParameters>()["parameter1"],
				() => context.Get<CashDrawerParameters>()["parameter2"],
				() => context.Get<CashDrawerParameters>()["parameter3"]);
		}

		private void CreateWindowsPrinter(DeviceDriversConfiguration configuration)
		{
			WindowsPrinterSettings printerSettings = ObjectHelper.Cast<WindowsPrinterSettings>(configuration.PrinterSettings);
			FiscalRegistrar = null;

			PrinterDevice = new TextPrinter(printerSettings.PrinterName, printerSettings.BillWidth, printerSettings.FontName, printerSettings.FontSize);
			CashDrawer = new EmptyDrawer();
		}

		private void CreateTg2480HPrinter(DeviceDriversConfiguration configuration)
		{
			Tg2480HSettings printerSettings = ObjectHelper.Cast<Tg2480HSettings>(configuration.PrinterSettings);
			var port = new CommunicationProvider(printerSettings.Connection);
			FiscalRegistrar = null;

			PrinterDevice = new Descriptor(new PrinterPort(port), printerSettings.PrintWidth, printerSettings.UseFontA, printerSettings.UseLessCpi, printerSettings.DisableLoop, printerSettings.HoldTicketInMouth, TimeSpan.FromSeconds(printerSettings.RetractTimeout));
			CashDrawer = new EmptyDrawer();
		}

		private void CreateNcr7167Printer(DeviceDriversConfiguration configuration, ServiceContext context)
		{
			var channel = new Ncr7167Channel(ObjectHelper.Cast<PortPrinterSettings>(configuration.PrinterSettings).Connection);
			FiscalRegistrar = null;

			PrinterDevice = new Ncr7167Printer(new Ncr7167Protocol(channel));
			CashDrawer = new Ncr7167CashDrawer(channel, () => context.Get<CashDrawerParameters>()["parameter1"]);
		}

		public void Dispose()
		{
			if (FiscalRegistrar != null)
			{
				FiscalRegistrar.Dispose();
				FiscalRegistrar = null;
			}

			if (PrinterDevice != null)
			{
				try
				{
					PrinterDevice.Dispose();
				}
				catch (Exception ex)
				{
					Logger.Error("DeviceDriverFactory.Dispose.PrinterDevice", new object[] { ex });
				}
				PrinterDevice = null;
			}

			if (CashDrawer != null)
			{
				try
				{
					CashDrawer.Dispose();
				}
				catch (Exception ex)
				{
					Logger.Error("DeviceDriverFactory.Dispose.CashDrawer", new object[] { ex });
				}
				CashDrawer = null;
			}
		}

		#endregion
	}
}
