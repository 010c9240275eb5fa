// UI/sprite plug-in stand-in: sprites with numbered animations. No art is shipped, so every
// animation plays a fixed short run of frames and then stops; it advances with the game's frames
// while the animation pump runs and the sprite is not paused.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class SpriteBase : MonoBehaviour
{
	public const int FRAMES = 8;
	public const float FRAMERATE = 12f;

	public class SpriteAnim
	{
		public int index;
		internal int position;
		public int GetCurPosition() { return position; }
	}

	public Vector2 offset;
	public float width = 80f;
	public float height = 80f;

	// The sprite's top-left corner relative to its origin, from its offset and size.
	public Vector3 UnclippedTopLeft { get { return new Vector3(offset.x - width / 2f, offset.y + height / 2f, 0f); } }

	SpriteAnim curAnim = new SpriteAnim();
	bool animating, paused;
	float elapsed;

	public void PlayAnim(int index) { PlayAnim(index, 0); }

	public void PlayAnim(int index, int frame)
	{
		curAnim = new SpriteAnim { index = index, position = frame };
		elapsed = frame / FRAMERATE;
		animating = frame < FRAMES;
	}

	public bool IsAnimating() { return animating; }
	public SpriteAnim GetCurAnim() { return curAnim; }
	public void PauseAnim() { paused = true; }
	public void UnpauseAnim() { paused = false; }

	void Update()
	{
		if (!animating || paused || !SpriteAnimationPump.running)
			return;
		elapsed += Time.deltaTime;
		curAnim.position = (int)(elapsed * FRAMERATE);
		if (curAnim.position >= FRAMES)
		{
			curAnim.position = FRAMES - 1;
			animating = false;
		}
	}
}

public class PackedSprite : SpriteBase { }

public class Sprite : SpriteBase { }

// The pump that advances every sprite. It lives in the loaded scene, so a new scene starts with it
// running.
public class SpriteAnimationPump
{
	static readonly SpriteAnimationPump instance = new SpriteAnimationPump();
	static int stoppedInScene = -1;

	public static SpriteAnimationPump Instance { get { return instance; } }
	public static bool running { get { return stoppedInScene != Engine.SceneSerial; } }
	public void StartAnimationPump() { stoppedInScene = -1; }
	public static void StopAnimationPump() { stoppedInScene = Engine.SceneSerial; }
}
