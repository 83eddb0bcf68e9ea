using System;
using System.IO;

namespace Quarimex.Pos.Contracts
{
	public static class CommonConstants
	{
		/// <summary>
		/// The file an update leaves for Main's response: "&lt;version&gt; &lt;command id&gt;".
		/// </summary>
		public static readonly string UpdateVersionResponseQueueFileName =
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateVersionResponse.queue");
	}
}
