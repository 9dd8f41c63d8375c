using System.Collections.Generic;

public static class DictionaryExtensions
{
	/// <summary>
	/// Sets the value of an existing key or adds the key.
	/// </summary>
	public static void
	SafeSet<TKey, TValue>( this Dictionary<TKey, TValue> dictionary, TKey key, TValue value )
	{
		dictionary[key] = value;
	}
}
