namespace DradaRex.PrintModule.Core
{
    internal class Table24 : DeviceTable<Table24Row>
    {
        public Table24() : base("Table 24")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table24Row(this, row));
        }

        public override byte Number => 24;
    }

    internal class Table25 : DeviceTable<Table25Row>
    {
        public Table25() : base("Table 25")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table25Row(this, row));
        }

        public override byte Number => 25;
    }

    internal class Table18 : DeviceTable<Table18Row>
    {
        public Table18() : base("Table 18")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table18Row(this, row));
        }

        public override byte Number => 18;
    }

    internal class Table20 : DeviceTable<Table20Row>
    {
        public Table20() : base("Table 20")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table20Row(this, row));
        }

        public override byte Number => 20;
    }

    internal class Table16 : DeviceTable<Table16Row>
    {
        public Table16() : base("Table 16")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table16Row(this, row));
        }

        public override byte Number => 16;
    }

    internal class Table22 : DeviceTable<Table22Row>
    {
        public Table22() : base("Table 22")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table22Row(this, row));
        }

        public override byte Number => 22;
    }

    internal class Table21 : DeviceTable<Table21Row>
    {
        public Table21() : base("Table 21")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table21Row(this, row));
        }

        public override byte Number => 21;
    }

    internal class Table19 : DeviceTable<Table19Row>
    {
        public Table19() : base("Table 19")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table19Row(this, row));
        }

        public override byte Number => 19;
    }

    internal class Table11 : DeviceTable<Table11Row>
    {
        public Table11() : base("Table 11")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table11Row(this, row));
        }

        public override byte Number => 11;
    }

    internal class Table13 : DeviceTable<Table13Row>
    {
        public Table13() : base("Table 13")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table13Row(this, row));
        }

        public override byte Number => 13;
    }

    internal class Table23 : DeviceTable<Table23Row>
    {
        public Table23() : base("Table 23")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table23Row(this, row));
        }

        public override byte Number => 23;
    }

    internal class Table14 : DeviceTable<Table14Row>
    {
        public Table14() : base("Table 14")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table14Row(this, row));
        }

        public override byte Number => 14;
    }

    internal class Table17 : DeviceTable<Table17Row>
    {
        public Table17() : base("Table 13")
        {
            for (byte row = 1; row <= 1; row++)
                Rows.Add(row, new Table17Row(this, row));
        }

        public override byte Number => 17;
    }
}
