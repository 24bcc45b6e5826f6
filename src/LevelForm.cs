/*
 * Loads the Form/InitialLevel XML into a dictionary of StepInfo records keyed by id, each holding
 * an item type and an x-offset range. It also answers lookups by id and reports how many records
 * there are.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
public class StepInfo
{
    public int id;//ID
    public ItemType type;//道具类型
    public float xOffsetMin; //最小x偏移值
    public float xOffsetMax; //最大x偏移值
}

public class LevelForm 
{
	public static Dictionary<int, StepInfo> mLevelDict;
	
	public static void ReadForm()
    {
        // Each call rebuilds the dictionary from scratch, and a repeated id in the file makes Add
        // throw.
        mLevelDict = new Dictionary<int, StepInfo>();
        SecurityElement root = Util.LoadXML(Util.LoadResource("Form/InitialLevel"));
        foreach (SecurityElement config in root.Children)
        {
            ArrayList list = config.Children;
            string id = ((SecurityElement)list[0]).Text;
            string type = ((SecurityElement)list[1]).Text;
            string minoffset = ((SecurityElement)list[2]).Text;
            string maxoffset = ((SecurityElement)list[3]).Text;

            StepInfo info = new StepInfo();
            info.id = int.Parse(id);
            // Any integer is cast to ItemType without a check.
            info.type = (ItemType)(int.Parse(type));
            info.xOffsetMin = float.Parse(minoffset);
            info.xOffsetMax = float.Parse(maxoffset);
            mLevelDict.Add(info.id, info);
        }
    }

    //获取一条数据
    public static StepInfo GetStepInfoByID(int id)
    {
        // Returns null for an unknown id, so callers must check the result.
        if (mLevelDict.ContainsKey(id))
        {
            return mLevelDict[id];
        } 
        return null;
    }
    //获取总数
    public static int GetStepCount()
    {
        // Throws if ReadForm has not run, because the dictionary is still null.
        return mLevelDict.Count;
    }
}
