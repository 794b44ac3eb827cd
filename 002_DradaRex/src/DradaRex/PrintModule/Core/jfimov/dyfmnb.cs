using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.Entities.Registers;
using DradaRex.PrintModule.Devices.Models;
using DradaRex.Utils;

namespace DradaRex.PrintModule.Core.jfimov;

internal class dyfmnb : dyfmmy
{
  private readonly dyfmbf _state;
  private readonly dyfmou _apiClient;
  private readonly dyfmna _registers;
  private readonly dyfmnn _checkBuilder;

  private readonly TimeSpan _clockTolerance = TimeSpan.FromHours(1);
  private List<dyfmbn> _customerData = new List<dyfmbn>();
  private dyfmog _checkRequest;
  private ietgef _checkResponse;
  private string _customerCode;

  public dyfmog CheckRequest
  {
    get => _checkRequest;
    set => _checkRequest = value;
  }

  public ietgef CheckResponse
  {
    get => _checkResponse;
    private set => _checkResponse = value;
  }

  private string CustomerCode
  {
    get => _customerCode;
    set => _customerCode = value;
  }

  public dyfmnb(dyfmbf state, dyfmou apiClient, dyfmna registers)
  {
    _state = state;
    _apiClient = apiClient;
    _registers = registers;
    _checkBuilder = new dyfmno(state);
  }

