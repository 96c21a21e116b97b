/*
 * Arena tag mode level, inheriting all its behaviour from Level.
 */
using UnityEngine;
using LibDarkFantasy;

public class Level_ArenaTagMode : Level
{
}
