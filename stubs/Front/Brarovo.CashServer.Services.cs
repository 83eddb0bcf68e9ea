// Stand-in for the front application's service locator: its cash server (update queue and the
// order-item processors), local devices and users.
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Data;

namespace Brarovo.CashServer.Services
{
	public class ServiceFactory
	{
		public static ServiceFactory Instance { get; } = new ServiceFactory();

		public CashServerService CashServer { get; } = new CashServerService();

		public LocalDevices LocalDevices { get; } = new LocalDevices();

		public Users Users { get; } = new Users();
	}

	public class CashServerService
	{
		public UpdateTasksQueueManager UpdateTasksQueueManager { get; } = new UpdateTasksQueueManager();

		/// <summary>
		/// The processors of service order items that modules hand to the front.
		/// </summary>
		public IList<IServiceOrderItemProcessor> OrderItemProcessors { get; } = new List<IServiceOrderItemProcessor>();
	}

	/// <summary>
	/// Keeps what is queued for the server, in order.
	/// </summary>
	public class UpdateTasksQueueManager
	{
		public List<QueueEntity> Queue { get; } = new List<QueueEntity>();

		public void AddEntityToUpdateQueue(QueueEntity entity)
		{
			Queue.Add(entity);
		}
	}

	public class LocalDevices
	{
		public Terminal LocalTerminal { get; } = new Terminal();
	}

	public class Terminal
	{
		public string FriendlyName { get; set; }
	}

	public class Users
	{
		public UserSession ActiveSession { get; } = new UserSession();
	}

	public class UserSession
	{
		public User User { get; } = new User();
	}

	public class User
	{
		public string Name { get; set; }

		public string Card { get; set; }
	}
}
