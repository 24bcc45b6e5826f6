/*
 * Holds global tuning numbers as static fields and fills them from the Form/GlobalConfig XML
 * resource. ReadForm walks each record, takes its first child as a key and its third child as the
 * value text, and stores the value in the field that matches the key. Keys 1 to 41 follow the
 * order in which the fields are declared. Every field is 0 until ReadForm runs, and GameHelper
 * reads these fields for speeds, offsets and spawn chances, so ReadForm has to run first.
 */
using System.Collections;
using System.Security;
using UnityEngine;

public class GlobalForm
{
    public static float Platform_Scale_Min;
    /// <summary>
    /// Hard x bounds: GetXOffMin floors its result at the Min, and GetXOffMax caps its result at
    /// the Max.
    /// </summary>
    public static float Platform_X_Value_Min;
    public static float Platform_X_Value_Max;
    /// <summary>
    /// Base offsets at step 0. Each coefficient is added once per step in GetXOffMin or GetXOffMax.
    /// </summary>
    public static float Platform_X_Left_Offset_Min;
    public static float Platform_X_Right_Offset_Min;
    public static float Platform_X_Left_Offset_Coefficient;
    public static float Platform_X_Right_Offset_Coefficient;
    /// <summary>
    /// Read by IsMovingPlatform: a chance added per step, minus a chance per moving platform
    /// already counted.
    /// </summary>
    public static float Move_Platform_Step_Probability_Coefficient;
    public static float Move_Platform_Number_Probability_Coefficient;
    public static float Move_Platform_Distance_Max;
    public static float Move_Platform_Distance_Min;
    public static float Move_Platform_Distance_Coefficient;
    public static float Move_Platform_Speed_Min;
    public static float Move_Platform_Speed_Max;
    public static float Move_Platform_Idle_Time_Min;
    public static float Move_Platform_Idle_Time_Max;
    /// <summary>
    /// GetRoleSpeed starts from Min and caps at Max in every branch except the one for a flag below
    /// 1.
    /// </summary>
    public static float Role_Speed_Min;
    public static float Role_Speed_Max;
    /// <summary>
    /// The step count is divided by Speed_Step, and the quotient is scaled by the coefficient to
    /// give the speed increase.
    /// </summary>
    public static float Speed_Step;
    public static float Speed_Step_Coefficient;
    /// <summary>
    /// Coefficients for the perfect-point, thorn and crystal rolls. Setp is the per-step term, and
    /// Number is the term per existing count.
    /// </summary>
    public static float Perfect_Refresh_Setp_Probability_Coefficient;
    public static float Perfect_Refresh_Number_Probability_Coefficient;
    public static float Obstacle_Refresh_Setp_Probability_Coefficient;
    public static float Obstacle_Refresh_Number_Probability_Coefficient;
    /// <summary>
    /// Read with int.Parse, so a decimal value here throws. GetNextResizeStep treats Max as
    /// exclusive.
    /// </summary>
    public static int   Size_Reset_Random_Min;
    public static int   Size_Reset_Random_Max;
    public static float Crystal_Refresh_Setp_Probability_Coefficient;
    public static float Crystal_Refresh_Number_Probability_Coefficient;
    public static float Revive_CD;
    public static float Revive_Platform_Array_Number;
    public static float Revive_Times_Max;
    /// <summary>
    /// For the slow, speed-up, shield and big-size items, Parm_1 multiplies the steps past the
    /// item's threshold and Parm_2 multiplies how many of that item already exist.
    /// </summary>
    public static float Slow_Item_Parm_1;
    public static float Slow_Item_Parm_2;
    public static float Speed_Item_Parm_1;
    public static float Speed_Item_Parm_2;
    public static float Shield_Item_Parm_1;
    public static float Shield_Item_Parm_2;
    public static float Auto_Jump_Item_Parm_1;
    public static float Auto_Jump_Item_Parm_2;
    public static float Big_Size_Item_Parm_1;
    public static float Big_Size_Item_Parm_2;

