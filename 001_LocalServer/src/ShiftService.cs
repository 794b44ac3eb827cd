using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using DradaRex.Constants.Enums;
using DradaRex.LocalServer.DAL;
using DradaRex.LocalServer.DAL.Entities;

internal class ShiftService
{
    private readonly MainDbContext _mainDbContext;
    public ShiftService(MainDbContext x){_mainDbContext = x;}
	public async Task OpenShiftAsync(long x, DateTime y){
		var state = await _mainDbContext.CashboxStates.SingleAsync(peek => peek.Cashbox.Id == x);
		if (state.ShiftClosedOn != null || state.ShiftOpened == null) {
			state.ShiftOpened = y;
			state.ShiftClosedOn = null;
			state.ShiftNumber += 1;
			state.CashDeposits = 0;
			state.CashWithdrawals = 0;
			state.DocumentsCount = 0;
			var summaries = await _mainDbContext.OperationSummaries
				.Where(peek => peek.State.Id == state.Id).ToArrayAsync();
			for (var index = 0; index < summaries.Length; index++) {
				var summary = summaries[index];
				switch (summary.Type) {
					case OperationTypeEnum.Buy:
						state.NNStartBuy += summary.Sum;
						break;
					case OperationTypeEnum.Sell:
						state.NNStartSell += summary.Sum;
						break;
					case OperationTypeEnum.ReturnSell:
						state.NNStartReturnSell += summary.Sum;
						break;
					case OperationTypeEnum.ReturnBuy:
						state.NNStartReturnBuy += summary.Sum;
						break;
				}
				summary.Change = 0;
				summary.Count = 0;
				summary.Taken = 0;
				summary.Sum = 0;
				summary.Tax = 0;
				summary.Discounts = 0;
				summary.Markups = 0;
				var summaryPayments = _mainDbContext.PaymentSummaries.Where(peek => peek.OperationSummary.Id == summary.Id);
				foreach (var depth in summaryPayments) {
					depth.Sum = 0;
				}
			}

			await _mainDbContext.SaveChangesAsync();
		}
	}
}
