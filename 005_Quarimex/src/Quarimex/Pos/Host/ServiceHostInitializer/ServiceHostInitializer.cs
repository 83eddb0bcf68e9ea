/*
 * Builds one WCF ServiceHost for each contract. The address joins the configured base address with
 * the contract's type name. An endpoint behavior then makes the dispatcher take service instances
 * from the Autofac scope rather than construct them itself. Initialize only creates the host; it
 * does not open it.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using Autofac;
using jalneLio.Common;

namespace Quarimex.Pos.Host.ServiceHostInitializer
{
	/// <summary>
	/// Hosts TService as the WCF service TContract, over BasicHttpBinding at the settings' base
	/// address; each call gets its service from the container.
	/// </summary>
	public class ServiceHostInitializer<TService, TContract> : IServiceHostInitializer
		where TService : class, TContract
	{
		private readonly ILifetimeScope scope;

		public ServiceHostInitializer(ILifetimeScope scope)
		{
			this.scope = scope;
		}

		public ServiceHost Initialize()
		{
			// A base address ending in /api/ gives /api/IQuarimexService, but one ending in /api
			// gives /IQuarimexService, because Uri joining drops a last segment with no slash. A
			// missing setting makes the Uri constructor throw.
			var address = new Uri(new Uri(SettingsProvider.GetStringValue("wcf.baseAddress")), typeof(TContract).Name);
			var host = new ServiceHost(typeof(TService), address);
			host.AddServiceEndpoint(typeof(TContract), new BasicHttpBinding(), "").Behaviors.Add(new ContainerInstanceProvider(scope));
			return host;
		}

		private sealed class ContainerInstanceProvider : IInstanceProvider, IEndpointBehavior
		{
			private readonly ILifetimeScope scope;

			public ContainerInstanceProvider(ILifetimeScope scope)
			{
				this.scope = scope;
			}

			public object GetInstance(InstanceContext instanceContext) => scope.Resolve<TService>();

			public object GetInstance(InstanceContext instanceContext, Message message) => GetInstance(instanceContext);

			/// <summary>
			/// Does nothing, so instances are not disposed here; their lifetime is the scope's.
			/// </summary>
			public void ReleaseInstance(InstanceContext instanceContext, object instance)
			{
			}

			public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
			{
				endpointDispatcher.DispatchRuntime.InstanceProvider = this;
			}

			public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
			{
			}

			public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
			{
			}

			public void Validate(ServiceEndpoint endpoint)
			{
			}
		}
	}
}
