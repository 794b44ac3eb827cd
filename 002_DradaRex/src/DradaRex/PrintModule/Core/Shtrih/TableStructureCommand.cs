/*
 * Answers a table structure query with the resolved table's name, row count and field count,
 * written in that order.
 */
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih
{
	[Command((ushort)0x2D, "Запрос структуры таблицы", InterceptorType.None, "1.12")]
	internal class TableStructureCommand : TableCommand
	{
		public TableStructureCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}

		protected override CommandFrame BuildResponse()
		{
			// The Write calls chain on Context, and ToArray then returns the accumulated bytes as
			// the frame payload.
			return new CommandFrame(Context, ErrorCode.None, Context.Write(Table.Name).Write(Table.RowCount).Write(Table.FieldCount)
				.ToArray());
		}
	}
}
