using System;
using System.Linq;

using DradaRex.PrintModule.Core.Entities;
using DradaRex.PrintModule.Core.Enums;
using DradaRex.PrintModule.Core.Interfaces;
using DradaRex.Resources.Enums;
using DradaRex.Resources.Providers;
using DradaRex.Utils.Extensions;
using DradaRex.Utils.Logging;

namespace DradaRex.PrintModule.Core.Managers
{
    internal class PrintLightSectorsLogicManager
    {
        private IPrintLightSectorsLogicUser logicUser;
        private PrinterSectorsContainer printerSectorContainer;

        private VirtualPrinter printer
        {
            get
            {
                return printerSectorContainer.Printer;
            }
        }

        private readonly string[] regularTypesOfLightSectors = new string[] 
        {
            PrinterSectorTypeMnemo.Header,
            PrinterSectorTypeMnemo.ChequeBody,
            PrinterSectorTypeMnemo.Footer
        };

        private readonly string[] fiscalTypesOfLightSectors = new string[] 
        {
            PrinterSectorTypeMnemo.HeaderFiscal,
            PrinterSectorTypeMnemo.HeaderBarcodeFiscal,
            PrinterSectorTypeMnemo.ChequeBodyFiscal,
            PrinterSectorTypeMnemo.FooterFiscal,
            PrinterSectorTypeMnemo.FooterBarcodeFiscal
        };

        private readonly string[] additionalTypesOfLightSectors = new string[] 
        {
            PrinterSectorTypeMnemo.OpenSessionNotificaionLightSector,
            PrinterSectorTypeMnemo.PaidInOutLightSector,
            PrinterSectorTypeMnemo.CloseSessionNotificationLightSector,
            PrinterSectorTypeMnemo.X_report_PrintingLogo
        };

        public void Initialize(IPrintLightSectorsLogicUser logicUser, PrinterSectorsContainer printerSectorContainer)
        {
            this.logicUser = logicUser;
            this.printerSectorContainer = printerSectorContainer;
        }

        public void ApplyRegularPrintLightSectorsLogic()
        {
            var lightSectorsContainer = logicUser.GetSectorsContainerFromData<SketchPaperSectorsContainer>();
            if (lightSectorsContainer == null)
            {
                return;
            }

            var flatPageSectors = lightSectorsContainer
                                        .ToList()
                                        .SelectMany(page => page)
                                        .ToList();

            foreach (var sectorMnemo in regularTypesOfLightSectors)
            {
                var sector = flatPageSectors.SingleOrDefault(currentSector => currentSector.SectorMnemo == sectorMnemo);
                ApplyPrintLightSectorLogic(sector);
            }
        }

        public void ApplyFiscalPrintLightSectorsLogic()
        {
            var lightSectorsContainer = logicUser.GetSectorsContainerFromData<SketchPaperSectorsContainer>();
            if (lightSectorsContainer == null)
            {
                return;
            }

            var flatPageSectors = lightSectorsContainer
                                        .ToList()
                                        .SelectMany(page => page)
                                        .ToList();

            foreach (var sectorMnemo in fiscalTypesOfLightSectors)
            {
                var sector = flatPageSectors.SingleOrDefault(currentSector => currentSector.SectorMnemo == sectorMnemo);
                ApplyFiscalPrintLightSectorLogic(sector);
            }
        }

        public void ApplyAdditionalPrintLightSectorsLogic()
        {
            var lightSectorsContainer = logicUser.GetSectorsContainerFromData<PredefinedSectorsContainer>();
            if (lightSectorsContainer == null)
            {
                return;
            }

            var flatPageSectors = lightSectorsContainer
                                        .ToList()
                                        .SelectMany(page => page)
                                        .ToList();

            try
            {
                foreach (var sectorMnemo in additionalTypesOfLightSectors)
                {
                    var sector = flatPageSectors.SingleOrDefault(currentSector => currentSector.SectorMnemo == sectorMnemo);
                    ApplyAdditionalPrintLightSectorLogic(sector);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogWarning(LocalizationProvider.ApplyFiscalPrintLightSectorsFAIL, ex.Message);
            }
        }

        public void ApplyPrintLightSectorLogic(PrinterSector lightSector)
        {
            if (lightSector == null || !regularTypesOfLightSectors.Contains(lightSector.SectorMnemo))
            {
                return;
            }
            ApplyPrintLightSectorLogic(lightSector.ContainerInfo.Page.PageNumber, lightSector.ContainerInfo.Page, lightSector.ContainerInfo, lightSector.GetSectorData());
        }

        public void ApplyFiscalPrintLightSectorLogic(PrinterSector lightSector)
        {
            if (lightSector == null || !fiscalTypesOfLightSectors.Contains(lightSector.SectorMnemo))
            {
                return;
            }
            ApplyPrintLightSectorLogic(lightSector.ContainerInfo.Page.PageNumber, lightSector.ContainerInfo.Page, lightSector.ContainerInfo, lightSector.GetSectorData());
        }

        private void ApplyAdditionalPrintLightSectorLogic(PrinterSector lightSector)
        {
            if (lightSector == null || !additionalTypesOfLightSectors.Contains(lightSector.SectorMnemo))
            {
                return;
            }
            ApplyPrintLightSectorLogic(lightSector.ContainerInfo.Page.PageNumber, lightSector.ContainerInfo.Page, lightSector.ContainerInfo, lightSector.GetSectorData());
        }

        private void ApplyPrintLightSectorLogic(byte printerNumber, ushort printingArea, byte sectorNumber, byte[] printData)
        {
            try
            {
                byte[] currentData = printer.GetReadyFormattedLightSectorPrintData(printerNumber, printingArea, sectorNumber);
                if (!EnumerableCompare.AreEqual<byte>(printData, currentData))
                {
                    printer.SetReadyFormattedPrintDataForLightSector(printerNumber, printingArea, sectorNumber, printData);
                }
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                LogManager.LogError(string.Format(LocalizationProvider.COPY_HEADER_FAIL, printerNumber, printingArea, sectorNumber));
                throw;
            }
        }
    }
}
