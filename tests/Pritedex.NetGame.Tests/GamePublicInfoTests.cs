using Microsoft.Xna.Framework;
using Xunit;

namespace Pritedex.NetGame.Tests
{
    public class GamePublicInfoTests
    {
        /// <summary>
        /// A is 10x6 at (0,0), opaque only at (9,5); B is 8x12 at bx,by, opaque only at its own
        /// pixel (px,py). Each array is read row by row from its rectangle's corner.
        /// </summary>
        [Theory]
        [InlineData(7, 3, 2, 2, true)]    // both opaque pixels sit at (9,5), inside the overlap
        [InlineData(7, 3, 0, 0, false)]   // the rectangles overlap, but only over transparent pixels
        [InlineData(20, 20, 0, 0, false)] // the rectangles do not overlap at all
        public void IntersectPixels_is_true_only_where_both_hold_an_opaque_pixel(int bx, int by, int px, int py, bool expected)
        {
            Color[] a = new Color[10 * 6];
            a[9 + 5 * 10] = Color.White;
            Color[] b = new Color[8 * 12];
            b[px + py * 8] = Color.White;

            Assert.Equal(expected, GamePublicInfo.IntersectPixels(new Rectangle(0, 0, 10, 6), a, new Rectangle(bx, by, 8, 12), b));
        }
    }
}
