using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using jalneLio.Common.Logging;

namespace jalneLio.Common.WcfCommon
{
	/// <summary>
	/// Opens and closes the program's WCF services; the hosts are created when they are opened.
	/// </summary>
	public class WcfServiceHoster
	{
		private readonly ILog log;
		private readonly IEnumerable<ServiceHost> serviceHosts;
		private List<ServiceHost> openHosts = new List<ServiceHost>();

		public WcfServiceHoster(ILog log, IEnumerable<ServiceHost> serviceHosts)
		{
			this.log = log ?? BraratroBizLogManager.GetLogger(typeof(WcfServiceHoster));
			this.serviceHosts = serviceHosts;
		}

		public void Open()
		{
			openHosts = serviceHosts.ToList();
			foreach (var host in openHosts)
			{
				// Mono's ServiceHost.Open leaves an ambient transaction on the opening thread, which
				// the thread's later database connections would enlist in.
				var ambientTransaction = Transaction.Current;
				host.Open();
				Transaction.Current = ambientTransaction;
				log.Debug($"WCF service {host.Description.Name} listens on {host.BaseAddresses.Single()}");
			}
		}

		public void Close()
		{
			foreach (var host in openHosts)
				host.Close();
			openHosts.Clear();
		}
	}
}
