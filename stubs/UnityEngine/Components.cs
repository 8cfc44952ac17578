// 代替 Unity 引擎的资源和普通组件：Sprite、Texture2D（像素存在内存里）、SpriteRenderer、Rigidbody2D、PolygonCollider2D、Canvas
namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            // mipChain is ignored and only one pixel level is stored, while Unity also allocates
            // mipmap levels.
            pixels = new Color[width * height];
        }

        // 超出范围时取边上的像素
        public Color GetPixel(int x, int y)
        {
            x = x < 0 ? 0 : x >= width ? width - 1 : x;
            y = y < 0 ? 0 : y >= height ? height - 1 : y;
            return pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) return;
            pixels[y * width + x] = color;
        }

        // 像素直接存在内存里，没有要上传的东西
        public void Apply()
        {
        }

        // 这里没有图片解码器
        public bool LoadImage(byte[] data)
        {
            // Fails for any bytes and leaves the texture as it was. Unity decodes PNG or JPG data
            // into the texture and resizes it.
            return false;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
    }

    public class PolygonCollider2D : Behaviour
    {
        public Vector2[] points { get; set; } = new Vector2[0];
    }

    public class Canvas : Behaviour
    {
    }
}
