using System;

namespace Gp58Printer
{
    class Counter
    {
        public Counter()
        {
            Reset();
        }

        public Byte Value
        {
            get;
            protected set;
        }


        public void Reset()
        {
            Value = Minimum;
        }


        public Byte Advance()
        {
            var current = Value + 1;
            if (current < Minimum || current > Maximum)
                current = Minimum;
            Value = (Byte)current;

            return Value;
        }

        public const Byte Minimum = 32;
        public const Byte Maximum = 255;
    }
}
