// Part of the stand-in for the Unity engine: Behaviour, a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (!value) EngineDisabled();
				EngineHost.EnabledChanged(this);
			}
		}

		// Engine hook: the component was disabled, or its object deactivated.
		internal virtual void EngineDisabled() { }
	}
}
