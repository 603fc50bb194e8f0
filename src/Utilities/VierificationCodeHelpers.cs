/*
 * Draws a code string as a noisy PNG and returns it base64-encoded. Each character gets a random
 * color and font, then random points and two random curves are drawn over the text before the
 * bitmap is encoded. GetRandom picks the colors and fonts, ToBase64String does the final encoding,
 * and one Random instance is shared across a single call.
 */
using SkiaSharp;
using System;
using System.IO;
using System.Linq;


namespace QUASAVEL.Api.Framework.Utilities
{
    public static class VierificationCodeHelpers
    {
        private static readonly string[] fonts =new[] { "Verdana", "Microsoft Sans Serif", "Comic Sans MS", "Arial", "宋体" };
        private static readonly SKColor[] colors = new SKColor[] { SKColors.Black, SKColors.Green, SKColors.Brown};
        public static string CreateBase64Image(string Code)
        {
            var random = new Random();
            // Width grows by 18 pixels per character and height is fixed at 32, so a
            // four-character code gives a 72 by 32 image.
            SKImageInfo imageInfo = new SKImageInfo(Code.Length * 18, 32);
            using (var bitmap = new SKBitmap(imageInfo)) //创建bitmap大小
            {
                using (var canvas = new SKCanvas(bitmap)) //创建画板
                {
                    canvas.Clear(SKColors.White); 
                    using (SKPaint imagePaint = new SKPaint())
                    {
                        imagePaint.FakeBoldText = true;//字体加粗
                        imagePaint.Style = SKPaintStyle.Fill;
                        imagePaint.TextSize = 20;
                        for (int i = 0; i < Code.Length; i++)
                        {//写验证码
                            imagePaint.Color=random.GetRandom(colors);
                            imagePaint.Typeface = SKTypeface.FromFamilyName(random.GetRandom(fonts),(int)SKFontStyleWeight.Bold,20, SKFontStyleSlant.Italic);
                            // Glyphs step 16 pixels apart on baseline 22, so in a four-character
                            // code the last one starts at x 48, leaving 24 pixels to the right
                            // edge.
                            canvas.DrawText(Code.Substring(i, 1), new SKPoint() {X=i * 16,Y=22 }, imagePaint);
                        }
                        // The 100 noise points reuse imagePaint, so they take the color picked for
                        // the last character.
                        canvas.DrawPoints(SKPointMode.Points, Enumerable.Range(0, 100).Select(r => new SKPoint(random.Next(bitmap.Width), random.Next(bitmap.Height))).ToArray(), imagePaint);  
                       
                        for (int i = 0; i < 2; i++)
                        {
                            //绘制干扰线
                            var point1 = new SKPoint(random.Next(bitmap.Width), random.Next(bitmap.Height));
                            var point2 = new SKPoint(random.Next(bitmap.Width), random.Next(bitmap.Height));
                            var point3 = new SKPoint(random.Next(bitmap.Width), random.Next(bitmap.Height));
                            var point4 = new SKPoint(random.Next(bitmap.Width), random.Next(bitmap.Height));
                            using (var linePaint = new SKPaint())
                            {
                                linePaint.Color=random.GetRandom(colors);
                                linePaint.Style = SKPaintStyle.Stroke;
                                using (SKPath path = new SKPath())
                                {
                                    path.MoveTo(point1);
                                    path.CubicTo(point2, point3, point4);
                                    canvas.DrawPath(path, linePaint);
                                }
                            }
                        }
                        // The return happens inside the using blocks, so the bitmap is encoded
                        // before the canvas and bitmap are disposed.
                        return bitmap.ToBase64String(SKEncodedImageFormat.Png); //输出图片流
                    }
                }
            }
        }
        public static T GetRandom<T>(this Random random, T[] tArray)
        {
            if (random == null) random = new Random();
            // A null random is replaced with a new one, but an empty array still fails, because
            // Next(0) returns 0 and index 0 is out of range.
            return tArray[random.Next(tArray.Length)];
        }

        //一个 SKBitmap 快速输出为 base64 的方法
        public static string ToBase64String(this SKBitmap bitmap, SKEncodedImageFormat format)
        {
            using (var stream = new MemoryStream())
            using (var wstream = new SKManagedWStream(stream))
            {
                bitmap.Encode(wstream, format, 32);
                stream.TryGetBuffer(out var buffer);
                // The MemoryStream's internal buffer can be longer than the written data, so only
                // stream.Length bytes are encoded.
                return Convert.ToBase64String(buffer.Array, 0, (int)stream.Length) ?? "";
            }
        }
    }
}
