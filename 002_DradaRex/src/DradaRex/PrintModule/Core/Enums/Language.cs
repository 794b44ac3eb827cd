using System.ComponentModel.DataAnnotations;
using DradaRex.Resources;

namespace DradaRex.PrintModule.Core.Enums
{
    public enum Language
    {
        [Display(ResourceType = typeof(CommonResource), Name = "Russian")]
        Russian = 0,
        [Display(ResourceType = typeof(CommonResource), Name = "Kazakh")]
        Kazakh = 1,
        [Display(ResourceType = typeof(CommonResource), Name = "English")]
        English = 2,
    }
}
