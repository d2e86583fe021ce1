// UI framework stand-in: colors, brushes, images, and the image and font managers (offline nothing is loaded).
namespace EmptyKeys.UserInterface.Media
{
	public enum Stretch { None, Fill, Uniform }
	public enum FontStyle { Regular }

	public partial struct ColorW
	{
		public byte R, G, B, A;

		public ColorW(int r, int g, int b, int a)
		{
			R = (byte)r; G = (byte)g; B = (byte)b; A = (byte)a;
		}

		public static ColorW FromNonPremultiplied(int r, int g, int b, int a)
		{
			return new ColorW(r * a / 255, g * a / 255, b * a / 255, a);
		}
	}

	public partial class Brush
	{
	}

	public partial class SolidColorBrush : Brush
	{
		public SolidColorBrush(ColorW color)
		{
			Color = color;
		}

		public ColorW Color { get; set; }
	}

	public partial class ImageBrush : Brush
	{
		public static readonly DependencyProperty ColorOverlayProperty = new DependencyProperty("ColorOverlay");
	}

	public partial class FontFamily
	{
		public FontFamily(string familyName)
		{
			FamilyName = familyName;
		}

		public string FamilyName { get; }
	}

	public partial class ImageManager
	{
		public static ImageManager Instance { get; } = new ImageManager();

		public void AddImage(string asset)
		{
		}
	}

	public partial class FontManager
	{
		public static FontManager Instance { get; } = new FontManager();

		public void AddFont(string familyName, float size, FontStyle style, string asset)
		{
		}
	}
}

namespace EmptyKeys.UserInterface.Media.Imaging
{
	public partial class BitmapImage
	{
		public string TextureAsset { get; set; }
	}
}
