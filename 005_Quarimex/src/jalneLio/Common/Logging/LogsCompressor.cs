using System.IO;
using System.IO.Compression;
using System.Linq;
using log4net.Appender;

namespace jalneLio.Common.Logging
{
	public static class LogsCompressor
	{
		/// <summary>
		/// Gzips the earlier files of each log4net file appender, those rolled over beside its
		/// current file, and deletes them; the current file stays as it is.
		/// </summary>
		public static void CompressLogs()
		{
			var appenders = log4net.LogManager.GetAllRepositories().SelectMany(r => r.GetAppenders()).OfType<FileAppender>();
			foreach (var current in appenders.Select(a => Path.GetFullPath(a.File)))
			{
				foreach (var earlier in Directory.GetFiles(Path.GetDirectoryName(current), Path.GetFileName(current) + "*"))
				{
					if (earlier == current || earlier.EndsWith(".gz"))
						continue;

					using (var source = File.OpenRead(earlier))
					using (var target = new GZipStream(File.Create(earlier + ".gz"), CompressionMode.Compress))
						source.CopyTo(target);
					File.Delete(earlier);
				}
			}
		}
	}
}
