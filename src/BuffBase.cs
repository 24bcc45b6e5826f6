/*
 * Holds a buff's type and remaining time taken from a BuffInfo. Init must run first. Update counts
 * the time down by elapsed seconds, possibly below zero, and Refresh restores the full duration.
 */
using UnityEngine;

public class BuffBase {
	protected BuffInfo mBuffInfo;
	protected float mTakeTime;
	public BuffType mType;
	
	public void Init(BuffInfo info){
		mBuffInfo = info;
		mTakeTime = mBuffInfo.duration;
		mType = mBuffInfo.type;
	}

	public virtual void Attach(GameObject o)
	{

	}

	public virtual void Update(float deltaTime){
		mTakeTime -= deltaTime;
	}

	public virtual void Refresh(){
		mTakeTime = mBuffInfo.duration;
	}

	public virtual void Remove(GameObject o){
		
	}
}
