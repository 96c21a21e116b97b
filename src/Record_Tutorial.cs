/*
 * A tutorial table record: index, action key, progress flag and next index, plus behaviours naming
 * a dialog, a wait target and a time-stop flag.
 */
using System;
using GameKernel;


public class Record_Tutorial : IRecord
{
	public readonly int Index;
	public readonly string ActionKey;
	public Behaviour[] behaviours;
	public readonly bool SaveProgress;
	public readonly int NextIndex;
	
	public class Behaviour
	{
		public readonly string DialogPrefab;
		public readonly string DialogStringKey;
		public readonly string WaitWidget;
		public readonly string WaitUserActionKey;
		public readonly bool StopTime;
	}
}
