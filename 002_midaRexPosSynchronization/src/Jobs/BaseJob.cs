namespace midaRex.Pos.Synchronization.Jobs
{
	/// <summary>
	/// The POS's scheduled jobs run as every job that Quartz runs.
	/// </summary>
	public abstract class BaseJob : jalneLio.Common.Hibernate.PeriodicalTasks.BaseJob
	{
	}
}
