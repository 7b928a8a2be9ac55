// Stand-in for the image model: draws a picture of the requested size whose colours and bands
// follow from the prompt and the seed, over the initial image where one is given.
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats.Jpeg;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace MobileQLServer
{
    public static class ImagePainter
    {
        public static (byte[] Png, byte[] Jpeg, int Width, int Height) Paint(string prompt, int seed, int width, int height, byte[] initImage, float weight)
        {
            using var image = initImage is { Length: > 0 } ? Image.Load<Rgba32>(initImage) : new Image<Rgba32>(Math.Max(width, 64), Math.Max(height, 64));
            if (width > 0 && height > 0 && (image.Width != width || image.Height != height))
                image.Mutate(x => x.Resize(width, height));
            var random = new Random(seed ^ StableHash(prompt));
            var from = new Vector3Color(random);
            var to = new Vector3Color(random);
            var bands = 2 + random.Next(8);
            var alpha = initImage is { Length: > 0 } ? weight : 1f;
            image.ProcessPixelRows(rows =>
            {
                for (int y = 0; y < rows.Height; y++)
                {
                    var row = rows.GetRowSpan(y);
                    for (int x = 0; x < row.Length; x++)
                    {
                        var t = (float)(0.5 + 0.5 * Math.Sin((x + y * 0.6) / rows.Height * bands * Math.PI));
                        var c = from.Lerp(to, t);
                        row[x] = new Rgba32(Mix(row[x].R, c.R, alpha), Mix(row[x].G, c.G, alpha), Mix(row[x].B, c.B, alpha), 255);
                    }
                }
            });
            using var png = new MemoryStream();
            image.SaveAsPng(png);
            using var jpeg = new MemoryStream();
            using (var thumbnail = image.Clone(x => x.Resize(0, Math.Min(256, image.Height))))
                thumbnail.Save(jpeg, new JpegEncoder { Quality = 80 });
            return (png.ToArray(), jpeg.ToArray(), image.Width, image.Height);
        }

        private static int StableHash(string text) => text.Aggregate(17, (h, c) => unchecked(h * 31 + c));

        private static byte Mix(byte under, float over, float alpha) => (byte)Math.Clamp(under * (1 - alpha) + over * alpha, 0, 255);

        private readonly struct Vector3Color
        {
            public readonly float R, G, B;
            public Vector3Color(Random random) { R = random.Next(256); G = random.Next(256); B = random.Next(256); }
            private Vector3Color(float r, float g, float b) { R = r; G = g; B = b; }
            public Vector3Color Lerp(Vector3Color to, float t) => new(R + (to.R - R) * t, G + (to.G - G) * t, B + (to.B - B) * t);
        }
    }
}
