using System;
using log4net;

namespace Brarovo.Framework.Common
{
	/// <summary>
	/// Holds the log4net logger of a type.
	/// </summary>
	public class LogWrapper
	{
		public LogWrapper(Type type)
		{
			Log = LogManager.GetLogger(type);
		}

		public ILog Log { get; }
	}
}
