/*
 * Adds no members to TweenAlpha; only the UIEffects attribute differs.
 */
using UnityEngine;

[UIEffects]
public class UIEffectAlpha: TweenAlpha
{
}
