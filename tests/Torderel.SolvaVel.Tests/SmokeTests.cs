using Xunit;
namespace Torderel.SolvaVel.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
