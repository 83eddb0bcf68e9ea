namespace Brarovo.Framework.Common.CardProcessor
{
	/// <summary>
	/// A swiped or parsed card.
	/// </summary>
	public interface ICardInfo
	{
	}
}
