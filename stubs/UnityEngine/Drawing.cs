// Stand-ins for Unity's drawing: nothing is drawn, the values are only held.
namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3,
	}

	/// <summary>
	/// Holds no pixels: ReadPixels, SetPixel and Apply do nothing here, while Unity's texture
	/// stores and uploads them.
	/// </summary>
	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
		}

		public void Apply()
		{
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Sprite sprite;
		public Material material;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class TextMesh : Component
	{
		public int fontSize;
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawTexture(Rect position, Texture2D image)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}

		public static void DrawRay(Vector3 from, Vector3 direction)
		{
		}
	}
}
