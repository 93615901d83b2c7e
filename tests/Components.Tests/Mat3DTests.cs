using QuameRa;
using Xunit;

namespace Components.Tests
{
    public class Mat3DTests
    {
        [Fact]
        public void StorageResizeAndFind()
        {
            var m = new TMat3D(null);
            int changes = 0;
            void Count(object s) => changes++;
            m.OnChange += Count;
            Assert.True(m.Resize(2, 3, 4));
            // Resize raises OnChange once.
            Assert.Equal((2, 3, 4, 1), (m.NrOfColumns, m.NrOfRows, m.NrOfLayers, changes));
            m.Fill(1.5);
            m[2, 3, 4] = 9; m[3, 1, 1] = 7;
            // Fill and indexer writes raise no OnChange. A write past the column count is dropped
            // and reads back as 0.
            Assert.Equal((9.0, 1.5, 0.0, 1), (m[2, 3, 4], m[1, 1, 1], m[3, 1, 1], changes));
            int c = 0, r = 0, l = 0;
            m.Find(0, 0, 0, 0, 0, 0, 8, ref c, ref r, ref l);
            // All-zero bounds search the whole block for the value nearest 8, while bounds of 1..1
            // confine the search to one cell.
            Assert.Equal((2, 3, 4), (c, r, l));
            m.Find(1, 1, 1, 1, 1, 1, 8, ref c, ref r, ref l);
            Assert.Equal((1, 1, 1), (c, r, l));
            m.NrOfLayers = 5;
            m.Resize(2, 3, 5);
            // Growing keeps existing values and fills the new layer with zeros.
            Assert.Equal((9.0, 0.0, 2), (m[2, 3, 4], m[2, 3, 5], changes));
            m.OnChange -= Count;   // a new delegate of the same method takes the handler off
            m.Resize(1, 1, 1);
            Assert.Equal(2, changes);
        }
    }
}
