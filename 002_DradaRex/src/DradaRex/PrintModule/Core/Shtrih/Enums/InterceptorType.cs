using System;
using DradaRex.Resources;
using System.ComponentModel.DataAnnotations;

namespace DradaRex.PrintModule.Core.Shtrih.Enums
{
    [Serializable]
    internal enum InterceptorType
    {
        [Display(ResourceType = typeof(CommonResource), Name = "NoInterceptorType")]
        None = 0,
        Dalrifen,
        Quaneria,
        Magnum,
        Adk,
        FrontolV1Template,
        ObsoleteMasterPos,
        MasterPOS,
        Cyberplat,
        Privoto,
        ObveLin,
        MasterPOSAndMellerix,
        SaveFiscalizationInTables,
        ShtrihMKassir,
        OneCWithoutTemplate,
        OneCWithTemplateV1,
        OneCWithTemplateV2,
        UseSectionsTax,
        MasterPOSNoRounding,
        FrontolV2Template,
        FrontolV3Template,
        FrontolV4Template
    }
}
