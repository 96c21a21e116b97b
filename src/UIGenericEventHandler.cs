/*
 * Receives NGUI's fallback and generic input by registering its GameObject with UICamera. It
 * passes clicks and presses to every registered IEvent handler. Each frame, Update works out the
 * drag start, drag and drag end phases from touch 0 and sends them to the handlers. OnPress
 * records the press state and the touch point, and Update measures movement from that point. On
 * each click, the callbacks stored per event type in m_EventHandler run once and are then removed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class UIGenericEventHandler : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it holds the most recently awakened handler.
	/// </summary>
	private static UIGenericEventHandler instance;
	
	
    public enum eEventType
    {
        Click,
    }

    /// <summary>
    /// A one-shot click callback. Setting m_delayedEvent makes it sit out one click before it can
    /// fire.
    /// </summary>
    private class EventParameter
    {
        public bool m_delayedEvent;
        public System.Action m_callback;
    }

    public interface IEvent
    {
        void OnCreate();
        void OnUpdate();
        void OnDragStart(Vector2 position);
        void OnDrag(Vector2 position);
        void OnDragEnd(Vector2 position);
        void OnClick(Vector2 position);
        void OnPress(bool isPress);
        void OnDestroy();
    }

    /// <summary>
    /// Callback lists keyed by event type, consumed by OnClick. The field is set to null once this
    /// component is destroyed.
    /// </summary>
    private Dictionary<eEventType, List<EventParameter>> m_EventHandler = new Dictionary<eEventType, List<EventParameter>>();
    /// <summary>
    /// Handlers added by Regist. Each one gets OnUpdate every frame and OnDestroy when this
    /// component is destroyed.
    /// </summary>
    private List<IEvent> m_eventList = new List<IEvent>();

    private bool m_isPress = false;
    private bool m_isDragging = false;
    /// <summary>
    /// The touch point recorded at the last OnPress. Update measures drag movement from here, not
    /// from the previous frame.
    /// </summary>
    private Vector2 m_lastPoint = Vector2.zero;

    void Awake()
    {
        instance = this;
        UICamera.genericEventHandler = this.gameObject;
        UICamera.fallThrough = this.gameObject;

        //drag effect regist
        Regist<TouchNDragEffect>();
    }

    public Type Regist<Type>() where Type : IEvent, new()
    {
        // The new() constraint guarantees a parameterless constructor. OnCreate runs after the
        // add, so the handler is already in the list when it initialises.
        Type newInstance = System.Activator.CreateInstance<Type>();
        m_eventList.Add(newInstance);
        newInstance.OnCreate();
        return newInstance;
    }

    void OnDestroy()
    {
		instance = null;
		
        m_EventHandler = null;
        foreach (var item in m_eventList)
            item.OnDestroy();
    }

    void OnClick()
    {
        Vector3 currentPoint = (Vector3)getCurrentPoint();

        foreach (var ieveneHandler in m_eventList)
            ieveneHandler.OnClick(currentPoint);

        // Stored callbacks run only after every IEvent handler has received the click.
        if (!m_EventHandler.ContainsKey(eEventType.Click))
            return;

        if (m_EventHandler[eEventType.Click] == null)
        {
            m_EventHandler.Remove(eEventType.Click);
            return;
        }

        List<EventParameter> events = m_EventHandler[eEventType.Click];
        // RemoveAt plus i-- keeps the index on the element that slid down. For example, with [A
        // delayed, B], the first click clears A's flag, runs B and removes it, and the second
        // click runs A. Entries with neither a flag nor a callback stay in the list.
        for (int i = 0; i < events.Count; i++)
        {
            if (events[i] == null)
                continue;

            if (events[i].m_delayedEvent)
            {
                events[i].m_delayedEvent = false;
                continue;
            }

            if (events[i].m_callback != null)
            {
                events[i].m_callback();
                events.RemoveAt(i);
                i--;
                continue;
            }
        }
    }
    void OnPress(bool isPress)
    {
        foreach (var ieveneHandler in m_eventList)
            ieveneHandler.OnPress(isPress);

        m_isPress = isPress;
        // Runs on both press and release, so the release point also becomes the reference point.
        m_lastPoint = getCurrentPoint();
    }

    Vector2 getCurrentPoint()
    {
        // Only touches are read. With no active touch, and so for mouse input, the point is
        // Vector2.zero.
        if (Input.touchCount > 0)
        {
            return Input.GetTouch(0).position;
        }
        return Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        bool dragStart = false;
        bool drag = false;
        bool dragEnd = false;

        Vector2 currPoint = getCurrentPoint();
        Vector2 delta = currPoint - m_lastPoint;

        if (m_isPress)
        {
            // Any nonzero offset from the press point counts as movement. The first such frame
            // starts the drag and later ones report drag. A frame where the finger sits exactly on
            // the press point reports nothing.
            if (delta.sqrMagnitude != 0)
            {
                if (!m_isDragging)
                {
                    m_isDragging = true;
                    dragStart = true;
                }
                else
                {
                    drag = true;
                }
            }
        }
        else if (m_isDragging)
        {
            m_isDragging = false;
            dragEnd = true;
        }


        // OnUpdate runs before the drag callbacks, and each frame delivers at most one drag phase.
        foreach (var item in m_eventList)
        {
            item.OnUpdate();
            if (dragStart)
                item.OnDragStart(currPoint);
            if (drag)
                item.OnDrag(currPoint);
            if (dragEnd)
                item.OnDragEnd(currPoint);
        }
    }


}
