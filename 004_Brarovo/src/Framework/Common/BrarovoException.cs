using System;

namespace Brarovo.Framework.Common
{
	/// <summary>
	/// The base of the product's own exceptions.
	/// </summary>
	public class BrarovoException : Exception
	{
		public BrarovoException()
		{
		}

		public BrarovoException(string message)
			: base(message)
		{
		}
	}
}
