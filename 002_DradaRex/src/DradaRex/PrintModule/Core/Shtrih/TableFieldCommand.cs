/*
 * Base for commands that address one cell of a table. After base.ReadRequest runs, it reads a
 * two-byte row number and a one-byte field number and rejects either if it lies outside 1..count.
 * Execute then loads that cell into FieldData for the derived command to use.
 */
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;

namespace DradaRex.PrintModule.Core.Shtrih
{
	internal abstract class TableFieldCommand : TableCommand
	{
		/// <summary>
		/// Номер строки.
		/// </summary>
		[Parameter("Row", ParameterKind.Input)]
		public ushort RowNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Номер поля.
		/// </summary>
		[Parameter("Field", ParameterKind.Input)]
		public byte FieldNumber
		{
			get;
			private set;
		}

		/// <summary>
		/// Данные.
		/// </summary>
		protected TableField FieldData
		{
			get;
			private set;
		}

		protected TableFieldCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}

		protected override void ReadRequest()
		{
			base.ReadRequest();
			// The row number takes two bytes, so rows above 255 can be addressed, while the field
			// number takes one.
			RowNumber = Context.Read((byte)2);
			FieldNumber = Context.Read();
		}

		protected override void Validate()
		{
			base.Validate();
			// Row and field are checked separately, so two bad values produce two SetError calls;
			// unlike the field structure query, zero is invalid here.
			if (RowNumber > Context.Tables[Table].RowCount || RowNumber < 1)
			{
				SetError(ErrorCode.InvalidParameter);
			}
			if (FieldNumber > Context.Tables[Table].FieldCount || FieldNumber < 1)
			{
				SetError(ErrorCode.InvalidParameter);
			}
		}

		protected override void Execute()
		{
			base.Execute();
			FieldData = Table.GetField(RowNumber, FieldNumber);
		}
	}
}
