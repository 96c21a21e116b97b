/*
 * A tutorial step record linking an event group to an event key to call, gated by two history
 * keys.
 */
using System;
using GameKernel;


public class Record_TutorialStep : IRecord
{
	public readonly int Index;
	public readonly string EventGroup;
	public readonly string CallEventKey;
	public readonly string CheckTrue;
	public readonly string CheckFalse;
}