  public void BeginCheck()
  {
    if (_state.feobdi.hnlvmw.pkkyhu)
      throw new dyfmnv(vufrzp.wqgivh);
    _registers.wkdqeh(dyfmls.xplprn);
    _checkBuilder.ClearSteps();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void AddPosition(dyfmnh position)
  {
    _registers.wkdqeh(position);
    _checkBuilder.AddStep((dyfmnl) position);
  }

  public void StornoPosition(dyfmnh position)
  {
    dyfmnh original = _checkBuilder.Steps.OfType<dyfmnh>().LastOrDefault(item => !item.SubstitutedByIncome
      && item.Operation == position.Operation
      && ((dyfmnm) item).Sum == ((dyfmnm) position).Sum
      && item.PaymentType == position.PaymentType
      && item.Commission == position.Commission);
    if (original == null)
    {
      dyfmmy.jfimov(vufrzp.wqgivb);
      return;
    }
    _registers.wkdqeh(position);
    original.Sum = ((dyfmnm) original).Sum - ((dyfmnm) position).Sum;
    original.TotalSum -= position.TotalSum;
    original.Items = new dyfmcw[0];
  }

  public void AddModifierFromPosition(dyfmnh position)
  {
    _registers.wkdqeh(position);
    dyfmnk modifier = new dyfmnk();
    modifier.Sum = ((dyfmnm) position).Sum;
    modifier.OperationType = position.OperationType;
    modifier.Items = ((dyfmnm) position).Items;
    modifier.Name = position.Operation;
    modifier.Type = position.SubstitutedByIncome ? ModifierTypeEnum.qejkhg : ModifierTypeEnum.qejkhh;
    modifier.IsItemModifier = false;
    _checkBuilder.AddStep((dyfmnl) modifier);
  }

  public void AddCustomerData(dyfmbn customerData)
  {
    _customerData.Add(customerData);
  }

  public void SetCustomerCode(string code)
  {
    CustomerCode = code;
  }

  public void AddModifier(dyfmnk modifier)
  {
    _registers.wkdqeh(modifier);
    _checkBuilder.AddStep((dyfmnl) modifier);
  }

  public void RegisterModifier(dyfmnk modifier)
  {
    _registers.wkdqeh(modifier);
    _checkBuilder.AddStep((dyfmnl) modifier);
  }

  public void CancelCheck(dyfmni cancellation)
  {
    _registers.wkdqeh(cancellation);
    _registers.wkdqeh(dyfmls.xplprn);
    _checkBuilder.ClearSteps();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void CloseCheck(dyfmnj check)
  {
    DateTime startTime = DateTime.Now;
    DateTime? lastDate = _apiClient.pvcwpe.LastDateTime;
    DateTime allowedTime = DateTime.Now + _clockTolerance;
    if (lastDate.HasValue && allowedTime < lastDate.Value)
      dyfmmy.jfimov(ApiErrorCode.orvuzd, string.Format(dyfmpc.keptlt("", 61547), lastDate));
    ApplyCheckModifier(check);
    if (nmdmji.owaynj(check.SubtractiveModifier))
      _registers.wkdqeh(check.SubtractiveModifier);
    _registers.wkdqeh(check);
    _registers.wkdqeh(dyfmls.xplprl);
    dyfmog request = _checkBuilder.Calculate(check);
    request.jejbmn = GetCustomerIdentifier();
    request.jejbmo = GetCustomerContact();
    request.jejbml = startTime;
    ietgcz<ietgef> response = _apiClient.nkljgj(request);
    if (response.donugd() && !response.donugd(ApiErrorCode.orvuzo))
      dyfmmy.jfimov(response.Errors.First<ietgdb>());
    if (response.Data.CashboxOfflineMode)
      _apiClient.pvcwpe.biyvps(response.Data.StartOfflineMode.Value);
    else
      _apiClient.pvcwpe.bso();
    CheckRequest = request;
    CheckResponse = response.Data;
    _state.feobdi = _state.feobdi.ecknlf(response.Data, check.OperationType);
    _checkBuilder.ClearSteps();
  }

  private string GetCustomerIdentifier()
  {
    dyfmbh customer = _customerData.OfType<dyfmbh>().FirstOrDefault();
    if (nmdmji.owaynf(customer))
      return customer.sllcnu.Trim();
    return nmdmji.owaynf(CustomerCode) ? CustomerCode.Trim() : null;
  }

  private string GetCustomerContact()
  {
    dyfmbg contact = _customerData.OfType<dyfmbg>().FirstOrDefault();
    return nmdmji.owaynf(contact) ? contact.umisfi.Trim() : null;
  }

  private void ApplyCheckModifier(dyfmnj check)
  {
    ModifierTypeEnum? modifierType = check.DiscountType;
    if (!modifierType.HasValue)
      return;
    dyfmnk modifier = new dyfmnk();
    modifier.Sum = Math.Abs(check.DiscountSum);
    modifier.OperationType = check.OperationType;
    modifier.Name = string.Format(dyfmpc.keptlt("", 58476), EnumExtensions.GetDisplayName(modifierType.Value), Math.Abs(check.AdditionSum));
    modifier.Type = modifierType.Value;
    modifier.IsItemModifier = false;
    check.SubtractiveModifier = modifier;
    decimal ratio = Math.Abs(check.AdditionSum / new decimal(100));
    if (nmdmji.owaynj(dyfmlm.shnmwc(((dyfmnm) check).Items)))
    {
      check.SubtractiveModifier.Items = new dyfmcw[0];
      return;
    }
    List<dyfmcw> taxes = new List<dyfmcw>();
    foreach (dyfmnh position in _checkBuilder.Steps.OfType<dyfmnh>())
    {
      List<dyfmcw> positionTaxes = new List<dyfmcw>();
      decimal sum = ((dyfmnm) position).Sum * ratio;
      foreach (dyfmcw tax in dyfmlm.shnmwc(((dyfmnm) position).Items))
      {
        dyfmcw share = new dyfmcw() { Tax = tax.Tax };
        share.siaibr = Math.Round(sum - sum / (share.Tax.Rate / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.siaibs = sum;
        sum -= share.siaibr;
        positionTaxes.Add(share);
      }
      foreach (dyfmcw share in positionTaxes)
        share.siaibs -= positionTaxes.Where(other => other != share).Sum(other => other.siaibr);
      taxes.AddRange(positionTaxes);
    }
    foreach (dyfmnk positionModifier in _checkBuilder.Steps.OfType<dyfmnk>())
    {
      List<dyfmcw> modifierTaxes = new List<dyfmcw>();
      decimal sum = ((dyfmnm) positionModifier).Sum * ratio;
      int sign = positionModifier.Type == ModifierTypeEnum.qejkhg ? -1 : 1;
      foreach (dyfmcw tax in dyfmlm.shnmwc(((dyfmnm) positionModifier).Items))
      {
        dyfmcw share = new dyfmcw() { Tax = tax.Tax };
        share.siaibr = sign * Math.Round(sum - sum / (share.Tax.Rate / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.siaibs = sign * sum;
        sum -= share.siaibr;
        modifierTaxes.Add(share);
      }
      foreach (dyfmcw share in modifierTaxes)
        share.siaibs -= modifierTaxes.Where(other => other != share).Sum(other => other.siaibr);
      taxes.AddRange(modifierTaxes);
    }
    check.SubtractiveModifier.Items = dyfmlm.shnmwc(taxes)
      .GroupBy(tax => tax.Tax)
      .Select(group =>
      {
        dyfmcw total = new dyfmcw() { Tax = group.Key };
        total.siaibs = group.Sum(tax => tax.siaibs);
        total.siaibr = group.Sum(tax => tax.siaibr);
        total.siaibt = -Math.Sign(check.AdditionSum) * total.siaibr;
        return total;
      })
      .ToArray();
  }

  public void AddText(string text)
  {
    _checkBuilder.AddStepCardCompanyName(text);
  }

  public void AddElement(dyfmax element)
  {
    _checkBuilder.AddStepCard(element);
  }
}
