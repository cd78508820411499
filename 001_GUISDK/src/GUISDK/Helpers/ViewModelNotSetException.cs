/*
 * Exception type with the standard constructors: parameterless, message, message with an inner
 * exception, and the serialization constructor used when deserializing.
 */
using System;
using System.Runtime.Serialization;

namespace GUISDK.Helpers
{
	public class ViewModelNotSetException : Exception
	{
		public ViewModelNotSetException()
		{
		}

		public ViewModelNotSetException(string message)
			: base(message)
		{
		}

		public ViewModelNotSetException(string message, Exception inner)
			: base(message, inner)
		{
		}

		protected ViewModelNotSetException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
