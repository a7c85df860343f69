// Stand-in for the Wwise sound engine's AkSoundEngine: records what it is given; no sound.
using System.Collections.Generic;

/// <summary>
/// The calls the game makes on the Wwise sound engine. Nothing is played: each call is kept in
/// order so a test can read what the game asked for.
/// </summary>
public static class AkSoundEngine
{
	/// <summary>Each PostEvent call, in order: the event name and the GameObject it was posted on.</summary>
	public static readonly List<(string eventName, UnityEngine.GameObject gameObject)> PostedEvents =
		new List<(string eventName, UnityEngine.GameObject gameObject)>();

	/// <summary>Each SetRTPCValue call, in order: the game parameter's name and the value given.</summary>
	public static readonly List<(string name, float value)> RtpcValues = new List<(string name, float value)>();

	static uint lastPlayingId;

	/// <summary>
	/// Records the event and returns a playing id: 1 for the first event after Reset, then 2, 3...
	/// Wwise's 0 (no playing id) is never returned, since any event name is taken as known.
	/// </summary>
	public static uint PostEvent(string eventName, UnityEngine.GameObject gameObject)
	{
		PostedEvents.Add((eventName, gameObject));
		return ++lastPlayingId;
	}

	/// <summary>Records a game parameter's new global value (the game passes an int; it widens to float).</summary>
	public static void SetRTPCValue(string name, float value)
	{
		RtpcValues.Add((name, value));
	}

	/// <summary>
	/// The host's part, not Wwise API: forgets the recorded calls and restarts the playing ids.
	/// Tests call it between tests.
	/// </summary>
	public static void Reset()
	{
		PostedEvents.Clear();
		RtpcValues.Clear();
		lastPlayingId = 0;
	}
}
