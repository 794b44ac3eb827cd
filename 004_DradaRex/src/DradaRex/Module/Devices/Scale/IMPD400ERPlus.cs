namespace DradaRex.Module.Devices.Scale
{
    /// <summary>Весы: имя модели и её код (нет кода — null)</summary>
    internal abstract class IMPD400ERPlus
    {
        protected IMPD400ERPlus(string name, int code)
        {
            Name = name;
            Code = code;
        }

        public string Name { get; private set; }

        public int? Code { get; private set; }
    }

    /// <summary>Весы с однобайтовым кодом модели</summary>
    internal interface IScales
    {
        byte MadCode { get; }
    }
}
