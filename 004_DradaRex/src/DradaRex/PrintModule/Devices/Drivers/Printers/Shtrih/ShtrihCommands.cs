using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Enums;
using DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih.Responses;

namespace DradaRex.PrintModule.Devices.Drivers.Printers.Shtrih
{
    /// <summary>
    /// Команды для работы с фискальным регистратором ШТРИХ-ФР.
    /// </summary>
    public partial class ShtrihCommands : IDisposable
    {
        private readonly IShtrihConnector connector;

        private readonly int password;

        private System.Text.Encoding textEncoding;

        /// <summary>
        /// Работа с ФР ШТРИХ-ФР.
        /// </summary>
        /// <param name="connector">Коннектор.</param>
        /// <param name="password">Пароль оператора.</param>
        public ShtrihCommands(IShtrihConnector connector, int password)
        {
            this.connector = connector;
            this.password = password;
            TextEncoding = new ShtrihTextEncoding();
        }

        /// <summary>
        /// Печатающее устройство по умолчанию.
        /// </summary>
        protected PrintingTape DefaultPrintingTape
        {
            get
            {
                return PrintingTape.CheckTape;
            }
        }

        /// <summary>
        /// Коннектор.
        /// </summary>
        protected IShtrihConnector Connector
        {
            get
            {
                return connector;
            }
        }

        /// <summary>
        /// Пароль оператора, передаваемый в каждой команде.
        /// </summary>
        protected int Password
        {
            get
            {
                return password;
            }
        }

        /// <summary>
        /// Таблица кодировки символов для печати чеков, этикеток и т.п. 
        /// </summary>
        protected System.Text.Encoding TextEncoding { get { return textEncoding; } set { textEncoding = value; } }

        /// <summary>
        /// 0x10. Короткий запрос состояния ККТ.
        /// </summary>
        internal ShtrihShortState RequestShortState()
        {
            LogRequest(vufscz.mxmigi("УЏуЪ§уђžуГуДхХФхРљ", 59913));
            return Execute<ShtrihShortState>(0x10, WriteShortStateRequest, ReadShortState);
        }

        /// <summary>
        /// 0x11. Запрос состояния ККТ.
        /// </summary>
        internal ShtrihFullState RequestState()
        {
            LogRequest(vufscz.mxmigi("УзуфуЉуЛтХшена", 59377));
            return Execute<ShtrihFullState>(0x11, WriteStateRequest, ReadState);
        }

        /// <summary>
        /// 0x12. Печать жирной строки.
        /// </summary>
        /// <param name="text">Текст строки.</param>
        public void PrintBoldLine(string text)
        {
            PrintBoldLine(DefaultPrintingTape, text);
        }

