/*
 * Answers a field structure query for the table that TableCommand resolves. After base.ReadRequest
 * runs, one more byte gives the field number, and Validate checks it against the table's field
 * count. Execute then fetches the field definition, and BuildResponse encodes its name, type, size
 * and, for numeric fields, the value range. Field number 0 is accepted and answered with a fixed
 * record instead of a real field.
 */
using System.Linq;
using DradaRex.PrintModule.Core.Shtrih.Core;
using DradaRex.PrintModule.Core.Shtrih.Enums;
using DradaRex.PrintModule.Core.ShtrihEnums;
using DradaRex.Utils.Extentions;

namespace DradaRex.PrintModule.Core.Shtrih
{
	/// <summary>
	/// Запрос структуры поля.
	/// </summary>
	[Command((ushort)0x2E, "Запрос структуры поля", InterceptorType.None, "1.12")]
	internal class FieldStructureCommand : TableCommand
	{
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
		public TableField FieldData
		{
			get;
			private set;
		}

		public FieldStructureCommand(DeviceEmulator device, CommandFrame frame)
			: base(device, frame)
		{
		}

		protected override void ReadRequest()
		{
			base.ReadRequest();
			FieldNumber = Context.Read();
		}

		protected override void Validate()
		{
			base.Validate();
			// Zero falls outside 1..FieldCount but is exempted, so only numbers above FieldCount
			// raise InvalidParameter; with 5 fields, 0 and 3 pass and 6 fails.
			if (FieldNumber > Context.Tables[Table].FieldCount || FieldNumber < 1)
			{
				if (FieldNumber != 0)
				{
					SetError(ErrorCode.InvalidParameter);
				}
			}
		}

		protected override void Execute()
		{
			base.Execute();
			if (FieldNumber != 0)
			{
				// The definition is read from row 1, because this request carries no row number.
				FieldData = Table.GetField(1, FieldNumber);
			}
		}

		protected override CommandFrame BuildResponse()
		{
			if (FieldNumber != 0)
			{
				NumericTableField numericField = FieldData as NumericTableField;
				// The type byte is 0 for numeric fields and 1 for any other field type.
				Context.Write(FieldData.Name).Write(numericField != null ? (byte)0 : (byte)1).Write(FieldData.Size);
				if (numericField != null)
				{
					// Minimum and maximum are each written with the field's Size as byte width, so
					// a 2-byte field adds 4 bytes of range.
					Context.Write(numericField.MinValue, (int)numericField.Size).Write(numericField.MaxValue, (int)numericField.Size);
				}
			}
			else
			{
				// For field 0 the reply is a fixed name padded to 40 characters with NULs,
				// followed by type 0 and size 0.
				Context.Write("YoY2dyVmdo2d5Nz3K4".Decrypt(57498).PadRight(40, '\0')).Write((byte)0).Write((byte)0);
			}
			return new CommandFrame(Context, ErrorCode.None, Context.ToArray());
		}
	}
}
