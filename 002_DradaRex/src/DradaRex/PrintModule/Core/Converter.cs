using System;
using System.Linq;
using System.Threading;
using DradaRex.PrintModule.Devices.Base;
using DradaRex.PrintModule.Devices.Enums;
using DradaRex.PrintModule.Devices.Interfaces;
using DradaRex.Utils;
using DradaRex.PrintModule.Core.BarcodeDecoding;
using DradaRex.PrintModule.Core.Interfaces;
using DradaRex.PrintModule.Core.Shtrih;
using DradaRex.PrintModule.Core.Shtrih.Builders;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.Resources;

// ReSharper disable once CheckNamespace

namespace DradaRex.PrintModule.Core
{
    internal static class Converter
    {
        #region Internal Methods

        internal static void Convert(Action<decimal> onStep, IDocument document, IDevice device)
        {
            try
            {
                // Ordering by row type defines the print order of the barcodes
                var rows = document.Rows.Where(pa => !(pa is BarcodeRowST) && !(pa is TextRow) && !(pa is SeparatorRow)).OrderBy(q => q.RowType).ToList();
                int counter = default(int);
                decimal maxCounter = rows.Sum(pa => pa.Height * pa.Width)/new decimal(100);

                foreach (var row in rows)
                {
                    for (byte i = 1; i <= row.Height; i++)
                    {
                        for (byte j = 1; j <= row.Width; j++)
                        {
                            try
                            {
                                var bitmapData = device.ConvertToBitmap(row.RowType, i, j);

                                row.GetCell(i, j).SetBitmap(bitmapData);
                            }
                            catch (DeviceException ex)
                            {
                                if ((row is BarcodeRowQR || row is BarcodeRowDataMatrix) && ex.ErrorCode == DeviceErrorCodeEnum.QR_EncodingDataTooLarge)
                                {
                                    continue;
                                }
                                throw;
                            }

                            onStep((++counter)/maxCounter);
                            Thread.Sleep(1);
                        }
                    }
                }
            }
            catch (DalException ex)
            {
                throw new Exception($"{CoreModuleStringResources.SomeDataImproper}{ex.Message}");
            }
            catch (Exception exception)
            {
                Logger.Log($"{CoreModuleStringResources.ErrorIn}{exception}");
                throw new Exception(CoreModuleStringResources.InternalErrorInPrinterModuleCore);
            }
        }

        #endregion
    }
}
