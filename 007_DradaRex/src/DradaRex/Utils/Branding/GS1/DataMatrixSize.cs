namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    class DataMatrixSize {

        /// <summary />
        public byte id      { get; set; }

        /// <summary />
        public int size     { get; set; }

        /// <summary />
        public int dataBlock    { get; set; }

    }

}
