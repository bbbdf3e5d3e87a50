// Stand-in for the Unity engine: built-in components (Animator, Animation, Camera, ParticleSystem,
// renderers, audio) and art assets, which are placeholders with a name. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { public Texture(string name = "") { this.name = name; } }
	public class Sprite : Object { public Sprite(string name = "") { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name = "") { this.name = name; } }
	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;
		public Material(string name = "") { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }

	public class CanvasGroup : Behaviour { public float alpha = 1f; }
	public class Animation : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public bool isPlaying { get; private set; }
		/// <summary>The clips given to PlayOneShot, in order.</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip oneShot) { oneShots.Add(oneShot); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The fixed screen of the stand-in, in pixels.</summary>
		public const int ScreenWidth = 1280, ScreenHeight = 720;
		public float fieldOfView = 60f;
		public Color backgroundColor;
		public float[] layerCullDistances = new float[32];

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			Vector3 dir = new Vector3((2f * position.x / ScreenWidth - 1f) * tan * ScreenWidth / ScreenHeight, (2f * position.y / ScreenHeight - 1f) * tan, 1f);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}

	public class ParticleSystem : Component
	{
		public bool loop = true, playOnAwake = true;
		public float duration = 1f, startLifetime = 1f, startRotation;
		[NonSerialized] float time, stoppedAt = float.MinValue;
		[NonSerialized] bool emitting;

		public bool isPlaying { get { return emitting; } }
		public bool isStopped { get { return !IsAlive(); } }
		public bool IsAlive() { return emitting || time - stoppedAt < startLifetime; }
		public void Play() { emitting = true; time = 0f; stoppedAt = float.MinValue; }
		public void Stop() { if (emitting) { emitting = false; stoppedAt = time; } }

		internal override void OnActivated() { if (playOnAwake) Play(); }
		internal void Tick(float dt)
		{
			time += dt;
			if (emitting && !loop && time >= duration) { emitting = false; stoppedAt = duration; }
		}
	}

	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
	public struct AnimatorStateInfo { public float length; }

	public class AnimationEvent
	{
		public readonly float time;
		public readonly string functionName;
		public AnimationEvent(float time, string functionName) { this.time = time; this.functionName = functionName; }
	}

	public class AnimatorState
	{
		public readonly string parameter;
		public readonly float length;
		public readonly AnimationEvent[] events;
		public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();
		public AnimatorState(string parameter, float length, AnimationEvent[] events) { this.parameter = parameter; this.length = length; this.events = events; }
	}

	/// <summary>The animation asset: states entered by a parameter, each with a length and its events.</summary>
	public class RuntimeAnimatorController : Object
	{
		public readonly List<AnimatorState> states = new List<AnimatorState>();
		public AnimatorState AddState(string parameter, float length, params AnimationEvent[] events)
		{
			AnimatorState s = new AnimatorState(parameter, length, events);
			states.Add(s);
			return s;
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		[NonSerialized] readonly Dictionary<AvatarIKGoal, (Vector3 position, Quaternion rotation, float weight, float rotationWeight)> ik = new Dictionary<AvatarIKGoal, (Vector3, Quaternion, float, float)>();
		[NonSerialized] AnimatorState current;
		[NonSerialized] float stateTime;
		[NonSerialized] int nextEvent;

		/// <summary>The parameter of the state playing now, or null.</summary>
		public string currentState { get { return current?.parameter; } }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetBool(string name, bool value)
		{
			bools[name] = value;
			if (value) Enter(name);
		}
		public void SetTrigger(string name) { bools[name] = true; Enter(name); }
		public void ResetTrigger(string name) { bools[name] = false; }

		public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { var v = IK(goal); v.position = position; ik[goal] = v; }
		public void SetIKPositionWeight(AvatarIKGoal goal, float weight) { var v = IK(goal); v.weight = weight; ik[goal] = v; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { var v = IK(goal); v.rotation = rotation; ik[goal] = v; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float weight) { var v = IK(goal); v.rotationWeight = weight; ik[goal] = v; }
		(Vector3 position, Quaternion rotation, float weight, float rotationWeight) IK(AvatarIKGoal goal) { return ik.TryGetValue(goal, out var v) ? v : (Vector3.zero, Quaternion.identity, 0f, 0f); }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return IK(goal).position; }

		// Unity resets an Animator on disable (keepAnimatorStateOnDisable is false): the default state, parameters cleared.
		void OnDisable() { current = null; bools.Clear(); floats.Clear(); }

		void Enter(string parameter)
		{
			AnimatorState next = runtimeAnimatorController?.states.FirstOrDefault(s => s.parameter == parameter);
			if (next == null || next == current || !enabled || !gameObject.activeInHierarchy) return;
			Exit();
			current = next;
			stateTime = 0f;
			nextEvent = 0;
			foreach (StateMachineBehaviour b in next.behaviours) b.OnStateEnter(this, new AnimatorStateInfo { length = next.length }, 0);
		}

		void Exit()
		{
			AnimatorState s = current;
			current = null;
			if (s != null) foreach (StateMachineBehaviour b in s.behaviours) b.OnStateExit(this, new AnimatorStateInfo { length = s.length }, 0);
		}

		internal void Tick(float dt)
		{
			if (!enabled) return;
			if (current != null)
			{
				AnimatorState s = current;
				stateTime += dt;
				AnimationEvent[] events = s.events.OrderBy(e => e.time).ToArray();
				while (current == s && nextEvent < events.Length && events[nextEvent].time <= stateTime) Engine.SendToObject(gameObject, events[nextEvent++].functionName);
				if (current == s && stateTime >= s.length) Exit();
			}
			Engine.SendToObject(gameObject, "OnAnimatorIK");
		}
	}
}
