// Stand-in for the Fate animator plug-in: FateAnimator, FateSequenceData, FateTriggerData, FateLoopType.
// Sequences run on the simulated clock; triggers fire when their time is passed.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum FateLoopType
{
	Once,
	Loop
}

public class FateTriggerData
{
	public string name;
	public float time;
}

public class FateSequenceData
{
	public string name;
	public float length = 0.5f;
	public List<FateTriggerData> triggers = new List<FateTriggerData>();
}

public class FateAnimator : MonoBehaviour
{
	// The sequences this animator holds; one asked for by name that is not here is made on demand:
	// 0.5 s long with one trigger, named after the sequence, half way. The start may add others.
	public List<FateSequenceData> sequences = new List<FateSequenceData>();
	public Dictionary<string, bool> layerVisibility = new Dictionary<string, bool>();

	public event Action<FateAnimator, FateSequenceData> AnimationCompleted;
	public event Action<FateAnimator, FateSequenceData, FateTriggerData> AnimationEventTriggered;

	// Callers always Play explicitly, so this is only kept.
	public bool playAutomatically;
	public float timeScale = 1;
	public Color color = Color.white;

	private FateSequenceData current;
	private FateLoopType loopType;
	private bool playing;
	private float time;
	private int playCount;

	public void Play(string name, FateLoopType loop = FateLoopType.Once)
	{
		current = sequences.Find(s => s.name == name);
		if (current == null)
		{
			current = new FateSequenceData { name = name };
			current.triggers.Add(new FateTriggerData { name = name, time = current.length / 2 });
			sequences.Add(current);
		}
		loopType = loop;
		playing = true;
		time = 0;
		playCount++;
	}

	public void Stop()
	{
		playing = false;
	}

	public void SetLayerVisibility(string layer, bool visible)
	{
		layerVisibility[layer] = visible;
	}

	private void Update()
	{
		if (!playing)
		{
			return;
		}
		FateSequenceData seq = current;
		int count = playCount;
		float from = time;
		time += Time.deltaTime * timeScale;
		while (true)
		{
			foreach (FateTriggerData trigger in seq.triggers.ToArray())
			{
				if (trigger.time >= from && trigger.time < time && trigger.time < seq.length)
				{
					if (AnimationEventTriggered != null)
					{
						AnimationEventTriggered(this, seq, trigger);
					}
					if (count != playCount || !playing)
					{
						return;
					}
				}
			}
			if (time < seq.length)
			{
				return;
			}
			if (loopType == FateLoopType.Once || seq.length <= 0)
			{
				playing = false;
				if (AnimationCompleted != null)
				{
					AnimationCompleted(this, seq);
				}
				return;
			}
			time -= seq.length;
			from = 0;
		}
	}
}
