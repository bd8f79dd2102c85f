using Xunit;
public class PlaceholderTests { [Fact] public void Works() { Assert.Equal(1, HumidityEngineLibrary.Placeholder.One()); } }
