// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events): texts, buttons and toggles. Not
// Unity's code; only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (var c in calls.ToList()) c(); }

        // A listener on an object inside a copied hierarchy moves to that object's copy.
        internal UnityEvent Remap(Dictionary<Object, Object> map)
        {
            var e = new UnityEvent();
            foreach (var c in calls)
                e.calls.Add(c.Target is Object o && map.TryGetValue(o, out var n) ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), n, c.Method) : c);
            return e;
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class ToggleGroup : Behaviour { }

    // A toggle turned on turns the others of its group off.
    public class Toggle : Behaviour
    {
        bool value;
        public ToggleGroup group;

        public bool isOn
        {
            get => value;
            set
            {
                this.value = value;
                if (!value || group == null) return;
                foreach (var t in group.transform.root.TogglesBelow().Where(t => t != this && t.group == group)) t.value = false;
            }
        }
    }

    static class TreeSearch
    {
        internal static IEnumerable<Toggle> TogglesBelow(this Transform t) =>
            t.gameObject.components.OfType<Toggle>().Concat(t.children.SelectMany(c => c.TogglesBelow()));
    }
}
