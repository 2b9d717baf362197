using UnityEngine;

public static class TransformExtension
{
	public static void setLocalScale(this Transform transform, float x, float y, float z)
	{
		transform.localScale = new Vector3(x, y, z);
	}

	public static void setLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y = y;
		transform.localPosition = position;
	}

	public static void addLocalPositionX(this Transform transform, float x)
	{
		Vector3 position = transform.localPosition;
		position.x += x;
		transform.localPosition = position;
	}

	public static void addLocalPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.localPosition;
		position.y += y;
		transform.localPosition = position;
	}

	public static void setPositionY(this Transform transform, float y)
	{
		Vector3 position = transform.position;
		position.y = y;
		transform.position = position;
	}

	public static void addPosition(this Transform transform, float x, float y, float z)
	{
		transform.position += new Vector3(x, y, z);
	}

	/// <summary>
	/// Sets the z angle in degrees, keeping x and y.
	/// </summary>
	public static void rotationZ(this Transform transform, float z)
	{
		Vector3 angles = transform.rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(angles.x, angles.y, z);
	}
}
