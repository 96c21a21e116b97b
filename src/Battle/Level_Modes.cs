/// <summary>
/// The tutorial stage: a stage level that screens tell apart by its type.
/// </summary>
public class Level_Tutorial : Level
{
}

/// <summary>
/// A match against a friend's team: like the arena, heroes fight without their event and status
/// bonus skills.
/// </summary>
public class Level_FriendMatch : Level
{
}
