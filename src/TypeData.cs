using System;

public static class TypeData
{
	public static T KeyToType<T>(string key)
	{
		return (T)Enum.Parse(typeof(T), key);
	}

	public static T NoToType<T>(int no)
	{
		return (T)Enum.ToObject(typeof(T), no);
	}

	public static int GetTypeNum<T>()
	{
		return Enum.GetValues(typeof(T)).Length;
	}
}
