// Stand-in for 2D Toolkit's sprites. The art is missing, so the sprite collection is a blank
// placeholder in which every name asked for has a stable id; an animation plays for a fixed
// placeholder length and then calls animationCompleteDelegate once.
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
	static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

	public int spriteId;
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;

	public int GetSpriteIdByName(string name)
	{
		name = name ?? "";
		if (!ids.TryGetValue(name, out int id)) ids[name] = id = ids.Count;
		return id;
	}

	public void FlipX() { scale.x = -scale.x; }
	public void FlipY() { scale.y = -scale.y; }
}

public class tk2dAnimatedSprite : tk2dSprite
{
	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
	public AnimationCompleteDelegate animationCompleteDelegate;

	/// <summary>How long every placeholder clip plays, in seconds.</summary>
	public static float clipLength = 0.5f;
	public int clipId;
	[NonSerialized] bool isPlaying;
	[NonSerialized] float left;

	public void Play() { Play(clipId); }

	public void Play(int clipId)
	{
		this.clipId = clipId;
		isPlaying = true;
		left = clipLength;
	}

	void Update()
	{
		if (!isPlaying) return;
		left -= Time.deltaTime;
		if (left > 0) return;
		isPlaying = false;
		if (animationCompleteDelegate != null) animationCompleteDelegate(this, clipId);
	}
}
