using System;
using System.Collections.Generic;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.Core.Dtos;
using DradaRex.PrintModule.DAL;
using DradaRex.PrintModule.DAL.Dto.Demands.Print;

namespace DradaRex.PrintModule.Core
{
	/// <summary>
	/// Данные для фискализации
	/// </summary>
	internal class FiscalPrintDataDto : IPrintData
	{
		public FiscalPrintDataDto()
		{
			RecieptStrings = new List<RecieptStringDto>();
			MoneyTypeAndSums = new List<MoneyTypeAndSum>();
			TaxAndSums = new List<TaxAndSum>();
			CurrentTime = DateTime.Now;
		}

		public string Email { get; set; }

		public DateTime CurrentTime { get; set; }

		public string InternalReceiptCode { get; set; }

		public decimal TotalSum { get; set; }
		// список строк
		public List<RecieptStringDto> RecieptStrings { get; set; }
		// список по типам оплат
		public List<MoneyTypeAndSum> MoneyTypeAndSums { get; set; }
		// список по ставкам
		public List<TaxAndSum> TaxAndSums { get; set; }

		public decimal Change { get; set; }

		public FiscalPrintItemDto[] Items { get; set; }

		public OperationTypeEnum OperationType { get; set; }

		/// <summary>
		/// Для операции возврата данное поле состоит из префикса «_EMAIL=» и адреса электронной почты покупателя.
		/// Для операции возврата по продаже или закрытии смены данное поле — строка, состоящая из префикса «_IP=»
		/// и сведения о продавце (фамилия, инициалы) или введенной контрольной суммы исходного чека.
		/// Для абонентского пункта BNPCustomerId - код, назначенный абонентскому пункту при заключении договора с ОФД.
		/// </summary>
		public string ClientContactsIpAndBnpCustomerId { get; set; }

		public string AdditionalInfo { get; set; }
	}
}
