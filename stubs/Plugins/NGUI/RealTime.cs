// Stand-in for NGUI's RealTime: time and frame time that Time.timeScale does not scale.
using UnityEngine;

public static class RealTime
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}

	// Every frame of the engine stand-in lasts Host.FrameTime of real time.
	public static float deltaTime
	{
		get { return Host.FrameTime; }
	}
}
