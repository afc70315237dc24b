// Part of the stand-in for the Unity engine: a UI slider keeps its value within minValue..maxValue;
// a change of value raises onValueChanged, as the engine's slider does.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public class SliderEvent : UnityEvent<float> { }

		public float minValue = 0f;
		public float maxValue = 1f;
		[SerializeField] float m_Value;
		public SliderEvent onValueChanged = new SliderEvent();

		public float value
		{
			get { return m_Value; }
			set
			{
				float clamped = Mathf.Clamp(value, minValue, maxValue);
				if (clamped == m_Value) return;
				m_Value = clamped;
				onValueChanged.Invoke(clamped);
			}
		}
	}
}
