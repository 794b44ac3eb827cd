using System.Threading;
using DradaRex.PrintModule.Core.Enums;

namespace DradaRex.PrintModule.Window.UI
{
    public class CultureSwitcher
    {
        public static void ApplyUICulture(Language value)
        {
            string name;
            switch(value)
            {
                case Language.Russian: name = "ru-RU";break;
                case Language.Kazakh: name = "kk-KZ";break;
                default: name = "en-US"; break;
            }
            if (Thread.CurrentThread.CurrentUICulture.Name == name) return;
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(name);
        }
    }
}
