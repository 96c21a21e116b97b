public partial class Game : System.Web.Services.Protocols.SoapHttpClientProtocol {
    /// <summary>
    /// Subscribers to P_CHARACTER_LEVELEXP_UCompleted are kept in the multicast delegate field
    /// P_CHARACTER_LEVELEXP_UCompletedHandler. The accessors below only change that field and never
    /// invoke it, so attaching a handler does not by itself cause any call.
    /// </summary>
    public event P_CHARACTER_LEVELEXP_UCompletedEventHandler P_CHARACTER_LEVELEXP_UCompleted {
        // Synchronized makes the runtime hold the monitor of this Game instance for the whole
        // accessor. Two threads subscribing at once therefore cannot both read the old list and
        // then overwrite each other's result, which would silently drop one handler.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // += builds a new combined delegate and stores it back. Delegates are immutable, so a
            // copy of the old list held elsewhere keeps its old contents. Adding null leaves the
            // field as it was, and adding the same handler twice puts it in the list twice.
            P_CHARACTER_LEVELEXP_UCompletedHandler += value;
        }
        // Removal takes the same instance lock as add, so an add and a remove racing on this field
        // are applied one after the other rather than interleaved.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // -= drops only the last matching entry. With handler h added twice the list is h, h,
            // and one removal leaves h. Removing a handler that was never added leaves the list as
            // it is, and removing the only handler sets the field to null.
            P_CHARACTER_LEVELEXP_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_TRANSCENDENCE_UDCompletedHandler holds this event's subscribers. The lock is the
    /// whole instance rather than a per-event object, so subscribing here waits while another
    /// thread is inside any other Synchronized accessor of the same Game.
    /// </summary>
    public event P_CHARACTER_TRANSCENDENCE_UDCompletedEventHandler P_CHARACTER_TRANSCENDENCE_UDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // A lambda written twice in source gives two distinct delegates that may not compare
            // equal. To unsubscribe later, keep the delegate that was added and pass that same one
            // to remove.
            P_CHARACTER_TRANSCENDENCE_UDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // The subscriber count drops by at most one per removal, because only a single
            // matching entry is taken out even when the handler was added several times.
            P_CHARACTER_TRANSCENDENCE_UDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_CHARACTER_ENCHANT_UDCompleted live in
    /// P_CHARACTER_ENCHANT_UDCompletedHandler. Each event has its own field, so adding or removing
    /// a handler here leaves every other event's list unchanged.
    /// </summary>
    public event P_CHARACTER_ENCHANT_UDCompletedEventHandler P_CHARACTER_ENCHANT_UDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // The combined list keeps subscription order, so a delegate invocation of this field
            // would call handlers in the order they were added.
            P_CHARACTER_ENCHANT_UDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_ENCHANT_UDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_EVOLUTION_CDCompletedHandler keeps this event's list. Both accessors lock this
    /// Game instance, so outside code that runs lock on the same object blocks them, and they block
    /// that code in turn.
    /// </summary>
    public event P_CHARACTER_EVOLUTION_CDCompletedEventHandler P_CHARACTER_EVOLUTION_CDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // The monitor is reentrant. A thread that already holds this instance's lock, for
            // example inside another Synchronized member, can subscribe here without deadlocking.
            P_CHARACTER_EVOLUTION_CDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_EVOLUTION_CDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_CHARACTER_EVOLUTION_RETRY_UCompleted are stored in
    /// P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler, which starts as null until the first non-null
    /// handler is added.
    /// </summary>
    public event P_CHARACTER_EVOLUTION_RETRY_UCompletedEventHandler P_CHARACTER_EVOLUTION_RETRY_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Matching on removal compares target object and method. A handler bound to one object
            // instance does not remove the same method bound to a different instance.
            P_CHARACTER_EVOLUTION_RETRY_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler stores the subscribers. Writes to it go only
    /// through these two accessors, each serialized on the instance monitor.
    /// </summary>
    public event P_CHARACTER_EVOLUTION_CHOICE_UCompletedEventHandler P_CHARACTER_EVOLUTION_CHOICE_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // When the last handler is removed the field becomes null again, so code reading it
            // must allow for null.
            P_CHARACTER_EVOLUTION_CHOICE_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_MISSION_CLEAR_INFO_READCompleted accumulate in
    /// P_GAME_MISSION_CLEAR_INFO_READCompletedHandler. Subscribing the same handler once per screen
    /// visit without removing it grows the list by one entry each time.
    /// </summary>
    public event P_GAME_MISSION_CLEAR_INFO_READCompletedEventHandler P_GAME_MISSION_CLEAR_INFO_READCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // Each += allocates a new delegate whose invocation list is the old list plus the new
            // handler, for example two entries growing to three.
            P_GAME_MISSION_CLEAR_INFO_READCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_MISSION_CLEAR_INFO_READCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_ILLUST_CHECK_UCompletedHandler is the storage for this event. The lock covers
    /// only the combine and store, not any later use of the list.
    /// </summary>
    public event P_CHARACTER_ILLUST_CHECK_UCompletedEventHandler P_CHARACTER_ILLUST_CHECK_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_ILLUST_CHECK_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // A thread that copied the field before this removal still holds the list that
            // includes the removed handler.
            P_CHARACTER_ILLUST_CHECK_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_WAVE_ROUND_STARTCompleted go into
    /// P_GAME_WAVE_ROUND_STARTCompletedHandler. This event is separate from
    /// P_GAME_WAVE_ROUND_START_UCompleted further down, and each has its own field.
    /// </summary>
    public event P_GAME_WAVE_ROUND_STARTCompletedEventHandler P_GAME_WAVE_ROUND_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // Subscribing from inside a handler of another event on this instance is allowed,
            // because the lock is reentrant for the thread that holds it.
            P_GAME_WAVE_ROUND_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_WAVE_ROUND_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_WAVE_ROUND_REWARDCompletedHandler collects this event's subscribers under the same
    /// instance-wide lock used by every accessor in this class.
    /// </summary>
    public event P_GAME_WAVE_ROUND_REWARDCompletedEventHandler P_GAME_WAVE_ROUND_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_WAVE_ROUND_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removing an equal handler twice when it was added once is harmless. The second
            // removal finds no match and leaves the list as it is.
            P_GAME_WAVE_ROUND_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_WAVE_ROUND_START_UCompletedHandler is distinct from the field of the WAVE_ROUND_START
    /// event above. Subscribing to one does not subscribe to the other.
    /// </summary>
    public event P_GAME_WAVE_ROUND_START_UCompletedEventHandler P_GAME_WAVE_ROUND_START_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_WAVE_ROUND_START_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Only the field for this event is rewritten. The other wave-round lists keep their
            // entries.
            P_GAME_WAVE_ROUND_START_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_WAVE_ROUND_END_UCompleted are kept in
    /// P_GAME_WAVE_ROUND_END_UCompletedHandler, a separate list from the
    /// P_GAME_WAVE_ROUND_END_v20Completed event that follows.
    /// </summary>
    public event P_GAME_WAVE_ROUND_END_UCompletedEventHandler P_GAME_WAVE_ROUND_END_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // The add is a read, a combine and a write on the field. Without the lock, two
            // concurrent adds could both start from the same old value.
            P_GAME_WAVE_ROUND_END_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_WAVE_ROUND_END_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_WAVE_ROUND_END_v20CompletedHandler holds this event's list. A caller that listens on
    /// both END events must subscribe to each separately.
    /// </summary>
    public event P_GAME_WAVE_ROUND_END_v20CompletedEventHandler P_GAME_WAVE_ROUND_END_v20Completed {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_WAVE_ROUND_END_v20CompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removal here never touches P_GAME_WAVE_ROUND_END_UCompletedHandler, even when the
            // same delegate was added to both events.
            P_GAME_WAVE_ROUND_END_v20CompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_TOWER_ROUND_STARTCompleted go into
    /// P_GAME_TOWER_ROUND_STARTCompletedHandler. The tower start, reward and end events below each
    /// keep an independent list.
    /// </summary>
    public event P_GAME_TOWER_ROUND_STARTCompletedEventHandler P_GAME_TOWER_ROUND_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // A handler added here stays referenced by this Game instance until it is removed,
            // which also keeps the handler's target object reachable.
            P_GAME_TOWER_ROUND_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_TOWER_ROUND_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_TOWER_ROUND_REWARDCompletedHandler stores the subscribers for the reward event,
    /// guarded by the instance monitor on both add and remove.
    /// </summary>
    public event P_GAME_TOWER_ROUND_REWARDCompletedEventHandler P_GAME_TOWER_ROUND_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_TOWER_ROUND_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_TOWER_ROUND_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_TOWER_ROUND_ENDCompletedHandler holds the end-of-round subscribers. As with the other
    /// events, only these accessors write to it here.
    /// </summary>
    public event P_GAME_TOWER_ROUND_ENDCompletedEventHandler P_GAME_TOWER_ROUND_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_TOWER_ROUND_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removing a handler while another thread holds the instance lock waits until that
            // lock is released, then applies the removal.
            P_GAME_TOWER_ROUND_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_PLAY_BOARD_R_V21Completed are kept in
    /// P_GAME_PLAY_BOARD_R_V21CompletedHandler, which stays null until a non-null handler is added.
    /// </summary>
    public event P_GAME_PLAY_BOARD_R_V21CompletedEventHandler P_GAME_PLAY_BOARD_R_V21Completed {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // Adding a delegate that itself has several entries appends all of them in order. A
            // two-entry delegate added to a one-entry list gives three entries.
            P_GAME_PLAY_BOARD_R_V21CompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_PLAY_BOARD_R_V21CompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler keeps this event's list. Both accessors hold
    /// the Game instance lock for the whole change.
    /// </summary>
    public event P_GAME_RECORD_HISTORYFLAGS_UCompletedEventHandler P_GAME_RECORD_HISTORYFLAGS_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removing a multi-entry delegate takes out that exact run of entries only when it
            // appears contiguously at the end or elsewhere in the list. Otherwise the list is
            // unchanged.
            P_GAME_RECORD_HISTORYFLAGS_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_RECORD_FRIENDSHIP_POINT_UCompleted accumulate in
    /// P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler, kept in subscription order.
    /// </summary>
    public event P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedEventHandler P_GAME_RECORD_FRIENDSHIP_POINT_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // After this call the field holds a new delegate object, so reference comparisons
            // against an older copy no longer match.
            P_GAME_RECORD_FRIENDSHIP_POINT_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// GAME_EVENT_RCompletedHandler stores the subscribers to GAME_EVENT_RCompleted. Its name drops
    /// the P_ prefix the other fields use, but its accessors follow the same locking.
    /// </summary>
    public event GAME_EVENT_RCompletedEventHandler GAME_EVENT_RCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // Synchronized on an instance accessor locks this object, not the type, so two
            // different Game instances can be subscribed to at the same time without waiting on
            // each other.
            GAME_EVENT_RCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            GAME_EVENT_RCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_PIG_ROUND_STARTCompleted live in
    /// P_GAME_PIG_ROUND_STARTCompletedHandler. The PIG start, reward and end events each have
    /// separate lists.
    /// </summary>
    public event P_GAME_PIG_ROUND_STARTCompletedEventHandler P_GAME_PIG_ROUND_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_PIG_ROUND_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_PIG_ROUND_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_PIG_ROUND_REWARDCompletedHandler holds the reward subscribers. The same handler can
    /// be attached here and to the start event without either list affecting the other.
    /// </summary>
    public event P_GAME_PIG_ROUND_REWARDCompletedEventHandler P_GAME_PIG_ROUND_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_PIG_ROUND_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Only one matching entry is removed per call, so a handler added three times needs
            // three removals before the field no longer contains it.
            P_GAME_PIG_ROUND_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_PIG_ROUND_ENDCompletedHandler keeps the end-of-round subscribers under the shared
    /// instance lock.
    /// </summary>
    public event P_GAME_PIG_ROUND_ENDCompletedEventHandler P_GAME_PIG_ROUND_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_PIG_ROUND_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_PIG_ROUND_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_EVENT_DUNGEON_ROUND_STARTCompleted go into
    /// P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler. The five EVENT_DUNGEON events that follow
    /// each keep their own field.
    /// </summary>
    public event P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // The lock is held only for the combine and store, so the critical section is short
            // and does not wait on any network call.
            P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_EVENT_DUNGEON_ROUND_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler holds this event's subscribers and changes
    /// only through these two accessors.
    /// </summary>
    public event P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_EVENT_DUNGEON_ROUND_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_EVENT_DUNGEON_ROUND_REWARDCompleted are stored in
    /// P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler, separate from the BYGEM and
    /// COMPLETE_REWARD events below.
    /// </summary>
    public event P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedEventHandler P_GAME_EVENT_DUNGEON_ROUND_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_EVENT_DUNGEON_ROUND_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler keeps this event's list. Subscribing to
    /// ROUND_REWARD above does not add a handler here.
    /// </summary>
    public event P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedEventHandler P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removing from a null field leaves it null, so removal is harmless before any
            // subscription.
            P_GAME_EVENT_DUNGEON_REWARD_BYGEMCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompleted collect in
    /// P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler, in the order they were added.
    /// </summary>
    public event P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedEventHandler P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_EVENT_DUNGEON_COMPLETE_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler stores the subscribers. The instance lock
    /// keeps concurrent add and remove calls on it from losing updates.
    /// </summary>
    public event P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedEventHandler P_MEMBER_USE_GEMSTONE_FOR_POTIONCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // Two threads adding h1 and h2 at once end with both in the list, in whichever order
            // the lock was acquired.
            P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_MEMBER_USE_GEMSTONE_FOR_POTIONCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_CHARACTER_RANDOM_LEVELEXP_UCompleted go into
    /// P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler, which is independent of the LEVELEXP_U event
    /// at the top of the class.
    /// </summary>
    public event P_CHARACTER_RANDOM_LEVELEXP_UCompletedEventHandler P_CHARACTER_RANDOM_LEVELEXP_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_RANDOM_LEVELEXP_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_HERO_OPTION_VALUE_LOGCompletedHandler holds this event's handlers. A handler not added
    /// here has no effect if removed here.
    /// </summary>
    public event P_HERO_OPTION_VALUE_LOGCompletedEventHandler P_HERO_OPTION_VALUE_LOGCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_HERO_OPTION_VALUE_LOGCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_HERO_OPTION_VALUE_LOGCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_SKILL_MAX_DAMAGE_LOG_CCompleted live in
    /// P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler, serialized with every other accessor on this
    /// instance.
    /// </summary>
    public event P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedEventHandler P_GAME_SKILL_MAX_DAMAGE_LOG_CCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_SKILL_MAX_DAMAGE_LOG_CCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_TUTORIAL_ROUND_START_LOGCompletedHandler keeps the subscribers for the tutorial start
    /// event. The END_LOG event below has its own field.
    /// </summary>
    public event P_TUTORIAL_ROUND_START_LOGCompletedEventHandler P_TUTORIAL_ROUND_START_LOGCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_TUTORIAL_ROUND_START_LOGCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_TUTORIAL_ROUND_START_LOGCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_TUTORIAL_ROUND_END_LOGCompleted are stored in
    /// P_TUTORIAL_ROUND_END_LOGCompletedHandler and change only under the instance monitor.
    /// </summary>
    public event P_TUTORIAL_ROUND_END_LOGCompletedEventHandler P_TUTORIAL_ROUND_END_LOGCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_TUTORIAL_ROUND_END_LOGCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_TUTORIAL_ROUND_END_LOGCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_RECORD_RANK_RESET_UCompletedHandler holds this event's list. Adding null here is
    /// ignored and leaves the list as it was.
    /// </summary>
    public event P_GAME_RECORD_RANK_RESET_UCompletedEventHandler P_GAME_RECORD_RANK_RESET_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_RECORD_RANK_RESET_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_RECORD_RANK_RESET_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_RECORD_RANKING_REWARD_CCompleted accumulate in
    /// P_GAME_RECORD_RANKING_REWARD_CCompletedHandler in subscription order.
    /// </summary>
    public event P_GAME_RECORD_RANKING_REWARD_CCompletedEventHandler P_GAME_RECORD_RANKING_REWARD_CCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_RECORD_RANKING_REWARD_CCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_RECORD_RANKING_REWARD_CCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_POPUP_EVENT_LOG_CCompletedHandler keeps the subscribers. A caller that subscribes once per
    /// call site should unsubscribe with the same delegate instance to avoid duplicates.
    /// </summary>
    public event P_POPUP_EVENT_LOG_CCompletedEventHandler P_POPUP_EVENT_LOG_CCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_POPUP_EVENT_LOG_CCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_POPUP_EVENT_LOG_CCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_DEBUG_RESET_POINTCompleted go into P_DEBUG_RESET_POINTCompletedHandler,
    /// using the same locked add and remove as the other events.
    /// </summary>
    public event P_DEBUG_RESET_POINTCompletedEventHandler P_DEBUG_RESET_POINTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_DEBUG_RESET_POINTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_DEBUG_RESET_POINTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GET_GAME_ATTRIBUTE_DATACompletedHandler holds this event's list. It is separate from the
    /// three GAME_ATTRIBUTE_ROUND events that follow.
    /// </summary>
    public event P_GET_GAME_ATTRIBUTE_DATACompletedEventHandler P_GET_GAME_ATTRIBUTE_DATACompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GET_GAME_ATTRIBUTE_DATACompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GET_GAME_ATTRIBUTE_DATACompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_GAME_ATTRIBUTE_ROUND_STARTCompleted are kept in
    /// P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler. The END and REWARD events below each have
    /// their own field.
    /// </summary>
    public event P_GAME_ATTRIBUTE_ROUND_STARTCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_ATTRIBUTE_ROUND_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler stores the end-of-round subscribers under the
    /// instance-wide lock.
    /// </summary>
    public event P_GAME_ATTRIBUTE_ROUND_ENDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_ATTRIBUTE_ROUND_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_GAME_ATTRIBUTE_ROUND_REWARDCompleted live in
    /// P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler, in the order they were added.
    /// </summary>
    public event P_GAME_ATTRIBUTE_ROUND_REWARDCompletedEventHandler P_GAME_ATTRIBUTE_ROUND_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_GAME_ATTRIBUTE_ROUND_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// ReadEventDungeonInfoCompletedHandler holds this event's subscribers. Like GAME_EVENT_R, its
    /// name has no P_ prefix, but the accessors lock the same way.
    /// </summary>
    public event ReadEventDungeonInfoCompletedEventHandler ReadEventDungeonInfoCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            ReadEventDungeonInfoCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            ReadEventDungeonInfoCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for ReadEventPeriodShopCompleted go into ReadEventPeriodShopCompletedHandler. The
    /// three shop events here each keep a separate list.
    /// </summary>
    public event ReadEventPeriodShopCompletedEventHandler ReadEventPeriodShopCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            ReadEventPeriodShopCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            ReadEventPeriodShopCompletedHandler -= value;
        }
    }
    /// <summary>
    /// ReadEventMileageShopCompletedHandler keeps this event's subscribers. Subscribing to the
    /// period shop event does not add a handler here.
    /// </summary>
    public event ReadEventMileageShopCompletedEventHandler ReadEventMileageShopCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            ReadEventMileageShopCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            ReadEventMileageShopCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to ReadEventDayOfWeekShopCompleted are stored in
    /// ReadEventDayOfWeekShopCompletedHandler and change only through these locked accessors.
    /// </summary>
    public event ReadEventDayOfWeekShopCompletedEventHandler ReadEventDayOfWeekShopCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            ReadEventDayOfWeekShopCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            ReadEventDayOfWeekShopCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_USER_LEVEL_EXTENTION_USECompletedHandler holds this event's list. The RESET event below
    /// uses a different field.
    /// </summary>
    public event P_USER_LEVEL_EXTENTION_USECompletedEventHandler P_USER_LEVEL_EXTENTION_USECompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_USER_LEVEL_EXTENTION_USECompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_USER_LEVEL_EXTENTION_USECompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_USER_LEVEL_EXTENTION_RESETCompleted accumulate in
    /// P_USER_LEVEL_EXTENTION_RESETCompletedHandler, with duplicates kept as separate entries.
    /// </summary>
    public event P_USER_LEVEL_EXTENTION_RESETCompletedEventHandler P_USER_LEVEL_EXTENTION_RESETCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_USER_LEVEL_EXTENTION_RESETCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_USER_LEVEL_EXTENTION_RESETCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_SOUL_STONE_ECompletedHandler keeps the subscribers for this event. The
    /// SOUL_STONE_G and two SOUL_STONE_GACHA events below each have their own field.
    /// </summary>
    public event P_CHARACTER_SOUL_STONE_ECompletedEventHandler P_CHARACTER_SOUL_STONE_ECompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_SOUL_STONE_ECompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_SOUL_STONE_ECompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_CHARACTER_SOUL_STONE_GCompleted go into
    /// P_CHARACTER_SOUL_STONE_GCompletedHandler under the instance monitor.
    /// </summary>
    public event P_CHARACTER_SOUL_STONE_GCompletedEventHandler P_CHARACTER_SOUL_STONE_GCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_SOUL_STONE_GCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_SOUL_STONE_GCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler holds this event's handlers, separate
    /// from the CHOICE_U event that follows.
    /// </summary>
    public event P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_SOUL_STONE_GACHA_RETRY_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompleted are kept in
    /// P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler in subscription order.
    /// </summary>
    public event P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedEventHandler P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_SOUL_STONE_GACHA_CHOICE_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CHARACTER_ULTIMATE_CCompletedHandler stores the subscribers. The ULTIMATE_U event below
    /// has a distinct list.
    /// </summary>
    public event P_CHARACTER_ULTIMATE_CCompletedEventHandler P_CHARACTER_ULTIMATE_CCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_ULTIMATE_CCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_ULTIMATE_CCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_CHARACTER_ULTIMATE_UCompleted live in
    /// P_CHARACTER_ULTIMATE_UCompletedHandler. Removing from one ULTIMATE event leaves the other
    /// unchanged.
    /// </summary>
    public event P_CHARACTER_ULTIMATE_UCompletedEventHandler P_CHARACTER_ULTIMATE_UCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_ULTIMATE_UCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_ULTIMATE_UCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_NICK_NAME_CHECKCompletedHandler holds this event's list, written only under the Game
    /// instance lock.
    /// </summary>
    public event P_NICK_NAME_CHECKCompletedEventHandler P_NICK_NAME_CHECKCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_NICK_NAME_CHECKCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_NICK_NAME_CHECKCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_CHARACTER_PROHIBIT_SELLINGCompleted go into
    /// P_CHARACTER_PROHIBIT_SELLINGCompletedHandler, in the order they were added.
    /// </summary>
    public event P_CHARACTER_PROHIBIT_SELLINGCompletedEventHandler P_CHARACTER_PROHIBIT_SELLINGCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CHARACTER_PROHIBIT_SELLINGCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CHARACTER_PROHIBIT_SELLINGCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_PREMIUM_LUCKYBOX_STARTCompletedHandler keeps the start subscribers. The END and
    /// IMMEDIATE_END events below keep their own lists.
    /// </summary>
    public event P_PREMIUM_LUCKYBOX_STARTCompletedEventHandler P_PREMIUM_LUCKYBOX_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_PREMIUM_LUCKYBOX_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_PREMIUM_LUCKYBOX_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_PREMIUM_LUCKYBOX_ENDCompleted are stored in
    /// P_PREMIUM_LUCKYBOX_ENDCompletedHandler, independent of the IMMEDIATE_END event.
    /// </summary>
    public event P_PREMIUM_LUCKYBOX_ENDCompletedEventHandler P_PREMIUM_LUCKYBOX_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_PREMIUM_LUCKYBOX_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_PREMIUM_LUCKYBOX_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler holds this event's handlers. A caller
    /// listening for both end events must subscribe to each.
    /// </summary>
    public event P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedEventHandler P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_PREMIUM_LUCKYBOX_IMMEDIATE_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for ReadNoticeMessageInfoCompleted accumulate in
    /// ReadNoticeMessageInfoCompletedHandler under the shared instance lock.
    /// </summary>
    public event ReadNoticeMessageInfoCompletedEventHandler ReadNoticeMessageInfoCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            ReadNoticeMessageInfoCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            ReadNoticeMessageInfoCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CASTLE_DUNGEON_STARTCompletedHandler keeps the start subscribers. The castle END and
    /// REWARD events below each have their own field.
    /// </summary>
    public event P_CASTLE_DUNGEON_STARTCompletedEventHandler P_CASTLE_DUNGEON_STARTCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CASTLE_DUNGEON_STARTCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CASTLE_DUNGEON_STARTCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Subscribers to P_CASTLE_DUNGEON_ENDCompleted go into P_CASTLE_DUNGEON_ENDCompletedHandler,
    /// changed only by these two accessors.
    /// </summary>
    public event P_CASTLE_DUNGEON_ENDCompletedEventHandler P_CASTLE_DUNGEON_ENDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CASTLE_DUNGEON_ENDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CASTLE_DUNGEON_ENDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// P_CASTLE_DUNGEON_REWARDCompletedHandler holds this event's list. It becomes null again once
    /// every added handler has been removed.
    /// </summary>
    public event P_CASTLE_DUNGEON_REWARDCompletedEventHandler P_CASTLE_DUNGEON_REWARDCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_CASTLE_DUNGEON_REWARDCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_CASTLE_DUNGEON_REWARDCompletedHandler -= value;
        }
    }
    /// <summary>
    /// Handlers for P_MAIN_PARTY_CHAR_INFOS_RCompleted are kept in
    /// P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler, in subscription order.
    /// </summary>
    public event P_MAIN_PARTY_CHAR_INFOS_RCompletedEventHandler P_MAIN_PARTY_CHAR_INFOS_RCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            P_MAIN_PARTY_CHAR_INFOS_RCompletedHandler -= value;
        }
    }
    /// <summary>
    /// ReadTableSoulStoneHeroListCompletedHandler stores the subscribers for the last event in the
    /// class. Like every event above, it is guarded by the monitor of this Game instance.
    /// </summary>
    public event ReadTableSoulStoneHeroListCompletedEventHandler ReadTableSoulStoneHeroListCompleted {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        add {
            // The add waits if another thread is inside any Synchronized accessor of this same
            // object, then stores the combined list.
            ReadTableSoulStoneHeroListCompletedHandler += value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        remove {
            // Removing h from a list of h1, h, h2 leaves h1, h2, and the relative order of the
            // remaining handlers is kept.
            ReadTableSoulStoneHeroListCompletedHandler -= value;
        }
    }
}
