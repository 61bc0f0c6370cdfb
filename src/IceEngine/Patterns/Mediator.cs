using System;
using System.Collections.Generic;
using IceEngine.Interfaces;

namespace IceEngine.Patterns
{
	/// <summary>
	/// Base of the scene mediators. They all share name 0 unless they set another, so registering a
	/// scene's mediator replaces the previous scene's.
	/// </summary>
	public class Mediator : IMediator
	{
		protected int mediatorName;

		public virtual int MediatorName { get { return mediatorName; } }

		public object ViewComponent { get; set; }

		public virtual IList<int> ListNotificationInterests()
		{
			return new List<int>();
		}

		public virtual void HandleNotification(INotification notification) { }

		public virtual void OnRegister() { }

		public virtual void OnRemove() { }

		protected static UnityEngine.Object FindObjectOfType(Type type)
		{
			return UnityEngine.Object.FindObjectOfType(type);
		}
	}
}
