/*
 * Collects the steps of one check and, on close, calculates the check and sends it to the cloud
 * client. BeginCheck clears the builder, customer data and customer code. AddPosition,
 * StornoPosition and the modifier methods pass each step to _registers.wkdqeh and add or adjust it
 * in the shared _checkBuilder. CloseCheck derives a check-level modifier with its tax shares,
 * calculates and sends the request, then stores request and response. CancelCheck resets the same
 * state as BeginCheck, and failures end the operation through the throwing
 * CloudOperation.CloudOperations overloads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.Devices.Models;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.CloudOperations;

internal class CloudCheckOperation : CloudOperation
{
  private readonly CashboxFiscalRegister _state;
  private readonly CashboxCloudClient _apiClient;
  private readonly CloudOperationRegisters _registers;
  private readonly CheckCalculatorBase _checkBuilder;

  /// <summary>
  /// CloseCheck adds this to local time; a client LastDateTime more than one hour ahead of now
  /// fails the close.
  /// </summary>
  private readonly TimeSpan _clockTolerance = TimeSpan.FromHours(1);
  /// <summary>
  /// Cleared in BeginCheck and CancelCheck but not in CloseCheck.
  /// </summary>
  private List<ReceiptCustomerData> _customerData = new List<ReceiptCustomerData>();
  private CalculatedCheckRequest _checkRequest;
  private CheckOperationResponse _checkResponse;
  private string _customerCode;

  public CalculatedCheckRequest CheckRequest
  {
    get => _checkRequest;
    set => _checkRequest = value;
  }

  public CheckOperationResponse CheckResponse
  {
    get => _checkResponse;
    private set => _checkResponse = value;
  }

  private string CustomerCode
  {
    get => _customerCode;
    set => _customerCode = value;
  }

  public CloudCheckOperation(CashboxFiscalRegister state, CashboxCloudClient apiClient, CloudOperationRegisters registers)
  {
    _state = state;
    _apiClient = apiClient;
    _registers = registers;
    _checkBuilder = new CheckCalculator(state);
  }

  public void BeginCheck()
  {
    // Throws before any register or builder state changes.
    if (_state.feobdi.hnlvmw.pkkyhu)
      throw new CheckCalculationException(ShtrihReplyCode.wqgivh);
    _registers.wkdqeh(DocumentRegisterKind.xplprn);
    _checkBuilder.ClearSteps();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void AddPosition(CheckPositionStep position)
  {
    _registers.wkdqeh(position);
    _checkBuilder.AddStep((CheckStep) position);
  }

  public void StornoPosition(CheckPositionStep position)
  {
    // Picks the most recent position with the same operation, sum, payment type and commission,
    // skipping positions SubstitutedByIncome; with no match CloudOperations throws
    // CheckCalculationException and nothing is registered.
    CheckPositionStep original = _checkBuilder.Steps.OfType<CheckPositionStep>().LastOrDefault(item => !item.SubstitutedByIncome
      && item.Operation == position.Operation
      && ((CheckSumStep) item).Sum == ((CheckSumStep) position).Sum
      && item.PaymentType == position.PaymentType
      && item.Commission == position.Commission);
    if (original == null)
    {
      CloudOperation.CloudOperations(ShtrihReplyCode.IncorrectOperation);
      return;
    }
    _registers.wkdqeh(position);
    // The sums match, so Sum drops to zero (150 − 150 = 0), TotalSum is reduced by the storno
    // total, and the emptied items leave the position without tax.
    original.Sum = ((CheckSumStep) original).Sum - ((CheckSumStep) position).Sum;
    original.TotalSum -= position.TotalSum;
    original.Items = new ReceiptLineTax[0];
  }

  public void AddModifierFromPosition(CheckPositionStep position)
  {
    _registers.wkdqeh(position);
    CheckModifierStep modifier = new CheckModifierStep();
    modifier.Sum = ((CheckSumStep) position).Sum;
    modifier.OperationType = position.OperationType;
    modifier.Items = ((CheckSumStep) position).Items;
    modifier.Name = position.Operation;
    // Positions substituted by income become qejkhg modifiers; ApplyCheckModifier later gives
    // qejkhg modifiers a negative tax sign.
    modifier.Type = position.SubstitutedByIncome ? ModifierTypeEnum.qejkhg : ModifierTypeEnum.qejkhh;
    modifier.IsItemModifier = false;
    _checkBuilder.AddStep((CheckStep) modifier);
  }

  public void AddCustomerData(ReceiptCustomerData customerData)
  {
    _customerData.Add(customerData);
  }

  public void SetCustomerCode(string code)
  {
    CustomerCode = code;
  }

  public void AddModifier(CheckModifierStep modifier)
  {
    _registers.wkdqeh(modifier);
    _checkBuilder.AddStep((CheckStep) modifier);
  }

  public void RegisterModifier(CheckModifierStep modifier)
  {
    _registers.wkdqeh(modifier);
    _checkBuilder.AddStep((CheckStep) modifier);
  }

  public void CancelCheck(CheckCancellationStep cancellation)
  {
    _registers.wkdqeh(cancellation);
    _registers.wkdqeh(DocumentRegisterKind.xplprn);
    _checkBuilder.ClearSteps();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void CloseCheck(CheckCloseStep check)
  {
    DateTime startTime = DateTime.Now;
    DateTime? lastDate = _apiClient.pvcwpe.LastDateTime;
    DateTime allowedTime = DateTime.Now + _clockTolerance;
    // Fails when the last date is more than an hour ahead, e.g. now 10:00 and last date 11:30.
    if (lastDate.HasValue && allowedTime < lastDate.Value)
      CloudOperation.CloudOperations(ApiErrorCode.orvuzd, string.Format(dyfmpc.keptlt("", 61547), lastDate));
    // Must run before the registers and Calculate, because it is what sets
    // check.SubtractiveModifier.
    ApplyCheckModifier(check);
    if (NullOrEmptyExtensions.HasContent(check.SubtractiveModifier))
      _registers.wkdqeh(check.SubtractiveModifier);
    _registers.wkdqeh(check);
    _registers.wkdqeh(DocumentRegisterKind.xplprl);
    CalculatedCheckRequest request = _checkBuilder.Calculate(check);
    request.jejbmn = GetCustomerIdentifier();
    request.jejbmo = GetCustomerContact();
    request.jejbml = startTime;
    CloudApiResult<CheckOperationResponse> response = _apiClient.nkljgj(request);
    // The first error is thrown unless donugd also reports orvuzo, in which case the response data
    // is used.
    if (response.donugd() && !response.donugd(ApiErrorCode.orvuzo))
      CloudOperation.CloudOperations(response.Errors.First<ErrorItem>());
    // StartOfflineMode must hold a value whenever CashboxOfflineMode is set.
    if (response.Data.CashboxOfflineMode)
      _apiClient.pvcwpe.biyvps(response.Data.StartOfflineMode.Value);
    else
      _apiClient.pvcwpe.bso();
    CheckRequest = request;
    CheckResponse = response.Data;
    // Replaces the shared state with the accepted check numbers applied; clearing the steps
    // afterwards lets the next check start empty.
    _state.feobdi = _state.feobdi.ApplyAcceptedCheckNumbers(response.Data, check.OperationType);
    _checkBuilder.ClearSteps();
  }

  /// <summary>
  /// Prefers the first ReceiptCustomerCode entry, then the code from SetCustomerCode, trimmed ("
  /// 123 " becomes "123"); null when neither is present.
  /// </summary>
  private string GetCustomerIdentifier()
  {
    ReceiptCustomerCode customer = _customerData.OfType<ReceiptCustomerCode>().FirstOrDefault();
    if (NullOrEmptyExtensions.IsNotNullOrEmptyString(customer))
      return customer.BuyerCode.Trim();
    return NullOrEmptyExtensions.IsNotNullOrEmptyString(CustomerCode) ? CustomerCode.Trim() : null;
  }

  private string GetCustomerContact()
  {
    ReceiptCustomerContact contact = _customerData.OfType<ReceiptCustomerContact>().FirstOrDefault();
    return NullOrEmptyExtensions.IsNotNullOrEmptyString(contact) ? contact.PhoneOrEmail.Trim() : null;
  }

  /// <summary>
  /// With no DiscountType the check is left untouched and SubtractiveModifier is not set.
  /// </summary>
  private void ApplyCheckModifier(CheckCloseStep check)
  {
    ModifierTypeEnum? modifierType = check.DiscountType;
    if (!modifierType.HasValue)
      return;
    CheckModifierStep modifier = new CheckModifierStep();
    modifier.Sum = Math.Abs(check.DiscountSum);
    modifier.OperationType = check.OperationType;
    modifier.Name = string.Format(dyfmpc.keptlt("", 58476), EnumExtensions.GetDisplayName(modifierType.Value), Math.Abs(check.AdditionSum));
    modifier.Type = modifierType.Value;
    modifier.IsItemModifier = false;
    check.SubtractiveModifier = modifier;
    // AdditionSum acts as a percentage: −10 gives ratio 0.1, so a position of 1000 contributes
    // 100.
    decimal ratio = Math.Abs(check.AdditionSum / new decimal(100));
    // When the check's own items already hold breakable taxes, the modifier gets no tax items and
    // the per-step split is skipped.
    if (NullOrEmptyExtensions.HasContent(BreakableTaxFilter.SelectBreakableStepTaxes(((CheckSumStep) check).Items)))
    {
      check.SubtractiveModifier.Items = new ReceiptLineTax[0];
      return;
    }
    List<ReceiptLineTax> taxes = new List<ReceiptLineTax>();
    foreach (CheckPositionStep position in _checkBuilder.Steps.OfType<CheckPositionStep>())
    {
      List<ReceiptLineTax> positionTaxes = new List<ReceiptLineTax>();
      decimal sum = ((CheckSumStep) position).Sum * ratio;
      foreach (ReceiptLineTax tax in BreakableTaxFilter.SelectBreakableStepTaxes(((CheckSumStep) position).Items))
      {
        ReceiptLineTax share = new ReceiptLineTax() { Tax = tax.Tax };
        // Tax included at the group rate, rounded to four places: sum 100 at 20% gives 100 −
        // 100/1.2 = 16.6667, and the remaining 83.3333 is the base for the next tax of the same
        // position.
        share.LineTaxSum = Math.Round(sum - sum / (share.Tax.Rate / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.ItemSumWithTax = sum;
        sum -= share.LineTaxSum;
        positionTaxes.Add(share);
      }
      foreach (ReceiptLineTax share in positionTaxes)
        share.ItemSumWithTax -= positionTaxes.Where(other => other != share).Sum(other => other.LineTaxSum);
      taxes.AddRange(positionTaxes);
    }
    foreach (CheckModifierStep positionModifier in _checkBuilder.Steps.OfType<CheckModifierStep>())
    {
      List<ReceiptLineTax> modifierTaxes = new List<ReceiptLineTax>();
      decimal sum = ((CheckSumStep) positionModifier).Sum * ratio;
      // qejkhg modifiers enter the split with sign −1 on both tax and sum.
      int sign = positionModifier.Type == ModifierTypeEnum.qejkhg ? -1 : 1;
      foreach (ReceiptLineTax tax in BreakableTaxFilter.SelectBreakableStepTaxes(((CheckSumStep) positionModifier).Items))
      {
        ReceiptLineTax share = new ReceiptLineTax() { Tax = tax.Tax };
        share.LineTaxSum = sign * Math.Round(sum - sum / (share.Tax.Rate / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.ItemSumWithTax = sign * sum;
        sum -= share.LineTaxSum;
        modifierTaxes.Add(share);
      }
      foreach (ReceiptLineTax share in modifierTaxes)
        share.ItemSumWithTax -= modifierTaxes.Where(other => other != share).Sum(other => other.LineTaxSum);
      taxes.AddRange(modifierTaxes);
    }
    // Shares are summed per tax over all positions and modifiers; ReceiptModifierTaxShare takes
    // the sign opposite to AdditionSum, so −10 with tax 16.6667 gives +16.6667.
    check.SubtractiveModifier.Items = BreakableTaxFilter.SelectBreakableStepTaxes(taxes)
      .GroupBy(tax => tax.Tax)
      .Select(group =>
      {
        ReceiptLineTax total = new ReceiptLineTax() { Tax = group.Key };
        total.ItemSumWithTax = group.Sum(tax => tax.ItemSumWithTax);
        total.LineTaxSum = group.Sum(tax => tax.LineTaxSum);
        total.ReceiptModifierTaxShare = -Math.Sign(check.AdditionSum) * total.LineTaxSum;
        return total;
      })
      .ToArray();
  }

  public void AddText(string text)
  {
    _checkBuilder.AddStepCardCompanyName(text);
  }

  public void AddElement(SubstitutedCardPayment element)
  {
    _checkBuilder.AddStepCard(element);
  }
}
