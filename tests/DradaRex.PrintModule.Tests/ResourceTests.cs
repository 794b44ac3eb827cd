using DradaRex.Resources;
using Xunit;

namespace DradaRex.PrintModule.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void CommonResourceTextsComeFromTheEmbeddedResx()
        {
            Assert.Equal("Sum without tax", CommonResource.WithoutTax);
            // ключ скрыт: ресурс хранится под меткой, а значением служит имя свойства
            Assert.Equal("RequestType", CommonResource.RequestType);
            Assert.NotNull(ValidationResource.NotEnoughCashInCashbox);
        }
    }
}
