/*
 * Feeds raw byte arrays straight into the protocol entry points and checks what comes back: parsed
 * PITCTA records, Shtrih register replies, the arbitrary-TLV mode request with its journal, X
 * report header text, Pirit model lookups and a registrar command set. Each test builds its own
 * session, core or collection, so nothing carries over between tests. The static helpers are
 * read-only: `Record` builds a byte array, and `TlvRequest` is a fixed frame that tests only copy
 * from with `Take`.
 */
using System;
using System.Linq;
using System.Text;
using DradaRex.PrintModule.Core;
using DradaRex.PrintModule.Core.Devices;
using DradaRex.PrintModule.Core.Emulator;
using DradaRex.PrintModule.Core.Modes;
using DradaRex.PrintModule.Core.Modes.Requests.Transaction.Closes.Close;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.PITCTAProtocol;
using DradaRex.PrintModule.Core.PITCTAProtocol.CVPAT;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    /// <summary>Входы протокольных частей, которые программа сама не вызывает: байты на входе — результат на выходе.</summary>
    public class ProtocolFrontEndTests
    {
        // запись PITCTA: тип и длина данных (little-endian), затем данные
        private static byte[] Record(ushort type, params byte[] data) =>
            BitConverter.GetBytes(type).Concat(BitConverter.GetBytes((ushort)data.Length)).Concat(data).ToArray();

        [Fact]
        public void Pitcta_records_are_parsed_by_their_type()
        {
            // TOS: код сообщения (big-endian), номер в 6 байтах big-endian, 7 символов кода
            var number = BitConverter.GetBytes(12345678901234UL).Take(6).Reverse();
            // Type 1162 goes out as 8A 04. The data is 2 code bytes, 6 number bytes and 7 ASCII
            // chars, so the length field is 15 (0F 00). 12345678901234 is below 2^48, so its low
            // six little-endian bytes, reversed, are the full big-endian number.
            var tos = (TOSMessageRecord)PITCTAProtocolCommandHandler.Handle(Record(1162, new byte[] { 0x01, 0x02 }.Concat(number).Concat(Encoding.ASCII.GetBytes("ABC1234")).ToArray()));
            Assert.Equal(0x0102, tos.MessageCode);
            var message = (TOSMessageString)tos.TOSMessage;
            Assert.Equal("12345678901234", message.Number);
            Assert.Equal("ABC1234", message.Code);
            Assert.Equal(BitConverter.GetBytes((short)123), message.Bytes);

            // The data is written as Windows-1251 bytes, and the parser must give back the same
            // Cyrillic string, so records of type 1228 are expected to be read in that code page.
            var bdi = (BDIElementAttributeRecord)PITCTAProtocolCommandHandler.Handle(Record(1228, Encoding.GetEncoding(1251).GetBytes("Итого")));
            Assert.Equal("Итого", bdi.CharData);

            // A single data byte, 3. `ToString` serialises the record as JSON with `OutputBin`
            // quoted as a string.
            var bin = (OutputBinInformationRecord)PITCTAProtocolCommandHandler.Handle(Record(2108, 3));
            Assert.Equal(3, bin.OutputBin);
            Assert.Equal("{\"RecordType\":2108,\"OutputBin\":\"3\"}", bin.ToString());

            // A record with no data is a four-byte header with length 0, and it still maps to its
            // record class.
            Assert.IsType<BeginDatumShippingRecord>(PITCTAProtocolCommandHandler.Handle(Record(BeginDatumShippingRecord.RecordType)));
            // An unknown record type gives null, not an exception.
            Assert.Null(PITCTAProtocolCommandHandler.Handle(Record(999, 1, 2)));
        }

        [Fact]
        public void Pitcta_records_shorter_than_they_say_are_refused()
        {
            // Two bytes are shorter than the four-byte type-and-length header itself.
            Assert.Throws<ArgumentException>(() => PITCTAProtocolCommandHandler.Handle(new byte[] { 0x3C, 0x08 }));
            // The header still says one data byte, but `Take(4)` drops it, so the declared length
            // overruns the array.
            Assert.Throws<ArgumentException>(() => PITCTAProtocolCommandHandler.Handle(Record(2108, 3).Take(4).ToArray()));
            // у сообщения TOS нет даже кода сообщения
            Assert.Throws<ArgumentException>(() => PITCTAProtocolCommandHandler.Handle(Record(1162, 1)));
        }

        [Fact]
        public void Command_processor_answers_a_packet_with_the_register_reply_after_the_command_code()
        {
            // Operator password 30 goes in as 1E 00 00 00, and the register echoes operator number
            // 0x1E after the command code and the error byte.
            var session = new DeviceSession(new Core.Shtrih.ShtrihDevice(InterceptorType.None));
            var processor = new CommandProcessor(session);

            // гудок с паролем оператора 30: ошибок нет, номер оператора
            Assert.Equal(new byte[] { 0x13, 0x00, 0x1E }, processor.Process(new byte[] { 0x13, 0x1E, 0x00, 0x00, 0x00 }));
            // неизвестная команда: ФР отвечает ошибкой 0x37
            Assert.Equal(new byte[] { 0xFA, 0x37 }, processor.Process(new byte[] { 0xFA, 0x1E, 0x00, 0x00, 0x00 }));
            // Neither the successful beep nor the unknown command moves the session out of its
            // initial state.
            Assert.Same(DeviceState.Initial, session.State);
        }

        [Fact]
        public void Command_processor_answers_error_33_when_the_command_fails()
        {
            var processor = new CommandProcessor(new DeviceSession(new Core.Shtrih.ShtrihDevice(InterceptorType.None)));

            // гудок без пароля оператора: ФР не может прочитать параметры
            Assert.Equal(new byte[] { 0x13, 0x33 }, processor.Process(new byte[] { 0x13 }));
            // An empty packet has no command code to echo, and `Process` throws instead of
            // replying.
            Assert.Throws<ArgumentException>(() => processor.Process(new byte[0]));
        }

        // FF 0C «передать произвольную TLV структуру» с тегом 1192 и значением "abc"
        private static readonly byte[] TlvRequest = { 0xFF, 0x0C, 0xA8, 0x04, 0x03, 0x00, 0x61, 0x62, 0x63 };

        /// <summary>
        /// Wraps the request in a `Frame` and returns the whole reply stream: two command bytes
        /// followed by the error code.
        /// </summary>
        private static byte[] Send(Core.Modes.Core core, byte[] request) =>
            new SendArbitraryTlvStructure(core, new Frame(request)).TransmitStream().ToArray();

        [Fact]
        public void Mode_request_with_an_open_receipt_takes_the_tlv_and_answers_no_error()
        {
            // Protocol 1.16 and an open receipt satisfy both checks that the next test breaks one
            // at a time.
            var core = new Core.Modes.Core(new Version(1, 16)) { Mode = DeviceMode.ReceiptOpened };
            var request = new SendArbitraryTlvStructure(core, new Frame(TlvRequest));

            // For this two-byte command the reply is FF 0C plus error 00, with no operator byte.
            Assert.Equal(new byte[] { 0xFF, 0x0C, 0x00 }, request.TransmitStream().ToArray());
            Assert.Equal(1192, request.TransactionLine.Tag);
            Assert.Equal(new byte[] { 0x61, 0x62, 0x63 }, request.TransactionLine.Value);
            // The accepted request leaves exactly one journal entry.
            Assert.Single(core.Journal.Entries);
        }

        [Fact]
        public void Mode_request_answers_its_fault_when_a_check_fails()
        {
            // не тот режим: команда не поддерживается в данном режиме
            Assert.Equal(new byte[] { 0xFF, 0x0C, 0x73 }, Send(new Core.Modes.Core(new Version(1, 16)) { Mode = DeviceMode.ShiftOpened }, TlvRequest));
            // протокол старше, чем нужен команде
            Assert.Equal(new byte[] { 0xFF, 0x0C, 0x37 }, Send(new Core.Modes.Core(new Version(1, 15)) { Mode = DeviceMode.ReceiptOpened }, TlvRequest));
            // длина TLV не совпадает со значением: запрос снят с журнала
            var core = new Core.Modes.Core(new Version(1, 16)) { Mode = DeviceMode.ReceiptOpened };
            // Eight bytes keep the declared length 3 (03 00) but only "ab", so the value is one
            // byte short.
            Assert.Equal(new byte[] { 0xFF, 0x0C, 0x33 }, Send(core, TlvRequest.Take(8).ToArray()));
            Assert.Empty(core.Journal.Entries);
        }

        [Fact]
        public void X_report_command_text_is_its_header_in_hex()
        {
            var command = new Core.Commands.XReportCommand();
            var header = new[] { command.Address, command.Reserved, command.CommandGroup, command.CommandCode, command.DataLength, command.Flags };
            // `CommandText` is the six header bytes as uppercase two-digit hex, joined by single
            // spaces.
            Assert.Equal(string.Join(" ", header.Select(b => b.ToString("X2"))), command.CommandText);
        }

        [Fact]
        public void Pirit_models_are_found_by_model_code_and_by_1C_number()
        {
            // The `long` overload looks a model up by its model code and the `byte` overload by
            // its 1C number.
            Assert.Equal(11, KnownModels.FindByID(0xA6L).Id1C);
            Assert.Equal(0xA6L, KnownModels.FindByID((byte)11).Id);
            // An unknown model code gives null.
            Assert.Null(KnownModels.FindByID(0xFFFFL));
        }

        /// <summary>
        /// An empty type that joins `DictionaryItem` and `ICategory`, so the tests can create
        /// categories with only a `Code` set.
        /// </summary>
        private class Category : DAL.DictionaryItem, DAL.ICategory
        {
        }

        // набор команд регистратора: отделы по каждому типу операции, начало и конец чека в паре
        private class RegistrarCommands : CommandsCollection
        {
            public RegistrarCommands(params DAL.ICategory[] categories)
            {
                AddCategoryCommands(default(DeviceType), categories);
                AddReceiptStartCommands(default(DeviceType));
                AddReceiptEndCommands(default(DeviceType));
                Link<RegistrarCommand>(Commands.OfType<ReceiptStartCommand>(), Commands.OfType<ReceiptEndCommand>());
                // After both links, the test expects each start command's `Pair` to be its
                // category command.
                Link<RegistrarCommand>(Commands.OfType<ReceiptStartCommand>(), Commands.OfType<CategoryCommand>());
            }
        }

        [Fact]
        public void Registrar_commands_are_numbered_per_operation_and_linked_in_pairs()
        {
            // `Assert.Throws<Exception>` matches only the exact `Exception` type. Two categories
            // are refused while the collection is built.
            Assert.Throws<Exception>(() => new RegistrarCommands(new Category { Code = 1 }, new Category { Code = 2 }));

            var commands = new RegistrarCommands(new Category { Code = 7 });
            // With one category, indices run 0 to 11 without gaps. That is twelve commands, which
            // fits four operation types times category, start and end commands.
            Assert.Equal(Enumerable.Range(0, 12).Select(i => (byte)i), commands.Select(command => command.Index));
            // операции по порядку: продажа, покупка, возвраты (типы, что знает OperationTypeComparer)
            var returnBuy = commands.GetCategoryCommand(default(DeviceType), 7, Constants.Enums.OperationTypeEnum.ReturnBuy);
            // ReturnBuy is fourth in the comparer's operation order, and category commands are
            // added first, so its category command gets index 3.
            Assert.Equal(3, returnBuy.Index);
            var start = commands.GetReceiptStartCommand(Constants.Enums.OperationTypeEnum.ReturnBuy);
            Assert.Same(returnBuy, start.Pair);
            Assert.Same(start, returnBuy.Pair);
            Assert.Equal(Constants.Enums.OperationTypeEnum.ReturnBuy, commands.GetReceiptEndCommand(Constants.Enums.OperationTypeEnum.ReturnBuy).OperationType);
            // Category code 8 was never added, so no command matches.
            Assert.Throws<InvalidOperationException>(() => commands.GetCategoryCommand(default(DeviceType), 8, Constants.Enums.OperationTypeEnum.Sell));
        }
    }
}
