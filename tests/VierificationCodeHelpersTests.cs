/*
 * Checks VierificationCodeHelpers directly: that the image scales with the code length, that noise
 * lines are drawn, and that the GetRandom extension behaves as expected on a null Random and on an
 * empty array.
 */
using System;
using System.Linq;
using QUASAVEL.Api.Framework.Utilities;
using SkiaSharp;
using Xunit;

namespace QUASAVEL.Api.Framework.Tests
{
    public class VierificationCodeHelpersTests
    {
        [Fact]
        public void CreateBase64ImageGivesPngOf18PixelsPerCharacterBy32()
        {
            var png = Convert.FromBase64String(VierificationCodeHelpers.CreateBase64Image("abc"));

            // These four bytes open the standard PNG signature.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[..4]);
            using var bitmap = SKBitmap.Decode(png);
            // For "abc", 3 characters × 18 = 54.
            Assert.Equal(54, bitmap.Width);
            Assert.Equal(32, bitmap.Height);
        }

        [Fact]
        public void CreateBase64ImageDrawsInterferenceLinesBesideTheNoisePoints()
        {
            using var bitmap = SKBitmap.Decode(Convert.FromBase64String(VierificationCodeHelpers.CreateBase64Image("    ")));

            // A blank code leaves only the 100 noise points, at most 100 pixels, and the two curves.
            Assert.True(bitmap.Pixels.Count(p => p != SKColors.White) > 100);
        }

        [Fact]
        public void GetRandomTakesNullRandomAndThrowsOnEmptyArray()
        {
            var items = new[] { "a", "b" };

            // GetRandom is an extension method, so calling it on a null Random still returns one
            // of the items.
            Assert.Contains(((Random)null).GetRandom(items), items);
            Assert.Throws<IndexOutOfRangeException>(() => new Random().GetRandom(new int[0]));
        }
    }
}
