using System;

/// <summary>
/// Stand-in for the game's time server, which is not rebuilt: the time is this machine's clock.
/// </summary>
public class TimeManager : MonoSingleton<TimeManager> {

	public static Action<bool>			DoneEvent;

	bool								m_bDone;

	public bool IsDone { get { return m_bDone; } }

	public DateTime GetRealTime { get { return DateTime.UtcNow; } }

	void Start() {
		m_bDone = true;
		if(null != DoneEvent) {
			DoneEvent(true);
		}
	}
}
