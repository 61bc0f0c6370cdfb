namespace IceEngine.Interfaces
{
	/// <summary>
	/// A message: an int name and an optional body.
	/// </summary>
	public interface INotification
	{
		int Name { get; }
		object Body { get; }
	}

	public interface INotifier
	{
		void SendNotification(int name, object body = null);
	}

	public interface IProxy
	{
		int ProxyName { get; }
	}
}
