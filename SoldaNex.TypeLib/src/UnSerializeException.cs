/*
 * Exception for deserialization failures, passing message and inner exception straight to
 * Exception.
 */
using System;

namespace SoldaNex.TypeLib
{
	/// <summary>
	/// 反序列化类型时候发生的异常
	/// </summary>
	public class UnSerializeException : Exception
	{
		public UnSerializeException()
			:base()
		{}

		public UnSerializeException(string message)
			:base(message)
		{}

		public UnSerializeException(string message, Exception inner)
			:base(message, inner)
		{}
	}
}
