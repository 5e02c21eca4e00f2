// Stand-in for the HOTween tween engine (Holoville.HOTween): the library can't be had here, so this is a small own tween driver.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Holoville.HOTween.Core;

namespace Holoville.HOTween
{
    /// <summary>
    /// Only four ease curves exist in this stub, while HOTween's EaseType offers many more, such as
    /// the Sine, Quad, Cubic, Elastic and Bounce families.
    /// </summary>
    public enum EaseType { Linear, EaseOutQuart, EaseInOutQuart, EaseInOutQuint }

    /// <summary>
    /// Only Restart and Yoyo exist here, while HOTween's LoopType also has YoyoInverse and
    /// Incremental.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public class TweenEvent
    {
        public object[] parms;
        internal TweenEvent(object[] p) { parms = p; }
    }

    public class TweenDelegate
    {
        public delegate void TweenCallback();
        public delegate void TweenCallbackWParms(TweenEvent ev);
    }

    /// <summary>Tween settings; To() copies them, so one TweenParms may be changed and reused.</summary>
    public class TweenParms
    {
        internal List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
        internal EaseType ease = EaseType.EaseOutQuart;
        internal int loops = 1;
        internal LoopType loop_type = LoopType.Restart;
        internal float delay;
        internal TweenDelegate.TweenCallback on_complete;
        internal TweenDelegate.TweenCallbackWParms on_complete_w_parms;
        internal object[] on_complete_parms;

        /// <summary>Adds a property to tween to value (replacing an earlier one of the same name).</summary>
        public TweenParms Prop(string name, object value)
        {
            props.RemoveAll(p => p.Key == name);
            props.Add(new KeyValuePair<string, object>(name, value));
            return this;
        }

        /// <summary>Drops all properties set so far and tweens only this one.</summary>
        public TweenParms NewProp(string name, object value)
        {
            props.Clear();
            return Prop(name, value);
        }

        public TweenParms Ease(EaseType ease) { this.ease = ease; return this; }

        public TweenParms Loops(int loops, LoopType type) { this.loops = loops; loop_type = type; return this; }

        public TweenParms Delay(float delay) { this.delay = delay; return this; }

        public TweenParms OnComplete(TweenDelegate.TweenCallback callback) { on_complete = callback; return this; }

        public TweenParms OnComplete(TweenDelegate.TweenCallbackWParms callback, params object[] parms)
        {
            on_complete_w_parms = callback;
            on_complete_parms = parms;
            return this;
        }

        internal TweenParms copy()
        {
            var c = (TweenParms)MemberwiseClone();
            c.props = new List<KeyValuePair<string, object>>(props);
            return c;
        }
    }

    /// <summary>One running tween of one target's properties.</summary>
    public class Tweener : ITweenStep
    {
        internal readonly object target;
        readonly float duration;
        readonly TweenParms p;
        readonly List<PropTween> props = new List<PropTween>();
        float elapsed;          // time since creation, delay included
        bool started;
        int loops_done;
        internal bool in_sequence;

        internal Tweener(object target, float duration, TweenParms parms)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            p = parms.copy();
        }

        internal bool isComplete { get; private set; }

        bool target_gone
        {
            get
            {
                var uo = target as UnityEngine.Object;
                return target == null || (!ReferenceEquals(uo, null) && uo == null);
            }
        }

        void start()
        {
            started = true;
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
            foreach (var kv in p.props)
            {
                var pt = new PropTween();
                for (Type t = target.GetType(); t != null && pt.prop == null && pt.field == null; t = t.BaseType)
                {
                    pt.prop = t.GetProperty(kv.Key, all | BindingFlags.DeclaredOnly);
                    if (pt.prop == null)
                        pt.field = t.GetField(kv.Key, all | BindingFlags.DeclaredOnly);
                }
                if (pt.prop == null && pt.field == null)
                {
                    Debug.LogWarning("HOTween: " + target.GetType().Name + " has no property or field \"" + kv.Key + "\"");
                    continue;
                }
                Type vt = pt.prop != null ? pt.prop.PropertyType : pt.field.FieldType;
                pt.from = pt.get(target);
                pt.to = kv.Value;
                if (pt.to != null && pt.to.GetType() != vt && pt.to is IConvertible && vt.IsPrimitive)
                    pt.to = Convert.ChangeType(pt.to, vt, System.Globalization.CultureInfo.InvariantCulture);
                props.Add(pt);
            }
        }

