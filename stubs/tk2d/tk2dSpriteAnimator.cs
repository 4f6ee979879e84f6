// Stand-in for 2D Toolkit (tk2d) sprite animation: tk2dSpriteAnimator, tk2dSpriteAnimationClip.
// Clips run on the simulated clock; every frame entered raises AnimationEventTriggered with its index.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
	public enum WrapMode
	{
		Loop,
		Once
	}

	public string name;
	public float fps = 16;
	public string[] frames = new string[0];
	public WrapMode wrapMode = WrapMode.Once;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	// The clips this animator holds; a clip asked for by name that is not here is made on demand
	// (8 frames at 16 fps, played once). The start may add clips, e.g. looping ones.
	public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	private tk2dSpriteAnimationClip current;
	private bool playing;
	private float clipTime;
	private int frame;
	private int playCount;

	public tk2dSpriteAnimationClip CurrentClip
	{
		get { return current; }
	}

	public tk2dSpriteAnimationClip DefaultClip
	{
		get { return clips.Count > 0 ? clips[0] : GetClip("Default"); }
	}

	public void Play()
	{
		PlayFromFrame(0);
	}

	public void Play(string name)
	{
		current = GetClip(name);
		PlayFromFrame(0);
	}

	public void PlayFromFrame(int startFrame)
	{
		if (current == null)
		{
			current = DefaultClip;
		}
		playCount++;
		playing = true;
		clipTime = startFrame;
		frame = startFrame - 1;
	}

	public void Stop()
	{
		playing = false;
	}

	private tk2dSpriteAnimationClip GetClip(string name)
	{
		tk2dSpriteAnimationClip clip = clips.Find(c => c.name == name);
		if (clip == null)
		{
			// Frames hold sprite names, which no asset gives here.
			clip = new tk2dSpriteAnimationClip { name = name, frames = new string[8] };
			clips.Add(clip);
		}
		return clip;
	}

	private void Update()
	{
		if (!playing)
		{
			return;
		}
		tk2dSpriteAnimationClip clip = current;
		int count = playCount;
		clipTime += Time.deltaTime * clip.fps;
		while (frame < (int)clipTime)
		{
			frame++;
			if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && frame >= clip.frames.Length)
			{
				playing = false;
				if (AnimationCompleted != null)
				{
					AnimationCompleted(this, clip);
				}
				return;
			}
			if (AnimationEventTriggered != null)
			{
				AnimationEventTriggered(this, clip, frame % clip.frames.Length);
			}
			if (count != playCount || !playing)
			{
				return;
			}
		}
	}
}
