using System;
using System.Collections.Generic;
using System.Linq;
using DradaRex.Common.Utils.TimeUtils;
using DradaRex.Constants;
using DradaRex.Constants.Enums;
using DradaRex.PrintModule.DAL.DTO.Commands;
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
    _checkBuilder.jqgsny();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void AddPosition(dyfmnh position)
  {
    _registers.wkdqeh(position);
    _checkBuilder.jqgsnx((dyfmnl) position);
  }

  public void StornoPosition(dyfmnh position)
  {
    dyfmnh original = _checkBuilder.aigpsl.OfType<dyfmnh>().LastOrDefault(item => !item.pflapw
      && item.pflapx == position.pflapx
      && ((dyfmnm) item).ltejvf == ((dyfmnm) position).ltejvf
      && item.pflapw == position.pflapw
      && item.pflapw == position.pflapw);
    if (original == null)
    {
      dyfmmy.jfimov(vufrzp.wqgivb);
      return;
    }
    _registers.wkdqeh(position);
    original.ltejvf = ((dyfmnm) original).ltejvf - ((dyfmnm) position).ltejvf;
    original.pflapw -= position.pflapw;
    original.ltejvf = new dyfmcw[0];
  }

  public void AddModifierFromPosition(dyfmnh position)
  {
    _registers.wkdqeh(position);
    dyfmnk modifier = new dyfmnk();
    modifier.ltejvf = ((dyfmnm) position).ltejvf;
    modifier.uqhopu = position.uqhopu;
    modifier.ltejvf = ((dyfmnm) position).ltejvf;
    modifier.mtjagn = position.pflapw;
    modifier.mtjagn = position.pflapw ? ModifierTypeEnum.qejkhg : ModifierTypeEnum.qejkhh;
    modifier.mtjagn = false;
    _checkBuilder.jqgsnx((dyfmnl) modifier);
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
    _checkBuilder.jqgsnx((dyfmnl) modifier);
  }

  public void RegisterModifier(dyfmnk modifier)
  {
    _registers.wkdqeh(modifier);
    _checkBuilder.jqgsnx((dyfmnl) modifier);
  }

  public void CancelCheck(dyfmni cancellation)
  {
    _registers.wkdqeh(cancellation);
    _registers.wkdqeh(dyfmls.xplprn);
    _checkBuilder.jqgsny();
    _customerData.Clear();
    CustomerCode = null;
  }

  public void CloseCheck(dyfmnj check)
  {
    DateTime startTime = DateTime.Now;
    DateTime? lastDate = _apiClient.pvcwpe.gavfvl;
    DateTime allowedTime = DateTime.Now + _clockTolerance;
    if (lastDate.HasValue && allowedTime < lastDate.Value)
      dyfmmy.jfimov(ApiErrorCode.orvuzd, string.Format(dyfmpc.keptlt("", 61547), lastDate));
    ApplyCheckModifier(check);
    if (nmdmji.owaynj(check.qwetwu))
      _registers.wkdqeh(check.qwetwu);
    _registers.wkdqeh(check);
    _registers.wkdqeh(dyfmls.xplprl);
    dyfmog request = _checkBuilder.jqgsnz(check);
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
    _state.feobdi = _state.feobdi.ecknlf(response.Data, check.uqhopu);
    _checkBuilder.jqgsny();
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
    ModifierTypeEnum? modifierType = check.qwetwu;
    if (!modifierType.HasValue)
      return;
    dyfmnk modifier = new dyfmnk();
    modifier.ltejvf = Math.Abs(check.qwetwv);
    modifier.uqhopu = check.uqhopu;
    modifier.mtjagn = string.Format(dyfmpc.keptlt("", 58476), EnumExtensions.GetDisplayName(modifierType.Value), Math.Abs(check.qwetww));
    modifier.mtjagn = modifierType.Value;
    modifier.mtjagn = false;
    check.qwetwu = modifier;
    decimal ratio = Math.Abs(check.qwetww / new decimal(100));
    if (nmdmji.owaynj(dyfmlm.shnmwc(((dyfmnm) check).ltejvf)))
    {
      check.qwetwu.ltejvf = new dyfmcw[0];
      return;
    }
    List<dyfmcw> taxes = new List<dyfmcw>();
    foreach (dyfmnh position in _checkBuilder.aigpsl.OfType<dyfmnh>())
    {
      List<dyfmcw> positionTaxes = new List<dyfmcw>();
      decimal sum = ((dyfmnm) position).ltejvf * ratio;
      foreach (dyfmcw tax in dyfmlm.shnmwc(((dyfmnm) position).ltejvf))
      {
        dyfmcw share = new dyfmcw() { siaibr = tax.siaibr };
        share.siaibr = Math.Round(sum - sum / (share.siaibr.yxfivj / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.siaibs = sum;
        sum -= share.siaibr;
        positionTaxes.Add(share);
      }
      foreach (dyfmcw share in positionTaxes)
        share.siaibs -= positionTaxes.Where(other => other != share).Sum(other => other.siaibr);
      taxes.AddRange(positionTaxes);
    }
    foreach (dyfmnk positionModifier in _checkBuilder.aigpsl.OfType<dyfmnk>())
    {
      List<dyfmcw> modifierTaxes = new List<dyfmcw>();
      decimal sum = ((dyfmnm) positionModifier).ltejvf * ratio;
      int sign = positionModifier.mtjagn == ModifierTypeEnum.qejkhg ? -1 : 1;
      foreach (dyfmcw tax in dyfmlm.shnmwc(((dyfmnm) positionModifier).ltejvf))
      {
        dyfmcw share = new dyfmcw() { siaibr = tax.siaibr };
        share.siaibr = sign * Math.Round(sum - sum / (share.siaibr.yxfivj / new decimal(100) + decimal.One), 4, MidpointRounding.AwayFromZero);
        share.siaibs = sign * sum;
        sum -= share.siaibr;
        modifierTaxes.Add(share);
      }
      foreach (dyfmcw share in modifierTaxes)
        share.siaibs -= modifierTaxes.Where(other => other != share).Sum(other => other.siaibr);
      taxes.AddRange(modifierTaxes);
    }
    check.qwetwu.ltejvf = dyfmlm.shnmwc(taxes)
      .GroupBy(tax => tax.siaibr)
      .Select(group =>
      {
        dyfmcw total = new dyfmcw() { siaibr = group.Key };
        total.siaibs = group.Sum(tax => tax.siaibs);
        total.siaibr = group.Sum(tax => tax.siaibr);
        total.siaibt = -Math.Sign(check.qwetww) * total.siaibr;
        return total;
      })
      .ToArray();
  }

  public void AddText(string text)
  {
    _checkBuilder.bra(text);
  }

  public void AddElement(dyfmax element)
  {
    _checkBuilder.jqgsnx(element);
  }
}
