/*
 * Returns every value of enum T in the order Enum.GetValues gives them, which is sorted by
 * unsigned underlying value.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// enumの便利関数
/// </summary>
public static class EnumUtils
{
	// 定義順の全ての値
	public static IEnumerable<T> Values<T>()
	{
		return (T[])Enum.GetValues(typeof(T));
	}
}
