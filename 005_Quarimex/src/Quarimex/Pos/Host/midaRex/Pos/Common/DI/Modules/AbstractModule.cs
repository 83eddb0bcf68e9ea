namespace midaRex.Pos.Common.DI.Modules
{
	/// <summary>
	/// The base of the program's Autofac modules.
	/// </summary>
	public abstract class AbstractModule : Autofac.Module
	{
	}
}
