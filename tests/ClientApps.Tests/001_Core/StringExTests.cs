using ZenroTo.Core.Extensions;
using Xunit;

namespace ClientApps.Tests.Core
{
    public class StringExTests
    {
        [Fact]
        public void EndSlash_IsAddedOnceAndRemoved()
        {
            Assert.Equal(@"C:\dir\", @"C:\dir".AddEndSlash());
            Assert.Equal(@"C:\dir\", @"C:\dir\\".AddEndSlash());
            Assert.Equal(@"C:\dir", @"C:\dir\".RemoveEndSlash());
            Assert.Null(((string)null).RemoveEndSlash());
        }
    }
}