    public static void ReadForm()
    {
        // Util.LoadResource and Util.LoadXML produce a SecurityElement tree, and each child of its
        // root is one config record.
        SecurityElement root = Util.LoadXML(Util.LoadResource("Form/GlobalConfig"));
        foreach (SecurityElement config in root.Children)
        {
            ArrayList list = config.Children;
            // Key and value are found by position, and child 1 of each record is skipped, so the
            // column order in the file matters.
            string key = ((SecurityElement)list[0]).Text;
            string content = ((SecurityElement)list[2]).Text;

            // Keys are compared as text, so "01", " 1" or any key above 41 matches nothing and is
            // ignored. A repeated key overwrites the earlier value.
            if (key == "1")
            {
                // float.Parse uses the current culture. A malformed value throws and leaves every
                // later record unread.
                Platform_Scale_Min = float.Parse(content);
            }
            else if (key== "2")
            {
                Platform_X_Value_Min = float.Parse(content);
            }
            else if (key == "3")
            {
                Platform_X_Value_Max = float.Parse(content);
            }
            else if (key == "4")
            {
                Platform_X_Left_Offset_Min = float.Parse(content);
            }
            else if (key == "5")
            {
                Platform_X_Right_Offset_Min = float.Parse(content);
            }
            else if (key == "6")
            {
                Platform_X_Left_Offset_Coefficient = float.Parse(content);
            }
            else if (key == "7")
            {
                Platform_X_Right_Offset_Coefficient = float.Parse(content);
            }
            else if (key== "8")
            {
                Move_Platform_Step_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "9")
            {
                Move_Platform_Number_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "10")
            {
                Move_Platform_Distance_Max = float.Parse(content);
            }
            else if (key == "11")
            {
                Move_Platform_Distance_Min = float.Parse(content);
            }
            else if (key == "12")
            {
                Move_Platform_Distance_Coefficient = float.Parse(content);
            }
            else if (key == "13")
            {
                Move_Platform_Speed_Min = float.Parse(content);
            }
            else if (key == "14")
            {
                Move_Platform_Speed_Max = float.Parse(content);
            }
            else if (key == "15")
            {
                Move_Platform_Idle_Time_Min = float.Parse(content);
            }
            else if (key == "16")
            {
                Move_Platform_Idle_Time_Max = float.Parse(content);
            }
            else if (key == "17")
            {
                Role_Speed_Min = float.Parse(content);
            }
            else if (key == "18")
            {
                Role_Speed_Max = float.Parse(content);
            }
            else if (key == "19")
            {
                Speed_Step = float.Parse(content);
            }
            else if (key == "20")
            {
                Speed_Step_Coefficient = float.Parse(content);
            }
            else if (key == "21")
            {
                Perfect_Refresh_Setp_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "22")
            {
                Perfect_Refresh_Number_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "23")
            {
                Obstacle_Refresh_Setp_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "24")
            {
                Obstacle_Refresh_Number_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "25")
            {
                Size_Reset_Random_Min = int.Parse(content);
            }
            else if (key == "26")
            {
                Size_Reset_Random_Max = int.Parse(content);
            }
            else if (key == "27")
            {
                Crystal_Refresh_Setp_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "28")
            {
                Crystal_Refresh_Number_Probability_Coefficient = float.Parse(content);
            }
            else if (key == "29")
            {
                Revive_CD = float.Parse(content);
            }
            else if (key == "30")
            {
                Revive_Platform_Array_Number = float.Parse(content);
            }
            else if (key == "31")
            {
                Revive_Times_Max = float.Parse(content);
            }
            else if (key == "32")
            {
                Slow_Item_Parm_1 = float.Parse(content);
            }
            else if (key == "33")
            {
                Slow_Item_Parm_2 = float.Parse(content);
            }
            else if (key == "34")
            {
                Speed_Item_Parm_1 = float.Parse(content);
            }
            else if (key == "35")
            {
                Speed_Item_Parm_2 = float.Parse(content);
            }
            else if (key == "36")
            {
                Shield_Item_Parm_1 = float.Parse(content);
            }
            else if (key == "37")
            {
                Shield_Item_Parm_2 = float.Parse(content);
            }
            else if (key == "38")
            {
                Auto_Jump_Item_Parm_1 = float.Parse(content);
            }
            else if (key == "39")
            {
                Auto_Jump_Item_Parm_2 = float.Parse(content);
            }
            else if (key == "40")
            {
                Big_Size_Item_Parm_1 = float.Parse(content);
            }
            else if (key == "41")
            {
                Big_Size_Item_Parm_2 = float.Parse(content);
            }
        }
    }
}
