// Part of the stand-in for the Unity engine: the legacy Animation keeps the clip played; clip events
// given by the host fire by SendMessage.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		[SerializeField] internal ClipEventTable clipEventTable = new ClipEventTable();
		readonly ClipEvents clipEvents = new ClipEvents();
		internal string clip;

		public bool Play(string animation)
		{
			clip = animation;
			clipEvents.Start(clipEventTable, animation);
			return true;
		}

		internal void AddClipEvent(string clipName, float time, string method)
		{
			clipEventTable.Add(clipName, time, method);
		}

		internal override void EngineFrame()
		{
			clipEvents.Advance(gameObject, Time.deltaTime);
		}
	}
}
