namespace DradaRex.PrintModule.Core.Drivers.PiritDriver
{
    /// <summary>
    /// Модель ККТ Пирит: код модели, её имя, имя для 1С и номер модели в 1С (если есть).
    /// </summary>
    public class PiritModel
    {
        public PiritModel(long id, string name, string name1C, int? id1C)
        {
            Id = id;
            Name = name;
            Name1C = name1C;
            Id1C = id1C;
        }

        public long Id { get; private set; }

        public string Name { get; private set; }

        public string Name1C { get; private set; }

        public int? Id1C { get; private set; }
    }
}
