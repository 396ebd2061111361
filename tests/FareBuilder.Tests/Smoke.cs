using Xunit;
namespace FareBuilder.Tests { public class Smoke { [Fact] public void Buttons() { Assert.Equal("Yes", FareBuilder.Buttons.Yes); } } }
