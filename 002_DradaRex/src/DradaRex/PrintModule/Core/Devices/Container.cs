using System;
using System.Linq;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.PrintingEngine;
using DradaRex.PrintModule.PrintingEngine.Implementation;

namespace DradaRex.PrintModule.Core.Devices
{
    class Container : IDevicesContainer, IDisposable
    {
        public Container(PMCore core)
        {
            try
            {
                core.CommonService.ActiveWebService(() =>
                    {
                        Dictionaries = new RegistrarDictionaries(
                            core.CommonService.GetAll<Category>().ToList<ICategory>(),
                            core.CommonService.GetAll<PaymentType>().ToList<IPaymentType>(),
                            core.CommonService.GetAll<Tax>().ToList<ITax>(),
                            core.CommonService,
                            core.CommonService,
                            core.CommonService);

                        Devices = new DeviceManager(core, Dictionaries);
                        PortTypes = new PortTypes(Devices);
                        PrintTypes = new PrintTypes(core, Dictionaries, PortTypes);
                        Categories = new RegistrarCategories(core, Dictionaries, PrintTypes);
                        OperationsEngine = new OperationsEngine(Dictionaries, Categories, core.CommonService);
                        PrintEngine = new PrintEngine(core, Devices, Categories, OperationsEngine);
                    });
            }
            catch (Exception ex)
            {
                throw new Core.Exceptions.DevicesInitializationException(string.Format(Misc.GetText(@"Ошибка инициализации интернет доступа к сервисному каталогу справочников: {0}"), ex));
            }
        }

        #region Properties

        public DeviceManager Devices { get; private set; }

        public PortTypes PortTypes { get; private set; }

        public RegistrarDictionaries Dictionaries { get; private set; }

        public PrintTypes PrintTypes { get; private set; }

        public RegistrarCategories Categories { get; private set; }

        public OperationsEngine OperationsEngine { get; private set; }

        public PrintEngine PrintEngine { get; private set; }

        public IPrintEngine Engine
        {
            get { return PrintEngine; }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Devices.Dispose();
        }

        #endregion
    }
}
