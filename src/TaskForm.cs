/*
 * Loads the Form/TaskForm XML into a dictionary of TaskInfo records keyed by id. Each record holds
 * an icon, a shop item type, an unlock type with its parameter, and a description. The loader also
 * remembers the id of the last record it read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;
public class TaskInfo
{
    public int id;//ID
    public string icon;//图标
    public ShopItemType shopType;//商店类型
    public UnlockType type;//解锁类型
    public int parm;//解锁参数
    public string desc;//描述
}

public class TaskForm 
{
	public static Dictionary<int, TaskInfo> mTaskDict;
    /// <summary>
    /// Holds the id of the last record in file order, which is not necessarily the largest id. It
    /// is never reset, so an empty file leaves the previous value in place.
    /// </summary>
    public static int LastTaskID;
	
	public static void ReadForm()
    {
        mTaskDict = new Dictionary<int, TaskInfo>();
        SecurityElement root = Util.LoadXML(Util.LoadResource("Form/TaskForm"));
        foreach (SecurityElement config in root.Children)
        {
            ArrayList list = config.Children;
            string id = ((SecurityElement)list[0]).Text;
            string icon = ((SecurityElement)list[1]).Text;
            string shoptype = ((SecurityElement)list[2]).Text;
            string unlock_type = ((SecurityElement)list[3]).Text;
            string unlock_parm = ((SecurityElement)list[4]).Text;
            string desc = ((SecurityElement)list[5]).Text;

            TaskInfo info = new TaskInfo();
            info.id = int.Parse(id);
            info.icon = icon;
            // Both enum fields are cast from numbers without checking for a defined value.
            info.shopType = (ShopItemType)(int.Parse(shoptype));
            info.type = (UnlockType)(int.Parse(unlock_type));
            info.parm = int.Parse(unlock_parm);
            info.desc = desc;
            mTaskDict.Add(info.id, info);
            LastTaskID = info.id;
        }
    }

    //获取一条数据
    public static TaskInfo GetTaskInfoByID(int id)
    {
        // Returns null when the id is absent.
        if (mTaskDict.ContainsKey(id))
        {
            return mTaskDict[id];
        } 
        return null;
    }
}
