// Имена настроек устройств, под которыми их зовут части модуля печати.
global using BaseSettings = DradaRex.Utils.UI.PropertyGrid.CustomTypeDescriptor;
global using CustomTypeDescriptor = DradaRex.Utils.UI.PropertyGrid.CustomTypeDescriptor;
global using PrinterTypeConverter = DradaRex.Utils.UI.PropertyGrid.PrinterTypeConverter;
global using PrinterNameConverter = DradaRex.Utils.UI.PropertyGrid.PrinterTypeConverter;
global using FontNameConverter = DradaRex.Utils.UI.PropertyGrid.FontTypeConverter;
global using PortNameConverter = DradaRex.Utils.UI.PropertyGrid.RsComPortTypeConverter;
global using BaudRateConverter = DradaRex.Utils.UI.PropertyGrid.EnumTypeConverter;
global using PrimModelEnumTypeConverter = DradaRex.Utils.UI.PropertyGrid.EnumTypeConverter;
global using EscPosModelConverter = DradaRex.PrintModule.Core.Configuration.Printers.EscPosModelConverter;
global using NewEmulatorDriver = DradaRex.PrintModule.Core.NewEmulatorDriver;
global using CheckItemBase = DradaRex.PrintModule.Core.CloudOperations.CheckItemBase;
// Принтер кассы под тем именем, которым его зовут модуль печати киоска и его транзакция (пространство DradaRex.PrintModule).
global using PrinterFacade = DradaRex.PrintModule.Devices.Drivers.PrinterFacade;
// Выравнивание, режим растра, плотность печати ESC/POS и кодировка PC866 под теми именами, которыми их зовёт принтер GP-58 (пространство Gp58Printer).
global using Justification = DradaRex.PrintModule.Devices.Justification;
global using BitImageMode = DradaRex.PrintModule.Devices.BitImageMode;
global using PrintDensity = DradaRex.PrintModule.Devices.PrintDensity;
global using PrinterEncoding = DradaRex.PrintModule.Devices.CodePageEncoding;
// Размеры шрифта принтера под теми именами, которыми их зовёт мобильный принтер (пространство DradaRex.PrintModule.Devices).
global using IFontMetrics = DradaRex.PrintModule.Devices.Drivers.IFontMetrics;
global using FontMetrics = DradaRex.PrintModule.Devices.Drivers.FontMetrics;
global using ModifierItem = DradaRex.PrintModule.Core.AdjustmentItem;
// Ответ облака без данных, его ошибка и необнуляемые суммы под именами, которыми их зовут операции кассы (CloudOperations).
global using ApiResult = DradaRex.ServiceContracts.ApiResult;
global using ErrorItem = DradaRex.ServiceContracts.ErrorItem;
global using SumRegister = DradaRex.PrintModule.Core.Shtrih.SumRegister;
// Итоги операции в отчёте облака под именем, которым их зовёт печать X- и Z-отчёта.
global using StringHelper = DradaRex.Utils.StringHelper;
global using CheckTemplateData = DradaRex.ServiceContracts.Response.OperationTypeSummaryApiModel;
// Число и сумма операций одного вида (внесений, выплат, операций секции) под именами печати отчётов.
global using OperationTotalData = DradaRex.PrintModule.DAL.Discount.OperationSummary;
global using MoneyPlacementTemplateData = DradaRex.PrintModule.DAL.Discount.OperationSummary;
// Ошибки, которые бросают операции чека (OperationBase): код ответа ФР и ошибка облака с её кодом.
global using TapeCommandException = DradaRex.PrintModule.Core.Shtrih.Results.TapeCommandException;
global using ApiFaultException = DradaRex.PrintModule.Core.Modes.ApiFaultException;
global using ReportResponse = DradaRex.ServiceContracts.Cashbox.ReportResponse;
// Ответ облака на чек, рассчитанный из шагов (CloudCheckOperation).
global using CheckOperationResponse = DradaRex.ServiceContracts.Response.CheckOperationResponse;
// ФР эмулятора под именем, которым его зовут печатающие команды (Emulator, Printable) без using Core.Drivers.
global using EmulatorFiscalRegistrator = DradaRex.PrintModule.Core.Drivers.EmulatorFiscalRegistrator;
// Шаблоны строк Frontol под именем, которым их зовёт перехватчик Frontol V4.
global using FrontolPatterns = DradaRex.PrintModule.Core.Shtrih.FrontolPatterns;
// Порядок типов операций, которым наборы команд регистратора (Core.Devices) перебирают операции.
global using OperationTypeComparer = DradaRex.PrintModule.Core.Comparers.OperationTypeComparer;
// Выравнивание строки дубликата (DuplicatePrinter) — текстовые помощники документа.
global using TextAlign = DradaRex.PrintModule.TextHelper;
// Документ для дубликата (DuplicatePrinter) — чек, отрисованный в текст раскладкой чека.
global using SavedReceipt = DradaRex.PrintModule.Core.CookedDocument;
// Ошибка базы кассы (Converter): исключение слоя данных.
global using DalException = DradaRex.PrintModule.DAL.Exceptions.DatabaseException;
