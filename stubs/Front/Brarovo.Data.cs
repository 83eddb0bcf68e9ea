// Stand-in for the front application's product-wide data types.
namespace Brarovo.Data
{
	public enum CardTransactionType
	{
		Activate,
		Replenish,
		Void
	}
}

namespace Brarovo.Framework.Data
{
	/// <summary>
	/// Stand-in for an entity of the front's update queue: the order it belongs to and the data
	/// sent for it.
	/// </summary>
	public sealed class QueueEntity
	{
		public QueueEntity(System.Guid orderId, object data)
		{
			OrderId = orderId;
			Data = data;
		}

		public System.Guid OrderId { get; }

		public object Data { get; }
	}
}
