// Part of the stand-in for the Unity engine: a UI image keeps its sprite and its fill (0..1).
namespace UnityEngine.UI
{
	public class Image : Graphic
	{
		public Sprite sprite;
		[SerializeField] float m_FillAmount = 1f;

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}
	}
}
