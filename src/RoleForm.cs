/*
 * Loads the Form/RoleForm XML into a dictionary of ItemInfo records keyed by id, using the same
 * six-column layout and parsing as PlatformForm.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security;
using UnityEngine;

public class RoleForm 
{
	public static Dictionary<int, ItemInfo> mRoleDict;
	
	public static void ReadForm()
    {
        // Replaced on every call. A repeated id makes Add throw, and a non-numeric id, type or
        // parameter makes int.Parse throw.
        mRoleDict = new Dictionary<int, ItemInfo>();
        SecurityElement root = Util.LoadXML(Util.LoadResource("Form/RoleForm"));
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
            info.type = (UnlockType)(int.Parse(unlock_type));
            info.parm = int.Parse(unlock_parm);
            info.desc = desc;
            mRoleDict.Add(info.id, info);
        }
    }

    //获取一条数据
    public static ItemInfo GetRoleInfoByID(int id)
    {
        // Returns null for an unknown id.
        if (mRoleDict.ContainsKey(id))
        {
            return mRoleDict[id];
        } 
        return null;
    }
}
