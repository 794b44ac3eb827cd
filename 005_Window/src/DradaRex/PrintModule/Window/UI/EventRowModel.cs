using System;

namespace DradaRex.PrintModule.Window.UI
{
    [Serializable]
    class EventRowModel
    {
        public string Date { get; set; }
        public string Thread { get; set; }
        public string Level { get; set; }
        public string Context { get; set; }
        public string Message { get; set; }
    }
}
