using System;

/// <summary>
/// Marks a component as a UI effect (a tween played on a screen's widgets).
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class UIEffectsAttribute : Attribute
{
}
