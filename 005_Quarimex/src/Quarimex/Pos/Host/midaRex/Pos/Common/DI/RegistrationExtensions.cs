using System;
using Autofac;
using Autofac.Builder;
using jalneLio.Base.Configuration.Quartz;

namespace midaRex.Pos.Common.DI
{
	public static class RegistrationExtensions
	{
		/// <summary>
		/// One instance for the program's main scope, the container itself.
		/// </summary>
		public static IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> SingleInstanceForMainScope<TLimit, TActivatorData, TRegistrationStyle>(
			this IRegistrationBuilder<TLimit, TActivatorData, TRegistrationStyle> registration)
		{
			return registration.SingleInstance();
		}

		/// <summary>
		/// Adds a job to the schedule that the program starts.
		/// </summary>
		public static void RegisterJobTemplate(this ContainerBuilder builder, Func<IComponentContext, JobTemplate> template)
		{
			builder.Register(template).As<JobTemplate>();
		}
	}
}
