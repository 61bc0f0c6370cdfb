/*
 * Interfaces for a command, controller, facade and mediator setup where integer names key every
 * command, proxy and mediator. A controller maps a notification name to a command type and
 * executes it. The facade joins proxy, command and mediator registration with observer
 * notification. A mediator reports the notification names it wants and handles each one it
 * receives.
 */
using System;
 using System.Collections.Generic;
 
namespace IceEngine.Interfaces
{
	public interface ICommand
	{
		void Execute(INotification notification);
	}
	
 
	public interface IController
    {
        /// <summary>
        /// Registration takes a command Type, not an instance, keyed by an int notification name.
        /// </summary>
        void RegisterCommand(int notificationName, Type commandType);
        void ExecuteCommand(INotification notification);
        void RemoveCommand(int notificationName);
        bool HasCommand(int notificationName);
    }
	
	 public interface IFacade : INotifier
    {
         void RegisterProxy(IProxy proxy);
        IProxy RetrieveProxy(int proxyName);
        IProxy RemoveProxy(int proxyName);
        bool HasProxy(int proxyName);

        void RegisterCommand(int notificationName, Type commandType);
        void RemoveCommand(int notificationName);
        bool HasCommand(int notificationName);

        void RegisterMediator(IMediator mediator);
        IMediator RetrieveMediator(int mediatorName);
        IMediator RemoveMediator(int mediatorName);
        bool HasMediator(int mediatorName);

        void NotifyObservers(INotification note);
    }
	
	
		 #region IMediator
    public interface IMediator
    {
        int MediatorName { get; }

        object ViewComponent { get; set; }

        /// <summary>
        /// UIMediator builds this list from its own integer constants.
        /// </summary>
        IList<int> ListNotificationInterests();

        void HandleNotification(INotification notification);

        void OnRegister();

        void OnRemove();
    }

    #endregion
	
}
