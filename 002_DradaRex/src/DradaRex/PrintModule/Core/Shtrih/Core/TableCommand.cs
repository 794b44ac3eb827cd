/*
 * Handles fiscal-register commands that address a table. The byte after the password is the table
 * number, and Validate looks it up in Context.Tables. A missing table aborts the command with
 * TableNotDefined before any table work runs.
 */
using DradaRex.PrintModule.Core.Shtrih.Devices.FrDevices;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih.Core
{
    /// <summary>
    /// Команда над таблицей ФР: за паролем — номер таблицы; таблицы с таким номером нет — ошибка 0x5D.
    /// </summary>
    internal abstract class TableCommand : RequestCommand
    {
        protected TableCommand(DeviceEmulator device, CommandFrame frame)
            : base(device, frame)
        {
        }

        /// <summary>Номер таблицы</summary>
        [Parameter("Table", ParameterKind.Input)]
        public byte TableNumber { get; private set; }

        /// <summary>Таблица</summary>
        protected Table Table { get; private set; }

        protected override void ReadRequest()
        {
            base.ReadRequest();
            // Runs after base.ReadRequest, so the byte right after the password is the table
            // number.
            TableNumber = Context.Read();
        }

        protected override void Validate()
        {
            base.Validate();
            Table = Context.Tables[TableNumber];
            if (Table == null)
                SetError(ErrorCode.TableNotDefined);
        }

        protected override void Perform()
        {
            // Inside this class, Execute() binds to the hiding method below rather than the
            // inherited Execute that drives the command, so the command is not restarted.
            Execute();
        }

        /// <summary>Выполняет команду над таблицей</summary>
        protected new virtual void Execute()
        {
        }
    }
}
