/*
 * Exception types for the obex stack: ObexException carries a message and an optional inner
 * exception, and ObexSerializationException derives from it so callers can catch serialization
 * failures separately.
 */
using System;

namespace Zentevik.LanmeBex.DataSDK.Obex
{
	/// <summary>
	/// Exceptions used in the obex stack
	/// </summary>
	/// 

	internal class ObexException : Exception
	{
		public ObexException(string msg)
			: base(msg)
		{
		}

		public ObexException(string msg, Exception ex)
			: base(msg, ex)
		{
		}
	}

	internal class ObexSerializationException  :ObexException
	{
		public ObexSerializationException(string msg)
			: base(msg)
		{
		}

		public ObexSerializationException(string msg, Exception ex)
			: base(msg,ex)
		{
		}

	}
}
