/*
 * Routes each notification first to a command registered for its name, created anew and run once
 * per send, then to each registered mediator that lists the name. Mediators and proxies are stored
 * by name, so registering another with the same name replaces the first; a replaced mediator gets
 * OnRemove before the new one gets OnRegister.
 */
using System;
using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns
{
	/// <summary>
	/// The one hub: mediators get the names they list, commands run by name, proxies are kept by name.
	/// </summary>
	public class Facade : IFacade
	{
		public static readonly IFacade Instance = new Facade();

		readonly Dictionary<int, IMediator> mediators = new Dictionary<int, IMediator>();
		readonly Dictionary<int, Type> commands = new Dictionary<int, Type>();
		readonly Dictionary<int, IProxy> proxies = new Dictionary<int, IProxy>();

		public void SendNotification(int name, object body = null)
		{
			// Each send wraps its name and body in a fresh Notification.
			NotifyObservers(new Notification(name, body));
		}

		public void NotifyObservers(INotification note)
		{
			Type command;
			// There is at most one command per name, since RegisterCommand overwrites.
			if (commands.TryGetValue(note.Name, out command))
			{
				((ICommand)Activator.CreateInstance(command)).Execute(note);
			}
			// A mediator removed by an earlier one in this pass is skipped.
			foreach (IMediator m in new List<IMediator>(mediators.Values))
			{
				if (mediators.ContainsValue(m) && m.ListNotificationInterests().Contains(note.Name))
				{
					m.HandleNotification(note);
				}
			}
		}

		public void RegisterMediator(IMediator mediator)
		{
			// Removing first gives the old mediator its OnRemove, and OnRegister runs only once
			// the new one is stored.
			RemoveMediator(mediator.MediatorName);
			mediators[mediator.MediatorName] = mediator;
			mediator.OnRegister();
		}

		public IMediator RetrieveMediator(int mediatorName)
		{
			IMediator m;
			mediators.TryGetValue(mediatorName, out m);
			return m;
		}

		public IMediator RemoveMediator(int mediatorName)
		{
			IMediator m = RetrieveMediator(mediatorName);
			if (m != null)
			{
				mediators.Remove(mediatorName);
				m.OnRemove();
			}
			return m;
		}

		public bool HasMediator(int mediatorName)
		{
			return mediators.ContainsKey(mediatorName);
		}

		public void RegisterCommand(int notificationName, Type commandType)
		{
			commands[notificationName] = commandType;
		}

		public void RemoveCommand(int notificationName)
		{
			commands.Remove(notificationName);
		}

		public bool HasCommand(int notificationName)
		{
			return commands.ContainsKey(notificationName);
		}

		public void RegisterProxy(IProxy proxy)
		{
			proxies[proxy.ProxyName] = proxy;
		}

		public IProxy RetrieveProxy(int proxyName)
		{
			IProxy p;
			proxies.TryGetValue(proxyName, out p);
			return p;
		}

		public IProxy RemoveProxy(int proxyName)
		{
			// Returns null when no proxy had that name, and the Remove call then does nothing.
			IProxy p = RetrieveProxy(proxyName);
			proxies.Remove(proxyName);
			return p;
		}

		public bool HasProxy(int proxyName)
		{
			return proxies.ContainsKey(proxyName);
		}
	}
}
