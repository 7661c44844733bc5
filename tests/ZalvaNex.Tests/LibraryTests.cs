using System.Linq;
using Xunit;

namespace ZalvaNex.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void LocalizedDescriptionGivesTheDefaultWithPrefixAndPostfix()
        {
            var attribute = new ZalvaNex.SplitExtentions.HelperClasses.LocalizedAttributeSplitExtensions("splitKey", "Split", "<", ">");
            Assert.Equal("<Split>", attribute.Description);
        }
    }
}