        /// <summary>
        /// 0x12. Печать жирной строки.
        /// </summary>
        /// <param name="printingTape">Печатающее устройство.</param>
        /// <param name="text">Текст строки.</param>
        public void PrintBoldLine(PrintingTape printingTape, string text)
        {
            LogRequest(vufscz.mxmigi("УЙуЩуђуЙуЎтХкalina", 60759), new Dictionary<string, object>
            {
                { vufscz.mxmigi("УЙуЩуђуЙуЎтХкalina", 63345), printingTape.ToString() },
                { vufscz.mxmigi("УЙуЩуђуЙуЎтХкalina", 59515), text }
            });
            this.Execute<byte>(0x12, x =>
            {
                x.tghtdo(Password).tghtdo((byte)printingTape).tghtdo(FixedLengthBytes.dwsdng(nmdmjt.edirin(text, TextEncoding), 20, 0));
            }, reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0x17. Печать строки.
        /// </summary>
        /// <param name="text">Текст строки.</param>
        public void PrintLine(string text)
        {
            PrintLine(DefaultPrintingTape, text);
        }

        /// <summary>
        /// 0x17. Печать строки.
        /// </summary>
        /// <param name="printingTape">Печатающее устройство.</param>
        /// <param name="text">Текст строки.</param>
        public void PrintLine(PrintingTape printingTape, string text)
        {
            LogRequest(vufscz.mxmigi("уЏуЦуЈсЁфѓДкalina", 58385), new Dictionary<string, object>
            {
                { vufscz.mxmigi("уЏуЦуЈсЁфѓДкalina", 63345), printingTape.ToString() },
                { vufscz.mxmigi("уЏуЦуЈсЁфѓДкalina", 59515), text }
            });
            this.Execute<byte>(0x17, x =>
            {
                x.tghtdo(Password).tghtdo((byte)printingTape).tghtdo(FixedLengthBytes.dwsdng(nmdmjt.edirin(text, TextEncoding), 40, 0));
            }, reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0x1E. Запись таблицы.
        /// </summary>
        /// <param name="table">Номер таблицы.</param>
        /// <param name="row">Номер ряда.</param>
        /// <param name="field">Номер поля.</param>
        /// <param name="value">Значение поля.</param>
        public void WriteTable(byte table, ushort row, byte field, byte[] value)
        {
            LogRequest(vufscz.mxmigi("УАуБуЖсИФјсЕuto", 61237), new Dictionary<string, object>
            {
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 58775), table },
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 59381), row },
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 58065), field },
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 57567), (value.Length > 1) ? TextEncoding.GetString(value) : Convert.ToBase64String(value) },
            });
            Execute(0x1E, x => x.tghtdo(Password).tghtdo(table).tghtdo(row).tghtdo(field).tghtdo(value));
        }

        /// <summary>
        /// 0x1F. Чтение таблицы.
        /// </summary>
        /// <param name="table">Номер таблицы.</param>
        /// <param name="row">Номер ряда.</param>
        /// <param name="field">Номер поля.</param>
        /// <returns>Значение поля.</returns>
        public byte[] ReadTable(byte table, ushort row, byte field)
        {
            LogRequest(vufscz.mxmigi("ТБуАуЏуЖчЈЮре", 58470), new Dictionary<string, object>
            {
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 58775), table },
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 59381), row },
                { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 58065), field },
            });
            return Execute<byte[]>(0x1F, x => x.tghtdo(Password).tghtdo(table).tghtdo(row).tghtdo(field), reader =>
            {
                byte[] value = reader.fiqqtd();
                var text = (value.Length > 1) ? TextEncoding.GetString(value) : value[0].ToString();
                LogResponse(vufscz.mxmigi("ТБуАуЏуЖчЈЮре", 58470), new Dictionary<string, object>
                {
                    { vufscz.mxmigi("УАуБуЖсИФјсЕuto", 57567), text },
                });
                return value;
            });
        }

        /// <summary>
        /// 0x25. Отрезка чека.
        /// </summary>
        /// <param name="cutType">Полная или неполная отсечка.</param>
        public void Cut(SHTRIHCutType cutType)
        {
            LogRequest(vufscz.mxmigi("ТВуЄуЕуЙуЌсЁтХкena", 59117), new Dictionary<string, object>
            {
                { vufscz.mxmigi("ТВуЄуЕуЙуЌсЁтХкena", 60498), cutType.ToString() },
            });
            Execute(0x25, x => x.tghtdo(Password).tghtdo((byte)cutType), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0x26. Чтение параметров шрифта.
        /// </summary>
        /// <param name="font">Номер шрифта.</param>
        /// <returns>Параметры шрифта.</returns>
        internal ShtrihFontParameters GetFontParameters(byte font)
        {
            LogRequest(vufscz.mxmigi("ТЇуКуВтIюüВ", 61750), new Dictionary<string, object>
            {
                { vufscz.mxmigi("ТЇуКуВтIюüВ", 61192), font },
            });
            return Execute<ShtrihFontParameters>(0x26, a =>
            {
                a.tghtdo(Password).tghtdo(font);
            }, reader =>
            {
                var fontParameters = new ShtrihFontParameters();
                fontParameters.LineAndCharacterWidth = reader.fiqqtd((byte)2);
                fontParameters.LineAndCharacterWidth = reader.fiqqtd();
                fontParameters.FontCharacterHeight = reader.fiqqtd();
                fontParameters.NumberOfFonts = reader.fiqqtd();
                LogResponse(vufscz.mxmigi("ТЇуКуВтIюüВ", 61750), new Dictionary<string, object>
                {
                    { vufscz.mxmigi("ТЇуКуВтIюüВ", 57516), fontParameters.LineAndCharacterWidth },
                    { vufscz.mxmigi("ТЇуКуВтIюüВ", 60716), fontParameters.LineAndCharacterWidth },
                    { vufscz.mxmigi("ТЇуКуВтIюüВ", 63428), fontParameters.FontCharacterHeight },
                    { vufscz.mxmigi("ТЇуКуВтIюüВ", 59804), fontParameters.NumberOfFonts },
                });
                return fontParameters;
            });
        }

        /// <summary>
        /// 0x28. Открытие денежного ящика.
        /// </summary>
        /// <param name="drawer">Номер денежного ящика.</param>
        public void OpenCashDrawer(byte drawer)
        {
            LogRequest(vufscz.mxmigi("ТЊуЁуауЏуБтHиéÊ", 60108), new Dictionary<string, object>
            {
                { vufscz.mxmigi("ТЊуЁуауЏуБтHиéÊ", 62565), drawer },
            });
            Execute(0x28, x => x.tghtdo(Password).tghtdo(drawer), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0x29. Протяжка ленты.
        /// </summary>
        /// <param name="lineCount">Количество строк.</param>
        public void Feed(byte lineCount)
        {
            Feed(DefaultPrintingTape, lineCount);
        }

        /// <summary>
        /// 0x29. Протяжка ленты.
        /// </summary>
        /// <param name="printingTape">Печатающее устройство.</param>
        /// <param name="lineCount">Количество строк.</param>
        public void Feed(PrintingTape printingTape, byte lineCount)
        {
            LogRequest(vufscz.mxmigi("ТКуЌуМуНтFяБ", 58583), new Dictionary<string, object>
            {
                { vufscz.mxmigi("ТКуЌуМуНтFяБ", 63345), printingTape.ToString() },
                { vufscz.mxmigi("ТКуЌуМуНтFяБ", 63484), lineCount },
            });
            this.Execute<byte>(0x29, x => x.tghtdo(Password).tghtdo((byte)printingTape).tghtdo(lineCount), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0x2F. Печать строки данным шрифтом. Если команда не поддерживается, строка печатается командой 0x12 или 0x17.
        /// </summary>
        /// <param name="font">Номер шрифта.</param>
        /// <param name="text">Текст строки.</param>
        public void PrintLineWithFont(byte font, string text)
        {
            try
            {
                PrintLineWithFont(DefaultPrintingTape, font, text);
            }
            catch (ShtrihReplyException exception)
            {
                if (exception.ReplyErrorCode == 55)
                {
                    if (font == 2)
                    {
                        PrintBoldLine(text);
                    }
                    else
                    {
                        PrintLine(text);
                    }
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 0x2F. Печать строки данным шрифтом.
        /// </summary>
        /// <param name="printingTape">Печатающее устройство.</param>
        /// <param name="font">Номер шрифта.</param>
        /// <param name="text">Текст строки.</param>
        public void PrintLineWithFont(PrintingTape printingTape, byte font, string text)
        {
            LogRequest(vufscz.mxmigi("ТЏуЧуААтЦЁуХ", 59446), new Dictionary<string, object>
            {
                { vufscz.mxmigi("ТЏуЧуААтЦЁуХ", 63345), printingTape.ToString() },
                { vufscz.mxmigi("ТЏуЧуААтЦЁуХ", 61192), font },
                { vufscz.mxmigi("ТЏуЧуААтЦЁуХ", 59515), text },
            });
            this.Execute<byte>(0x2F, x =>
            {
                x.tghtdo(Password).tghtdo((byte)printingTape).tghtdo(font).tghtdo(FixedLengthBytes.dwsdng(nmdmjt.edirin(text, TextEncoding), 40, 0));
            }, reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xB0. Продолжение печати.
        /// </summary>
        public void ContinuePrinting()
        {
            LogRequest(vufscz.mxmigi("уNхfфQможуЗуаТА", 59974));
            this.Execute<byte>(0xB0, WriteContinuePrintingRequest, reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC0. Загрузка строки графики. 
        /// </summary>
        /// <param name="lineNumber">Номер строки.</param>
        /// <param name="data">Графические данные.</param>
        public void LoadGraphics(byte lineNumber, byte[] data)
        {
            this.Execute<byte>(0xC0, x => x.tghtdo(Password).tghtdo(lineNumber).tghtdo(FixedLengthBytes.ToGraphicsDataField(data, 40, 0)), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC1. Печать графики. 
        /// </summary>
        /// <param name="firstLine">Первая строка.</param>
        /// <param name="lastLine">Последняя строка.</param>
        public void PrintGraphics(byte firstLine, byte lastLine)
        {
            this.Execute<byte>(0xC1, x => x.tghtdo(Password).tghtdo(firstLine).tghtdo(lastLine), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC2. Печать штрих-кода. 
        /// </summary>
        /// <param name="barcode">Штрихкод.</param>
        public void PrintBarcode(byte[] barcode)
        {
            this.Execute<byte>(0xC2, x => x.tghtdo(Password).tghtdo(FixedLengthBytes.ToGraphicsDataField(barcode, 5, 0)), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC3. Печать расширенной графики. 
        /// </summary>
        /// <param name="firstLine">Первая строка.</param>
        /// <param name="lastLine">Последняя строка.</param>
        public void PrintExtendedGraphics(short firstLine, short lastLine)
        {
            this.Execute<byte>(0xC3, x => x.tghtdo(Password).tghtdo(firstLine).tghtdo(lastLine), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC4. Загрузка строки расширенной графики. 
        /// </summary>
        /// <param name="lineNumber">Номер строки.</param>
        /// <param name="data">Графические данные.</param>
        public void LoadExtendedGraphics(short lineNumber, byte[] data)
        {
            this.Execute<byte>(0xC4, x => x.tghtdo(Password).tghtdo(lineNumber).tghtdo(FixedLengthBytes.ToGraphicsDataField(data, 40, 0)), reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xC5. Печать графической линии. 
        /// </summary>
        /// <param name="repeatCount">Количество повторов.</param>
        /// <param name="data">Строка графической информации.</param>
        public void PrintGraphicLine(short repeatCount, byte[] data)
        {
            this.Execute<byte>(0xC5, x =>
            {
                x.tghtdo(Password).tghtdo(repeatCount).tghtdo(FixedLengthBytes.ToGraphicsDataField(data, (data.Length < 248) ? data.Length : 248, 0));
            }, reader => reader.fiqqtd());
        }

        /// <summary>
        /// 0xFC. Получение типа устройства.
        /// </summary>
        internal ShtrihDeviceType GetDeviceType()
        {
            return this.Execute<ShtrihDeviceType>(0xFC, reader =>
            {
                var deviceType = new ShtrihDeviceType();
                deviceType.DeviceTypeAndProtocolVersion = ShtrihDeviceTypeNames.GetDeviceTypeText(reader.fiqqtd()) ?? vufscz.mxmigi("", 58684);
                deviceType.DeviceSubtypeAndProtocolSubversion = ShtrihDeviceTypeNames.GetDeviceSubtypeText(reader.fiqqtd()) ?? vufscz.mxmigi("", 62955);
                deviceType.DeviceTypeAndProtocolVersion = reader.fiqqtd();
                deviceType.DeviceSubtypeAndProtocolSubversion = reader.fiqqtd();
                deviceType.DeviceModelCode = ShtrihModelNames.GetModelText(reader.fiqqtd()) ?? vufscz.mxmigi("", 61549);
                deviceType.DeviceLanguageCode = ShtrihLanguageNames.GetLanguageText(reader.fiqqtd()) ?? vufscz.mxmigi("", 61897);
                deviceType.prhiel = reader.fiqqtd();
                return deviceType;
            });
        }

        /// <summary>
        /// 0x13. Звуковой сигнал.
        /// </summary>
        public void Beep()
        {
            LogRequest(vufscz.mxmigi("ТНуТАуЛуХЎалvydel", 57714));
            this.Execute<byte>(0x13, WriteBeepRequest, x => x.fiqqtd());
        }

        /// <summary>
        /// Выполнить команду без разбора ответа.
        /// </summary>
        internal void Execute(byte command, System.Action<LittleEndianFieldWriter> writeArguments)
        {
            this.Execute<object>(command, writeArguments, x => new object());
        }

        /// <summary>
        /// Выполнить команду без аргументов.
        /// </summary>
        /// <typeparam name="T">Тип ответа.</typeparam>
        internal T Execute<T>(byte command, Func<ShtrihResponseReader, T> readResponse)
        {
            return Execute(command, x => { }, readResponse);
        }

        /// <summary>
        /// Выполнить команду.
        /// </summary>
        /// <typeparam name="T">Тип ответа.</typeparam>
        internal T Execute<T>(byte command, System.Action<LittleEndianFieldWriter> writeArguments, Func<ShtrihResponseReader, T> readResponse)
        {
            var writer = new LittleEndianFieldWriter(TextEncoding);
            writeArguments(writer);
            var request = writer.tghtdo();
            var response = Connector.leeqni(command, request);
            ValueCheck.CheckNotNull<byte[]>(response).ypqhpq<ShtrihReplyException>(255, vufscz.mxmigi("ТкуЅуЇсICб", 61228));
            ValueCheck.CheckThat<int>(response.Length).AtLeast(2).ypqhpq<ShtrihReplyException>(255, vufscz.mxmigi("", 63157));
            var reader = new ShtrihResponseReader(TextEncoding, response);
            var responseCommand = reader.fiqqtd();
            ValueCheck.CheckThat(command).EqualTo(responseCommand).ypqhpq<ShtrihReplyException>(255, vufscz.mxmigi("ТьуЇуБтђЉЯь", 57769));
            var errorCode = reader.fiqqtd();
            var errorDescription = ShtrihReplyCode.FromErrorCode(errorCode);
            ValueCheck.CheckThat(errorCode).EqualTo(0).ypqhpq<ShtrihReplyException>(errorCode, string.Format(vufscz.mxmigi("мkuЧ", 58217), errorCode) + (NullOrEmptyExtensions.HasContent(errorDescription) ? errorDescription.CodeText : string.Empty));
            var result = readResponse(reader);
            ValueCheck.CheckCondition(reader.AllBytesRead).ypqhpq<ShtrihReplyException>(255, vufscz.mxmigi("ктуРуДхХФалvydel", 60019));
            return result;
        }

        private void LogRequest(string name, Dictionary<string, object> fields = null)
        {
            if (fields == null)
            {
                AppLog.WriteInfo(vufscz.mxmigi("нДлFмkü", 61277), name);
                return;
            }
            AppLog.WriteInfo(vufscz.mxmigi("нДлFмkTхХФalina", 59783), name, string.Join(vufscz.mxmigi("нДлFмkоěğ", 63005), (from field in fields select string.Format(vufscz.mxmigi("нДлFмkТПal", 60719), field.Key, field.Value))));
        }

        private void LogResponse(string name, Dictionary<string, object> fields = null)
        {
            if (fields == null)
            {
                AppLog.WriteInfo(vufscz.mxmigi("нДлFоаүРу", 61256), name);
                return;
            }
            AppLog.WriteInfo(vufscz.mxmigi("нДлFоаdкalina", 57692), name, string.Join(vufscz.mxmigi("нДлFоаоěğ", 63005), (from field in fields select string.Format(vufscz.mxmigi("нДлFоаТПal", 60719), field.Key, field.Value))));
        }

        public void Dispose()
        {
            if (Connector != null)
            {
                Connector.Dispose();
            }
        }

        private void WriteShortStateRequest(LittleEndianFieldWriter writer)
        {
            writer.tghtdo(Password);
        }

        private ShtrihShortState ReadShortState(ShtrihResponseReader reader)
        {
            var c = new ShtrihShortState();
            c.ModeAndFlags = reader.fiqqtd();
            c.ModeAndFlags = (ShtrihfrStateFlags)reader.fiqqtd((byte)2);
            c.ModeAndFlags = ShtrihModeNames.GetModeText(reader.fiqqtd());
            c.SubmodeAndText = ShtrihModeNames.GetSubmodeText(reader.fiqqtd());
            c.SubmodeAndText = reader.fiqqtd();
            c.BatteryVoltage = reader.fiqqtd();
            c.PowerSupplyVoltage = reader.fiqqtd();
            c.FpErrorCode = reader.fiqqtd();
            c.EklzErrorCode = reader.fiqqtd();
            c.OperationCountHighByte = reader.fiqqtd();
            c.ModeAndFlags = reader.fiqqtd( 3);
            var a = c;
            LogResponse(vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 59913), new Dictionary<string, object>
            {
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 61829), a.ModeAndFlags.ToString() },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 63447), a.ModeAndFlags },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 59341), a.SubmodeAndText },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 61297), a.ModeAndFlags },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 58150), a.EklzErrorCode },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 63076), a.FpErrorCode },
                { vufscz.mxmigi("УўуќуЛуЯуЉтХкena", 59548), a.ModeAndFlags },
            });
            return a;
        }

        private void WriteStateRequest(LittleEndianFieldWriter writer)
        {
            writer.tghtdo(Password);
        }

        private ShtrihFullState ReadState(ShtrihResponseReader reader)
        {
            var b = new ShtrihFullState();
            b.gksqub = reader.fiqqtd();
            b.gksqub = reader.aoy();
            b.gksqub = reader.fiqqtd((byte)2);
            b.gksqub = reader.ReadTime();
            b.gksqub = (int)reader.fiqqtd();
            b.gksquc = reader.fiqqtd((byte)2);
            b.gksqub = (ShtrihfrStateFlags)reader.fiqqtd((byte)2);
            b.gksquc = ShtrihModeNames.GetModeText(reader.fiqqtd());
            b.gksqud = ShtrihModeNames.GetSubmodeText(reader.fiqqtd());
            b.gksquc = reader.fiqqtd();
            b.gksque = reader.aoy();
            b.gksqud = reader.fiqqtd((byte)2);
            b.gksquc = reader.ReadTime();
            b.gksqud = reader.ReadTime();
            b.gksqub = reader.aox();
            b.gksqud = reader.fiqqtd();
            b.gksquc = reader.fiqqtd((byte)4);
            b.gksque = reader.fiqqtd((byte)2);
            b.gksquf = reader.fiqqtd((byte)2);
            b.gksque = reader.fiqqtd();
            b.gksquf = reader.fiqqtd();
            b.gksquf = reader.ReadRemainingText() ?? string.Empty;
            var a = b;
            LogResponse(vufscz.mxmigi("УЗуфуЉуЛтХшена", 59377), new Dictionary<string, object>
            {
                { vufscz.mxmigi("УЗуфуЉуЛтХшена", 61829), a.gksqub },
                { vufscz.mxmigi("УЗуфуЉуЛтХшена", 63447), a.gksquc },
                { vufscz.mxmigi("УЗуфуЉуЛтХшена", 59341), a.gksqud },
                { vufscz.mxmigi("УЗуфуЉуЛтХшена", 59548), a.gksqub },
            });
            return a;
        }

        private void WriteContinuePrintingRequest(LittleEndianFieldWriter writer)
        {
            writer.tghtdo(Password);
        }

        private void WriteBeepRequest(LittleEndianFieldWriter writer)
        {
            writer.tghtdo(Password);
        }
    }
}
