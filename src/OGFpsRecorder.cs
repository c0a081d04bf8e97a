using UnityEngine;

/// <summary>
/// Counts the frames between BeginRecording and StopRecording and logs the frames per second.
/// </summary>
public class OGFpsRecorder : Singleton<OGFpsRecorder>
{
	private bool isRecording;
	private bool isOnScreenDisplay;
	private int frames;
	private float seconds;

	/// <summary>
	/// With the display on, the running rate is logged once a second while recording.
	/// </summary>
	public void EnableOnScreenDisplay(bool isEnabled)
	{
		isOnScreenDisplay = isEnabled;
	}

	public void BeginRecording()
	{
		frames = 0;
		seconds = 0;
		isRecording = true;
	}

	public void StopRecording()
	{
		isRecording = false;
		Debug.Log(string.Format("[ OGFpsRecorder ] {0:F1} fps over {1} frames", seconds > 0 ? frames / seconds : 0, frames));
	}

	void Update()
	{
		if (!isRecording)
		{
			return;
		}
		frames++;
		seconds += Time.deltaTime;
		if (isOnScreenDisplay && (int)seconds != (int)(seconds - Time.deltaTime))
		{
			Debug.Log(string.Format("[ OGFpsRecorder ] {0:F1} fps", frames / seconds));
		}
	}
}
