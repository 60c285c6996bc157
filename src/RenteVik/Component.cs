/*
 * Provides the base class for ClientApp's components. ClientApp attaches each one with SetOwner
 * and forwards lifecycle and tick calls to it. Each Tick drains the queued JsonData messages under
 * a lock and passes each to the handler registered in routes for its type.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJson;

// Abstract component
namespace RenteVik
{
	public abstract class Component
	{
		// Init routes
		public Component()
		{
			pendingJsonData = new Queue();
			routes = new Dictionary<string, onJsonMsg>();
			// RegisterRoutes runs from the base constructor, before a derived constructor body, so
			// overrides cannot rely on fields set there.
			RegisterRoutes();
		}

		public void SetOwner(ClientApp owner)
		{
			this.owner = owner;
		}

		protected string GetUserID()
		{
			return owner.GetUserID();
		}

		// Tick
		public virtual void Tick(float deltaTime)
		{
			// Messages wait in the queue while packages are not handled; a message whose type has
			// no route is dequeued and dropped.
			if(!owner.IsHandlePackage())
				return;
			// Dispatch message
			if (pendingJsonData.Count > 0)
			{
				lock (pendingJsonData)
				{
					while (pendingJsonData.Count > 0)
					{
						JsonData data = (JsonData)pendingJsonData.Dequeue();
						if (routes.ContainsKey(data.type))
						{
							routes[data.type](data.msg);
						}
					}
				}
			}
		}

		protected void EnqueueJsonData(JsonData data)
		{
			lock (pendingJsonData)
			{
				pendingJsonData.Enqueue(data);
			}
		}

		protected virtual void RegisterRoutes()
		{

		}

		public virtual void RegisterServerRoutes()
		{

		}

		public virtual void OnApplicationQuit()
		{

		}

		public virtual void OnApplicationActive(bool bActive)
		{

		}

		protected ClientApp owner;

		// message queue
		Queue pendingJsonData;

		protected delegate void onJsonMsg(JsonObject msg);

		// message route
		protected Dictionary<string, onJsonMsg> routes;

		protected struct JsonData
		{
			public string type;
			public JsonObject msg;
			public JsonData(string type, JsonObject msg)
			{
				this.type = type;
				this.msg = msg;
			}
		}
	}
}
