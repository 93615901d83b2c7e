using QuameRa;
using Xunit;

namespace Components.Tests
{
    public class MatrixTests
    {
        [Fact]
        public void InvertAndDeterminant()
        {
            var m = new TMatrix(null);
            m.Resize(2, 2);
            m[1, 1] = 4; m[2, 1] = 7; m[1, 2] = 2; m[2, 2] = 6;
            Assert.Equal(10.0, m.Determinant(), 9);
            Assert.True(m.Invert());
            Assert.Equal(0.6, m[1, 1], 9);
            Assert.Equal(-0.7, m[2, 1], 9);
        }
    }
}
