using System.Text;

namespace DradaRex.Utils.Branding.GS1 {

    /// <summary />
    class TextLine {

        /// <summary />
        internal TextLine(int width, char fill = ' ', bool multiLine = true) {
            Width = width;
            Fill = fill;
            MultiLine = multiLine;
            Left = string.Empty;
            Right = string.Empty;
            Center = string.Empty;
        }

        /// <summary />
        public int Width { get; protected set; }

        /// <summary />
        public char Fill { get; protected set; }

        /// <summary />
        public bool MultiLine { get; protected set; }

        /// <summary />
        protected string Left { get; set; }

        /// <summary />
        protected string Right { get; set; }

        /// <summary />
        protected string Center { get; set; }

        /// <summary />
        public bool IsEmpty {
            get { return ToString().IsNullOrEmpty(); }
        }

        /// <summary />
        public static implicit operator string(TextLine source) {
            return source.ToString();
        }

        /// <summary />
        internal TextLine SetFill(char fill) {
            Fill = fill;
            return this;
        }

        /// <summary />
        internal TextLine SetLeft(string text) {
            Left = text;
            return this;
        }

        /// <summary />
        internal TextLine SetLeft(string format, object[] args) {
            Left = string.Format(format, args);
            return this;
        }

        /// <summary />
        internal TextLine SetRight(string text) {
            Right = text;
            return this;
        }

        /// <summary />
        internal TextLine SetRight(string format, params object[] args) {
            Right = string.Format(format, args);
            return this;
        }

        /// <summary />
        internal bool TrySetRight(string format, params object[] args) {
            SetRight(format, args);

            if (ToString().Length <= Width) {
                return true;
            }

            SetRight(string.Empty);
            return false;
        }

        /// <summary />
        internal bool TrySetRight(string text) {
            return TrySetRight("{0}", new object[] { text });
        }

        /// <summary />
        internal TextLine SetCenter(string format, params object[] args) {
            Center = string.Format(format, args);
            return this;
        }

        /// <summary />
        internal TextLine SetCenter(string text) {
            Center = text;
            return this;
        }

        /// <summary />
        public override string ToString() {
            int length = Left.Length + Center.Length + Right.Length;
            int total = Width;

            if (MultiLine) {
                int lines = length / Width;
                total = Width * (length % Width == 0 ? lines : lines + 1);
            }

            var builder = new StringBuilder(new string(Fill, length < total ? total - length : 0));

            return builder.Insert(0, Left).Insert(builder.Length, Right).Insert(builder.Length / 2, Center).ToString();
        }

    }

}
