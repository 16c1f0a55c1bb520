// Stand-in for the Unity engine (not Unity): the host's part, which Unity does and no script calls.
// It sets the screen, queues input for the next frame, runs frames and keeps what a frame drew and played as text.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invoke
		{
			public MonoBehaviour behaviour;
			public string method;
			public double time;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> assets = new List<GameObject>();
		internal static List<Object> destroy = new List<Object>();
		internal static List<Invoke> invokes = new List<Invoke>();
		static List<Touch> touches_next = new List<Touch>();
		static Vector2? click_next;
		static double time;
		static int sounds_shown;

		// What the last frame drew, one line a draw call, and the sounds played since the frame before it ended.
		public static List<string> drawn = new List<string>();
		public static List<string> sounds = new List<string>();

		// An empty scene, for a new start.
		public static void Clear()
		{
			scene.Clear();
			assets.Clear();
			destroy.Clear();
			invokes.Clear();
			touches_next.Clear();
			click_next = null;
			sounds.Clear();
			sounds_shown = 0;
			PhotonNetwork.isMasterClient = false;
		}

		public static void SetScreen(int _width, int _height)
		{
			Screen.width = _width;
			Screen.height = _height;
		}

		// A touch in the next frame, in Unity's coordinates (y up); it begins there unless another phase is given.
		public static void Touch(float _x, float _y, TouchPhase _phase = TouchPhase.Began)
		{
			touches_next.Add(new Touch { position = new Vector2(_x, _y), phase = _phase });
		}

		// A click in the next frame, in GUI coordinates (y down).
		public static void Click(float _x, float _y)
		{
			click_next = new Vector2(_x, _y);
		}

		// Keeps the object out of the scene as an asset that Resources.Load finds by its name.
		public static void Prefab(GameObject _object)
		{
			Remove(_object, false);
			assets.Add(_object);
		}

		public static void Frame()
		{
			drawn.Clear();
			sounds.RemoveRange(0, sounds_shown);
			time += Time.deltaTime;
			Input.touches = touches_next.ToArray();
			touches_next.Clear();
			GUI.Begin(click_next);
			click_next = null;
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject _object in scene.ToArray())
				foreach (Component component in _object.components)
					if (component is MonoBehaviour) all.Add((MonoBehaviour)component);
			foreach (MonoBehaviour behaviour in all)
				if (!behaviour.awoken && Live(behaviour))
				{
					behaviour.awoken = true;
					behaviour.Call("Awake");
				}
			foreach (MonoBehaviour behaviour in all)
				if (!behaviour.started && behaviour.enabled && Live(behaviour))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			Run(all, "Update");
			Run(all, "LateUpdate");
			foreach (Invoke invoke in invokes.ToArray())
				if (invoke.time <= time + 0.0001)
				{
					invokes.Remove(invoke);
					if (invoke.behaviour) invoke.behaviour.Call(invoke.method);
				}
			Run(all, "OnGUI");
			foreach (Object _object in destroy.ToArray())
				if (_object is GameObject) Remove((GameObject)_object, true);
				else if (_object is Component)
				{
					_object.destroyed = true;
					((Component)_object).gameObject.components.Remove((Component)_object);
				}
			destroy.Clear();
			Input.touches = new Touch[0];
			sounds_shown = sounds.Count;
		}

		// The master copy writes, the client copy reads what was written, in that order.
		public static void Send(PhotonView _master, PhotonView _client)
		{
			PhotonStream stream = new PhotonStream();
			stream.isWriting = true;
			((MonoBehaviour)_master.observed).Call("OnPhotonSerializeView", stream, new PhotonMessageInfo());
			stream.isWriting = false;
			((MonoBehaviour)_client.observed).Call("OnPhotonSerializeView", stream, new PhotonMessageInfo());
		}

		internal static void Schedule(MonoBehaviour _behaviour, string _method, float _time)
		{
			invokes.Add(new Invoke { behaviour = _behaviour, method = _method, time = time + _time });
		}

		static bool Live(MonoBehaviour _behaviour)
		{
			return _behaviour && _behaviour.gameObject.activeInHierarchy;
		}

		static void Run(List<MonoBehaviour> _all, string _method)
		{
			foreach (MonoBehaviour behaviour in _all)
				if (behaviour.enabled && Live(behaviour)) behaviour.Call(_method);
		}

		static void Remove(GameObject _object, bool _destroy)
		{
			scene.Remove(_object);
			foreach (Transform child in _object.transform.children.ToArray()) Remove(child.gameObject, _destroy);
			if (!_destroy) return;
			_object.destroyed = true;
			foreach (Component component in _object.components) component.destroyed = true;
			_object.transform.Attach(null);
		}
	}
}
