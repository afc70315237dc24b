// Part of the stand-in for the Unity engine: a UI slider keeps its value within minValue..maxValue.
namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float minValue = 0f;
		public float maxValue = 1f;
		[SerializeField] float m_Value;

		public float value
		{
			get { return m_Value; }
			set { m_Value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
