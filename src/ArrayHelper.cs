/*
 * Non-mutating array helpers: each returns a new array with one element removed or appended, and
 * the source is left as it was.
 */
using UnityEngine;


public static class ArrayHelper
{
	public static T[] RemoveAt<T>(this T[] source, int index)
	{
		T[] dest = new T[source.Length - 1];
		if( index > 0 )
			System.Array.Copy(source, 0, dest, 0, index);
		
		// For length 4 and index 1, dest[0] is copied from source[0], then source[2..3] fill
		// dest[1..2].
		if( index < source.Length - 1 )
			System.Array.Copy( source, index + 1, dest, index, source.Length - index - 1 );
		
		return dest;
	}

	//removes first element
	public static T[] Shift<T>(this T[] source)
	{
		if (source.Length > 0) 
		{
			T[] dest = source.RemoveAt(0);
			return dest;
		}
		return source;
	}

	public static T[] Push<T> ( this T[] source, T new_element)
	{
		var elements = new T[source.Length+1];
		System.Array.Copy(source, 0, elements, 0, source.Length);
		elements[source.Length] = new_element;
		return elements;
	}
}