        /// <summary>Advances by dt seconds; returns true when the tween has ended (or its target is gone).</summary>
        bool ITweenStep.step(float dt)
        {
            if (isComplete) return true;
            if (target_gone) { isComplete = true; return true; }
            elapsed += dt;
            if (elapsed < p.delay) return false;
            if (!started) start();
            float t = elapsed - p.delay;
            int loops = p.loops <= 0 ? int.MaxValue : p.loops;
            while (duration > 0f && t >= duration * (loops_done + 1) && loops_done < loops)
                loops_done++;
            if (duration <= 0f || loops_done >= loops)
            {
                finish();
                return true;
            }
            float pos = (t - duration * loops_done) / duration;
            if (p.loop_type == LoopType.Yoyo && (loops_done & 1) == 1)
                pos = 1f - pos;
            apply(pos);
            return false;
        }

        void apply(float pos)
        {
            float k = Easing.eval(p.ease, pos);
            for (int i = 0; i < props.Count; i++)
                props[i].set(target, k);
        }

        /// <summary>Jumps to the end values and fires OnComplete.</summary>
        internal void finish()
        {
            if (isComplete) return;
            isComplete = true;
            if (target_gone) return;
            if (!started) start();
            int loops = p.loops <= 0 ? int.MaxValue : p.loops;
            apply(p.loop_type == LoopType.Yoyo && (loops & 1) == 0 ? 0f : 1f);
            if (p.on_complete != null) p.on_complete();
            if (p.on_complete_w_parms != null) p.on_complete_w_parms(new TweenEvent(p.on_complete_parms));
        }

        /// <summary>
        /// kill, finish and isComplete are all internal, so outside code can stop or end a Tweener
        /// only through HOTween.Kill or HOTween.Complete on its target. HOTween's own Tweener has
        /// public Kill, Complete, Play and Pause methods and a public isComplete.
        /// </summary>
        internal void kill() { isComplete = true; }

        class PropTween
        {
            public PropertyInfo prop;
            public FieldInfo field;
            public object from, to;

            public object get(object o) { return prop != null ? prop.GetValue(o, null) : field.GetValue(o); }

            public void set(object o, float k)
            {
                object v = lerp(from, to, k);
                if (prop != null) prop.SetValue(o, v, null); else field.SetValue(o, v);
            }

