namespace jalneLio.Common
{
	/// <summary>
	/// The run of a scheduled job, as its ExecuteInternal sees it.
	/// </summary>
	public interface ISlimJobExecutionContext
	{
	}

	public interface IJobExceptionHandler
	{
	}
}
