/*
 * Loads the Form/PlatformForm XML into a dictionary of ItemInfo records keyed by id. Each record
 * holds icon and model strings, an unlock type with its integer parameter, and a description.
 * RoleForm fills the same ItemInfo type.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
public class ItemInfo
{
    public int id;//ID
    public string icon;//图标
    public string model;//模型
    public UnlockType type;//解锁类型
    public int parm;//解锁参数
    public string desc;//描述
}

public class PlatformForm 
{
	public static Dictionary<int, ItemInfo> mPlatformDict;
	
	public static void ReadForm()
    {
        // Rebuilt on each call. The six columns are read by position, and a repeated id makes Add
        // throw.
        mPlatformDict = new Dictionary<int, ItemInfo>();
        SecurityElement root = Util.LoadXML(Util.LoadResource("Form/PlatformForm"));
        foreach (SecurityElement config in root.Children)
        {
            ArrayList list = config.Children;
            string id = ((SecurityElement)list[0]).Text;
            string icon = ((SecurityElement)list[1]).Text;
            string model = ((SecurityElement)list[2]).Text;
            string unlock_type = ((SecurityElement)list[3]).Text;
            string unlock_parm = ((SecurityElement)list[4]).Text;
            string desc = ((SecurityElement)list[5]).Text;

            ItemInfo info = new ItemInfo();
            info.id = int.Parse(id);
            info.icon = icon;
            info.model = model;
            // The unlock type is cast from its number without checking that it is a defined
            // UnlockType.
            info.type = (UnlockType)(int.Parse(unlock_type));
            info.parm = int.Parse(unlock_parm);
            info.desc = desc;
            mPlatformDict.Add(info.id, info);
        }
    }

    //获取一条数据
    public static ItemInfo GetPlatformInfoByID(int id)
    {
        // Returns null for a missing id, and throws a NullReferenceException if ReadForm has not
        // run yet.
        if (mPlatformDict.ContainsKey(id))
        {
            return mPlatformDict[id];
        } 
        return null;
    }
}
