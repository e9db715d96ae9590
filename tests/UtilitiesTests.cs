using DraveTor.Utilities;
using DraveTor.Utilities.Extensions.FileExtensions;
using System.IO;
using Xunit;

namespace DraveTor.Tests
{
    public class UtilitiesTests
    {
        [Fact]
        public void JsonFromFileReadsOneSectionAsExtension()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "{\"other\":{\"A\":1},\"wanted\":{\"A\":7}}");
            Assert.Equal(7, file.JsonFromFile<Section>("wanted").A);
        }

        [Fact]
        public void XmlEncodeEscapesMarkupAsExtension()
        {
            Assert.DoesNotContain("<", "a<b>&c".XmlEncode());
        }

        public class Section { public int A { get; set; } }
    }
}
