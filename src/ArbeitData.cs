/*
 * One saved arbeit entry, kept in LocalDataManager's ArbeitInfo list.
 */
using System;

[Serializable]
public class ArbeitData {
	public int								Id;
	public DateTime							StartTime;
	public bool								Doing;
	public int								Count;
}
