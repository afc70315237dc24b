// Stand-in for the video player plug-in (MediaPlayerCtrl): Load reports the first frame ready
// on the next frame; Play plays a clip of clipLength seconds (default 3, unscaled time), then
// calls OnEnd; Stop ends playback. Nothing is decoded, drawn or heard.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public delegate void VideoEnd();
	public delegate void VideoFirstFrameReady();

	public string m_strFileName;
	/// <summary>Length of the simulated clip in seconds (host may change it).</summary>
	public float clipLength = 3f;
	public VideoEnd OnEnd;
	public VideoFirstFrameReady OnVideoFirstFrameReady;

	bool loading, playing;
	float position;

	public void Load(string fileName)
	{
		m_strFileName = fileName;
		loading = true;
	}

	public void Play()
	{
		playing = true;
		position = 0f;
	}

	public void Stop()
	{
		playing = false;
	}

	public void SetVolume(float value) { }

	void Update()
	{
		if (loading)
		{
			loading = false;
			if (OnVideoFirstFrameReady != null) OnVideoFirstFrameReady();
		}
		if (!playing) return;
		position += Time.unscaledDeltaTime;
		if (position < clipLength) return;
		playing = false;
		if (OnEnd != null) OnEnd();
	}
}
