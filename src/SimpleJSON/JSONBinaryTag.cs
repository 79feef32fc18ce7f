/*
 * Fixed numeric tags, 1 through 7, for kinds of JSON node: arrays, objects and typed values.
 */
using System;

namespace SimpleJSON
{
	public enum JSONBinaryTag
	{
		Array = 1,
		Class = 2,
		Value = 3,
		IntValue = 4,
		DoubleValue = 5,
		BoolValue = 6,
		FloatValue = 7,
	}
}
