// Stand-in for the Unity engine's player loop: one call runs one frame of fixed length (start,
// fixed update, update, coroutines, tweens, late update, OnGUI, then pending destroys); another
// clears the scene. Message methods are found by name whatever their visibility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		/// <summary>Exceptions thrown by the scripts, logged and passed over as the engine does.</summary>
		public static List<Exception> exceptions = new List<Exception>();
		public static float frameTime = 0.02f;
		internal static double now;

		/// <summary>Makes an empty object outside the scene, to be built into a prefab.</summary>
		public static GameObject NewPrefab(string name)
		{
			var go = new GameObject(name);
			roots.Remove(go);
			go.prefab = true;
			return go;
		}

		public static void ClearScene()
		{
			foreach (GameObject root in roots.ToArray()) DestroyNow(root);
			roots.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			exceptions.Clear();
			DG.Tweening.DOTween.tweens.Clear();
			now = 0;
			Time.frameCount = 0;
		}

		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = frameTime;
			now += frameTime;
			List<Component> live = LiveComponents();
			foreach (Component c in live)
				if (!c.started && IsLive(c)) { c.started = true; Call(c, "Start"); }
			Each("FixedUpdate");
			Each("Update");
			foreach (Coroutine co in coroutines.ToArray()) co.Step();
			coroutines.RemoveAll(co => co.done);
			DG.Tweening.DOTween.Update(frameTime);
			Each("LateUpdate");
			Each("OnGUI");
			foreach (var pending in pendingDestroy.Where(p => p.Value <= now + 1e-6).ToList())
			{
				pendingDestroy.Remove(pending);
				DestroyNow(pending.Key);
			}
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++) RunFrame();
		}

		public static void RunSeconds(float seconds)
		{
			RunFrames((int)Math.Ceiling(seconds / frameTime - 1e-4));
		}

		static void Each(string message)
		{
			foreach (Component c in LiveComponents())
				if (c.started && IsLive(c)) Call(c, message);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			var stack = new Stack<Transform>(roots.Where(r => !r.destroyed).Select(r => r.transform).Reverse());
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				if (!t.gameObject.activeSelf || t.destroyed) continue;
				yield return t.gameObject;
				for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
			}
		}

		static List<Component> LiveComponents()
		{
			return SceneObjects().SelectMany(g => g.components).ToList();
		}

		internal static IEnumerable<Component> Subtree(GameObject go)
		{
			foreach (Component c in go.components) yield return c;
			foreach (Transform child in go.transform.children.ToArray())
				foreach (Component c in Subtree(child.gameObject)) yield return c;
		}

		internal static bool IsLive(Component c)
		{
			return !c.destroyed && c.gameObject.live && (!(c is Behaviour b) || b.enabled);
		}

		/// <summary>Awake for what now runs for the first time, OnEnable for what was not running before.</summary>
		internal static void Activated(GameObject go, List<Component> before)
		{
			foreach (Component c in Subtree(go).ToList())
			{
				if (c.destroyed || !c.gameObject.live) continue;
				if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
				if (IsLive(c) && !before.Contains(c)) Call(c, "OnEnable");
			}
		}

		internal static void Disable(Component c)
		{
			if (c.awoken) Call(c, "OnDisable");
			foreach (Coroutine co in coroutines)
				if (co.owner == c) co.done = true;
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<Object, double>(obj, now + delay));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Component c in Subtree(go).ToList())
				{
					if (IsLive(c)) Disable(c);
					c.destroyed = true;
				}
				foreach (Component c in Subtree(go).ToList()) c.gameObject.destroyed = true;
				Transform parent = go.transform.parentInternal;
				if (parent != null) parent.children.Remove(go.transform);
				roots.Remove(go);
			}
			else if (obj is Component c)
			{
				if (IsLive(c)) Disable(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			methods[key] = found;
			return found;
		}

		/// <summary>Calls a message method if the component has one; what it throws is logged.</summary>
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		internal static void Report(Exception e)
		{
			exceptions.Add(e);
			Console.Error.WriteLine(e);
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal string name;
		internal MonoBehaviour owner;
		internal bool done;
		object waitFor;
		double resumeAt;
		int steppedFrame = -1;

		internal void Step()
		{
			if (done) return;
			if (owner == null || !owner.gameObject.activeInHierarchy) { done = true; return; }
			if (steppedFrame == Time.frameCount) return;
			if (waitFor is WaitForSeconds && Engine.now + 1e-6 < resumeAt) return;
			if (waitFor is Coroutine inner && !inner.done) return;
			steppedFrame = Time.frameCount;
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e)
			{
				done = true;
				Engine.Report(e);
				return;
			}
			waitFor = routine.Current;
			if (waitFor is WaitForSeconds w) resumeAt = Engine.now + w.seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return Launch(routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName);
			return Launch((IEnumerator)m.Invoke(this, null), methodName);
		}

		Coroutine Launch(IEnumerator routine, string methodName)
		{
			var co = new Coroutine { routine = routine, name = methodName, owner = this };
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				co.done = true;
				return co;
			}
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in Engine.coroutines)
				if (co.owner == this && co.name == methodName) co.done = true;
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
