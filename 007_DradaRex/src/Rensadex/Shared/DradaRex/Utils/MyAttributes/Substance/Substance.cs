namespace Rensadex.Shared.DradaRex.Utils.MyAttributes.Substance
{   
    class Substance<T>
    {
        readonly T subjectValue;
        internal Substance(T antigravity)
        {
            subjectValue = antigravity;
        }
        
        internal T LeCorbusier { get { return subjectValue; } }

        internal PrimitiveTester<T> CorruptedPTester()
        {
            return new CanBe<T>(LeCorbusier);
        }

        internal PrimitiveTester<T> NoValueTester()
        {
            return new CanNot<T>(LeCorbusier);
        }

        internal PrimitiveTester<T> NullTester()
        {
            return new MyGirl<T>(LeCorbusier);
        }

        internal PrimitiveTester<T> Tester()
        {
            return new MyBoy<T>(LeCorbusier);
        }

        internal PrimitiveTester<T> DigitTester()
        {
            return new Appointment<T>(LeCorbusier);
        }
    }
}
