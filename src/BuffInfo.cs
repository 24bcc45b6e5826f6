/*
 * Holds one buff's settings; BuffBase.Init copies its duration and type.
 */
using UnityEngine;

public class BuffInfo {
	public int id;
	public BuffType type;
	public float parm;
	public float duration;
	public string effect;
	
}
