// Stand-in for the GreedyGame SDK's agent (GreedyGame.Runtime.GreedyGameAgent): no ad network.
// init reports the campaign found, fully loaded and available; a float unit asked for comes with
// a blank texture; the engagement window is only printed.
using System;
using UnityEngine;

namespace GreedyGame.Runtime
{
	public interface IAgentListener
	{
		void onAvailable();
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

		public void init(IAgentListener listener)
		{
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
			callback(unitId, new Texture2D(1, 1, TextureFormat.RGB24, false));
		}

		public void showEngagementWindow(string unitId)
		{
			Debug.Log("GreedyGame: engagement window for " + unitId);
		}

		public void removeFloatUnit(string unitId) { }

		public void removeAllFloatUnits() { }
	}
}
