using System;
using System.Globalization;

namespace Zentevik.LanmeBex.DataSDK
{
	/// <summary>
	/// The base of the exceptions that the DataSDK throws. The message is a format string filled
	/// with the given parameters; the parameters are kept so that derived exceptions can offer
	/// them by name.
	/// </summary>
	public class LanmeBexException : Exception
	{
		/// <summary>
		/// The values the message format was filled with, or null when there were none.
		/// </summary>
		protected object[] mParameters;

		/// <summary>
		/// Initializes a new instance with a message format and its parameters.
		/// </summary>
		public LanmeBexException(string fmt, params object[] args)
			: base(Format(fmt, args))
		{
			mParameters = args;
		}

		/// <summary>
		/// Initializes a new instance with the exception that caused it, a message format and its parameters.
		/// </summary>
		public LanmeBexException(Exception inner, string fmt, params object[] args)
			: base(Format(fmt, args), inner)
		{
			mParameters = args;
		}

		/// <summary>
		/// Initializes a new instance with a message and the exception that caused it.
		/// </summary>
		public LanmeBexException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Fills the format; a format that does not fit its parameters is kept as it is, so that
		/// building the exception never throws.
		/// </summary>
		private static string Format(string fmt, object[] args)
		{
			if (fmt == null || args == null || args.Length == 0)
				return fmt;
			try
			{
				return string.Format(CultureInfo.InvariantCulture, fmt, args);
			}
			catch (FormatException)
			{
				return fmt;
			}
		}
	}
}
