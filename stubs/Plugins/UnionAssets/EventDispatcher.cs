// Stand-in for the UnionAssets (Stan's Assets) event library UnionAssets.FLE: events by name, delivered to the listeners added for that name.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE
{
    public delegate void EventHandlerFunction();
    public delegate void DataEventHandlerFunction(CEvent e);

    public class CEvent
    {
        public readonly string name;
        public readonly object data;
        public readonly object dispatcher;

        public CEvent(string name, object data, object dispatcher)
        {
            this.name = name;
            this.data = data;
            this.dispatcher = dispatcher;
        }
    }

    public class EventDispatcher : MonoBehaviour
    {
        readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

        public void addEventListener(string eventName, EventHandlerFunction handler)
        {
            Add(eventName, handler);
        }

        public void addEventListener(string eventName, DataEventHandlerFunction handler)
        {
            Add(eventName, handler);
        }

        public void removeEventListener(string eventName, EventHandlerFunction handler)
        {
            Remove(eventName, handler);
        }

        public void removeEventListener(string eventName, DataEventHandlerFunction handler)
        {
            Remove(eventName, handler);
        }

        /// <summary>Calls every listener of the event; a listener may remove itself while it runs.</summary>
        public void dispatch(string eventName, object data = null)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(eventName, out list))
                return;
            CEvent e = new CEvent(eventName, data, this);
            foreach (Delegate d in list.ToArray())
            {
                if (d is DataEventHandlerFunction)
                    ((DataEventHandlerFunction)d)(e);
                else
                    ((EventHandlerFunction)d)();
            }
        }

        void Add(string eventName, Delegate handler)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(eventName, out list))
            {
                list = new List<Delegate>();
                listeners.Add(eventName, list);
            }
            if (!list.Contains(handler))
                list.Add(handler);
        }

        void Remove(string eventName, Delegate handler)
        {
            List<Delegate> list;
            if (listeners.TryGetValue(eventName, out list))
                list.Remove(handler);
        }
    }
}