            static object lerp(object a, object b, float k)
            {
                if (b is float) return (float)a + ((float)b - (float)a) * k;
                if (b is int) return (int)Math.Round((int)a + ((int)b - (int)a) * (double)k);
                if (b is double) return (double)a + ((double)b - (double)a) * k;
                if (b is Vector2) { Vector2 x = (Vector2)a, y = (Vector2)b; return new Vector2(x.x + (y.x - x.x) * k, x.y + (y.y - x.y) * k); }
                if (b is Vector3) { Vector3 x = (Vector3)a, y = (Vector3)b; return new Vector3(x.x + (y.x - x.x) * k, x.y + (y.y - x.y) * k, x.z + (y.z - x.z) * k); }
                if (b is Color) { Color x = (Color)a, y = (Color)b; return new Color(x.r + (y.r - x.r) * k, x.g + (y.g - x.g) * k, x.b + (y.b - x.b) * k, x.a + (y.a - x.a) * k); }
                if (b is Quaternion) return Quaternion.Slerp((Quaternion)a, (Quaternion)b, k);
                return k >= 1f ? b : a;
            }
        }
    }

    /// <summary>Plays appended tweeners one after another.</summary>
    public class Sequence : ITweenStep
    {
        readonly List<Tweener> items = new List<Tweener>();
        int current;

        /// <summary>
        /// In this stub, Append returns nothing and is the only way to fill a Sequence. HOTween's
        /// Sequence.Append returns the sequence's new total duration, and Prepend, Insert and
        /// AppendInterval also exist there.
        /// </summary>
        public void Append(Tweener t)
        {
            HOTweenUpdater.remove(t); // the sequence drives it from now on
            t.in_sequence = true;
            items.Add(t);
        }

        public void Play() { HOTweenUpdater.add(this); }

        bool ITweenStep.step(float dt)
        {
            while (current < items.Count)
            {
                if (!((ITweenStep)items[current]).step(dt)) return false;
                current++;
                dt = 0f;
            }
            return true;
        }

        internal bool has_target(object target) { return items.Exists(t => Equals(t.target, target)); }
    }

    public static class HOTween
    {
        public static Tweener To(object target, float duration, string propName, object value)
        {
            return To(target, duration, new TweenParms().Prop(propName, value));
        }

        public static Tweener To(object target, float duration, TweenParms parms)
        {
            var t = new Tweener(target, duration, parms);
            HOTweenUpdater.add(t);
            return t;
        }

        /// <summary>Stops every tween of target where it is; returns how many were stopped.</summary>
        public static int Kill(object target)
        {
            int n = 0;
            foreach (var t in HOTweenUpdater.of_target(target)) { t.kill(); n++; }
            return n;
        }

        /// <summary>Sends every tween of target to its end and fires its OnComplete; returns how many.</summary>
        public static int Complete(object target)
        {
            int n = 0;
            foreach (var t in HOTweenUpdater.of_target(target)) { t.finish(); n++; }
            return n;
        }
    }
}

namespace Holoville.HOTween.Core
{
    internal interface ITweenStep { bool step(float dt); }

    internal static class Easing
    {
        public static float eval(EaseType e, float t)
        {
            if (t <= 0f) return 0f;
            if (t >= 1f) return 1f;
            switch (e)
            {
                case EaseType.EaseOutQuart: return 1f - Pow(1f - t, 4);
                case EaseType.EaseInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - Pow(-2f * t + 2f, 4) / 2f;
                case EaseType.EaseInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f - Pow(-2f * t + 2f, 5) / 2f;
                default: return t;
            }
        }

        static float Pow(float x, int n) { float r = 1f; while (n-- > 0) r *= x; return r; }
    }

    /// <summary>Drives all tweens from the Update of a hidden "HOTween" GameObject made on first use.</summary>
    internal class HOTweenUpdater : MonoBehaviour
    {
        static HOTweenUpdater instance;
        static readonly List<ITweenStep> running = new List<ITweenStep>();

        internal static void add(ITweenStep t)
        {
            if (instance == null)
            {
                var go = new GameObject("HOTween");
                go.hideFlags = HideFlags.HideInHierarchy;
                DontDestroyOnLoad(go);
                instance = go.AddComponent<HOTweenUpdater>();
            }
            if (!running.Contains(t)) running.Add(t);
        }

        internal static void remove(ITweenStep t) { running.Remove(t); }

        internal static List<Tweener> of_target(object target)
        {
            var r = new List<Tweener>();
            foreach (var s in running.ToArray())
            {
                var tw = s as Tweener;
                if (tw != null && Equals(tw.target, target)) r.Add(tw);
            }
            return r;
        }

        void Update()
        {
            float dt = Time.deltaTime;
            foreach (var t in running.ToArray())
            {
                bool done;
                try { done = t.step(dt); }
                catch (Exception e) { Debug.LogException(e); done = true; }
                if (done) running.Remove(t);
            }
        }
    }
}
