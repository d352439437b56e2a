// Stand-in of the Unity engine (not Unity itself): components with no engine behind them. They
// keep their state and do nothing more, but for sounds and animations, which are printed, and
// rigid bodies, whose velocity moves their object each frame (no collisions, no gravity).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>Orthographic: the screen's centre is the camera's position, its height 2 x orthographicSize.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float unit = orthographicSize * 2 / Screen.height;
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying turns true even without a clip and stays true until Stop; in Unity it goes
			// false when the clip ends.
			isPlaying = true;
			Engine.Print("[sound] play " + name + (clip == null ? "" : " (" + clip.name + ")"));
		}
		public void Stop()
		{
			isPlaying = false;
			Engine.Print("[sound] stop " + name);
		}
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string id, bool value) { Set(id, value); }
		public void SetInteger(string id, int value) { Set(id, value); }
		public void SetTrigger(string id) { Set(id, "trigger"); }
		public bool GetBool(string id) { object v; return parameters.TryGetValue(id, out v) && v is bool && (bool)v; }
		public int GetInteger(string id) { object v; return parameters.TryGetValue(id, out v) && v is int ? (int)v : 0; }
		public void Play(string state) { Set("state", state); }
		void Set(string id, object value)
		{
			parameters[id] = value;
			Engine.Print("[anim] " + name + " " + id + "=" + value);
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool isPlaying;

		public bool Play()
		{
			isPlaying = true;
			Engine.Print("[anim] " + name + " play" + (clip == null ? "" : " " + clip.name));
			return true;
		}
	}

	public class Collider2D : Behaviour
	{
		/// <summary>
		/// Defaults to true here; Unity's colliders start with isTrigger false.
		/// </summary>
		public bool isTrigger = true;
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			// Mass is ignored and Acceleration adds the force unscaled; in Unity, Acceleration is
			// scaled by the frame time and Force and Impulse are divided by mass.
			velocity += mode == ForceMode.Force ? force * Time.deltaTime : force;
		}
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
		{
			angularVelocity += mode == ForceMode.Force ? torque * Time.deltaTime : torque;
		}
		internal void Move(float dt)
		{
			transform.position += velocity * dt;
			transform.Rotate(angularVelocity * Mathf.Rad2Deg * dt);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity += mode == ForceMode2D.Force ? force * Time.deltaTime : force;
		}
		public void AddTorque(float torque, ForceMode2D mode = ForceMode2D.Force)
		{
			angularVelocity += mode == ForceMode2D.Force ? torque * Time.deltaTime : torque;
		}
		internal void Move(float dt)
		{
			transform.position += (Vector3)(velocity * dt);
			transform.Rotate(new Vector3(0, 0, angularVelocity * dt));
		}
	}
}
