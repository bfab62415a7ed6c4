// Stand-in for DOTween: scale tweens on a Transform over game time, completion callbacks, kill,
// and sequences that play their tweens one after another.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public class Tween
	{
		internal Transform target;
		internal float duration;
		internal float elapsed;
		internal bool killed;
		internal TweenCallback onComplete;

		internal virtual bool Advance(float dt)
		{
			elapsed += dt;
			return elapsed >= duration;
		}

		internal void Complete()
		{
			killed = true;
			if (onComplete != null) onComplete();
		}
	}

	public class Tweener : Tween
	{
		internal Vector3 start, end;
		bool begun;

		internal override bool Advance(float dt)
		{
			if (target == null) { killed = true; return false; }
			if (!begun) { begun = true; start = target.localScale; }
			bool done = base.Advance(dt);
			target.localScale = done ? end : Vector3.Lerp(start, end, elapsed / duration);
			return done;
		}
	}

	public sealed class Sequence : Tween
	{
		readonly Queue<Tween> queue = new Queue<Tween>();

		public Sequence Append(Tween t)
		{
			DOTween.tweens.Remove(t);
			queue.Enqueue(t);
			return this;
		}

		internal bool Targets(Component target)
		{
			foreach (Tween t in queue)
				if (t.target == target) return true;
			return false;
		}

		internal override bool Advance(float dt)
		{
			while (queue.Count > 0)
			{
				Tween t = queue.Peek();
				if (t.killed) { queue.Dequeue(); continue; }
				if (!t.Advance(dt)) return false;
				queue.Dequeue().Complete();
				dt = 0;
			}
			return true;
		}
	}

	public static class DOTween
	{
		internal static List<Tween> tweens = new List<Tween>();

		public static Sequence Sequence()
		{
			var s = new Sequence();
			tweens.Add(s);
			return s;
		}

		internal static void Update(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed) continue;
				if (t.Advance(dt)) t.Complete();
			}
			tweens.RemoveAll(t => t.killed);
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			var t = new Tweener { target = target, end = endValue, duration = duration };
			DOTween.tweens.Add(t);
			return t;
		}

		/// <summary>Kills the tweens on the target, sequences holding one of them included.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in DOTween.tweens)
				if (!t.killed && (t.target == target || (t is Sequence s && s.Targets(target))))
				{
					t.killed = true;
					count++;
				}
			return count;
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}

namespace DG.Tweening.Plugins.Options
{
	public struct VectorOptions { }
}
