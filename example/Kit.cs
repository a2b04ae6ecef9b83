// Helpers the scene builders use to make objects in code, as a Unity scene file would hold them:
// blank placeholder sprites (with a size, so buttons have bounds) and silent placeholder clips.
using System.Collections.Generic;
using UnityEngine;

public static class Kit
{
	/// <summary>An object at a local position under parent (or at the root).</summary>
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A blank placeholder sprite of w x h world units.</summary>
	public static SpriteRenderer Sprite(GameObject go, float w = 1, float h = 1)
	{
		SpriteRenderer r = go.AddComponent<SpriteRenderer>();
		r.sprite = Blank(go.name, w, h);
		return r;
	}

	public static Sprite Blank(string name, float w = 1, float h = 1) { return new Sprite(name, w, h); }

	public static AudioClip Clip(string name) { return new AudioClip(name); }

	/// <summary>A button: a sprite with a KButton that reads presses inside its bounds.</summary>
	public static KButton Button(string name, GameObject parent, float x, float y, float w = 2, float h = 1)
	{
		GameObject go = Obj(name, parent, x, y);
		Sprite(go, w, h);
		return go.AddComponent<KButton>();
	}

	/// <summary>A button under its own holder object, for scripts that hide button.transform.parent.</summary>
	public static KButton HeldButton(string name, GameObject parent, float x, float y, float w = 2, float h = 1)
	{
		return Button(name, Obj(name + "Holder", parent, x, y), 0, 0, w, h);
	}

	/// <summary>A sprite animation of blank frames on go, its sprite hidden until it plays.</summary>
	public static PlaySpriteAnimation Animation(GameObject go, int frames)
	{
		Sprite(go, 1, 1).enabled = false;
		PlaySpriteAnimation anim = go.AddComponent<PlaySpriteAnimation>();
		anim.sprites = new SpriteTimer[frames];
		for (int i = 0; i < frames; i++)
			anim.sprites[i] = new SpriteTimer { sprite = Blank(go.name + i) };
		return anim;
	}

	public static tk2dTextMesh Text(string name, GameObject parent, float x, float y, string text = "")
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<MeshRenderer>();
		tk2dTextMesh t = go.AddComponent<tk2dTextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>An orthographic camera, tagged MainCamera when main.</summary>
	public static Camera Cam(string name, float x, float y, bool main = true)
	{
		GameObject go = Obj(name, null, x, y);
		go.transform.position = new Vector3(x, y, -10);
		if (main) go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>A screen fade; covered when the scene opens covered.</summary>
	public static EMTransition Fade(string name, GameObject parent, bool covered, float duration = 0.5f)
	{
		GameObject go = Obj(name, parent);
		Sprite(go, 20, 14);
		EMTransition t = go.AddComponent<EMTransition>();
		t.State = covered;
		t.duration = duration;
		return t;
	}

	/// <summary>An inactive holder: objects under it are prefabs that never run; their copies do.</summary>
	public static GameObject Prefabs(string name = "Prefabs")
	{
		GameObject go = Obj(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>The object scene 0 keeps for the whole run: music, effects, analytics and ads.</summary>
	public static GameObject Keeper(GameObject parent = null)
	{
		GameObject go = Obj("Sound", parent);
		// Inactive while it is filled, so its Awake sees the lists even outside a scene load.
		go.SetActive(false);
		MusikPlayer music = go.AddComponent<MusikPlayer>();
		music.MusikList = new List<MusikData> {
			new MusikData { Name = "Menu", Clips = Clip("Menu") },
			new MusikData { Name = "Game", Clips = Clip("Game") } };
		music.MusikHandlersData = new List<MusikHandlerData> { new MusikHandlerData { Name = "Musik", TotalSoundSourse = 2 } };
		music.MusikStandardSettings = new MusikSettings { MaxVolume = 1, FeedInTime = 0.5f, FeedOutTime = 0.5f };
		SoundEffectPlayer effects = go.AddComponent<SoundEffectPlayer>();
		effects.TotalAudioSourses = 4;
		effects.SoundEffects = new List<SoundEffect>();
		foreach (string name in new[] { "Button", "Coin", "Dynamit", "Win", "Boost" })
			effects.SoundEffects.Add(new SoundEffect { Name = name, Clips = new List<AudioClip> { Clip(name) } });
		go.AddComponent<main>();
		go.AddComponent<ChartboostExample>();
		go.SetActive(true);
		return go;
	}
}
