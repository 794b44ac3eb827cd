/*
 * Gives LineBuilder the method names that the template builders call, forwarding each to Left or
 * Right. Both PrintSimple forms place text on the left, the second after string.Format.
 */
namespace DradaRex.PrintModule.Core
{
    /// <summary>Строка документа под именами сборщиков шаблонов (<see cref="Commands.TemplateBuilderBase"/>)</summary>
    internal partial class LineBuilder
    {
        public LineBuilder PrintLeft(string text)
        {
            return Left(text);
        }

        public LineBuilder PrintRight(string text)
        {
            return Right(text);
        }

        public LineBuilder PrintSimple(string text)
        {
            return Left(text);
        }

        public LineBuilder PrintSimple(string format, params object[] args)
        {
            return Left(string.Format(format, args));
        }
    }
}
