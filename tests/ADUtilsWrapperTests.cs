using ADUtilsWrapper;
using Xunit;

namespace Tests
{
    public class ADUtilsWrapperTests
    {
        [Fact]
        public void AuthenticateUser_UnknownDomain_Fails()
        {
            var wrapper = new ADUtilsWrapperFactory().CreateInstance();
            var odgovor = wrapper.AuthenticateUser("unknown-domain.invalid", "user", "pass");
            Assert.False(odgovor.OperationStatus);
            Assert.False(string.IsNullOrEmpty(odgovor.ErrorMessage));
        }
    }
}
