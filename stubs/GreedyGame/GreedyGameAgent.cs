// Stand-in for the GreedyGame SDK's agent (GreedyGame.Runtime.GreedyGameAgent): no ad network.
// Online, init reports the campaign found, fully loaded and available, and a float unit asked for
// comes with a blank texture; offline, init reports it unavailable and a float unit comes with no
// texture. The engagement window is only printed.
using System;
using UnityEngine;

namespace GreedyGame.Runtime
{
	public interface IAgentListener
	{
		void onAvailable();
		void onUnavailable();
		void onFound();
		void onProgress(int progress);
	}

	public class GlobalConfig
	{
	}

	public class GreedyGameAgent
	{
		static GreedyGameAgent instance;

		public static GreedyGameAgent Instance
		{
			get
			{
				if (instance == null) instance = new GreedyGameAgent();
				return instance;
			}
		}

		static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

		public void init(IAgentListener listener)
		{
			if (!Online)
			{
				listener.onUnavailable();
				return;
			}
			listener.onFound();
			listener.onProgress(100);
			listener.onAvailable();
		}

		public void fetchFloatUnit(string unitId)
		{
			Debug.Log("GreedyGame: float unit " + unitId + " fetched");
		}

		public void getFloatUnitTexture(string unitId, Action<string, Texture2D> callback)
		{
			callback(unitId, Online ? new Texture2D(1, 1, TextureFormat.RGB24, false) : null);
		}

		public void showEngagementWindow(string unitId)
		{
			Debug.Log("GreedyGame: engagement window for " + unitId);
		}

		public void removeFloatUnit(string unitId) { }

		public void removeAllFloatUnits() { }
	}
}
