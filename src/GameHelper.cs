/*
 * Turns the run's step count and the per-kind spawn counters held in GameManager into gameplay
 * decisions, using tuning values that GlobalForm loads. One method turns the current run speed
 * into half the time needed to cover GameManager.zDistance. Two give an x-offset range that widens
 * with steps but stays inside fixed bounds. The rest roll Random.Range against a chance that grows
 * with steps and shrinks with how many of that kind already exist. GetNextResizeStep writes
 * GameManager.mNextResizeItemStep, which IsSpawnResize and IsMovingPlatform then read.
 */
using UnityEngine;

public class GameHelper
{
    /// <summary>
    /// Public static rather than const, so any code can change these at runtime.
    /// </summary>
    public static int ComboMax = 8;
    public static int AutoJumpStepMax = 10;
    public static int NoAdsTimes = 6;

    //获取角色速度 flag: 0 = slow 1 = normal n = speed up
    public static float GetRoleSpeed(float flag)
    {
        // Auto-jump takes precedence over flag; any flag below 1, including 0, keeps this base
        // speed, which is not passed through the Max cap.
        float roleSpeed = GlobalForm.Role_Speed_Min; //普通速度

        if (GameManager.mAutoJumpSteps > 0)
        {
            // Speed grows linearly with steps, and Speed_Step is a float, so the division is not
            // truncated. Example: Min 5, 20 steps, Speed_Step 10 and coefficient 0.5 give
            // 5*(1+2*0.5)=10, which becomes 40 here before the cap.
            roleSpeed = GlobalForm.Role_Speed_Min * (1 + GameManager.mSteps / GlobalForm.Speed_Step * GlobalForm.Speed_Step_Coefficient);
            roleSpeed *= 4f; //自动跳加速跑
            roleSpeed = Mathf.Min(roleSpeed, GlobalForm.Role_Speed_Max); //速度不能超过最大速度
        }
        else if (flag == 1)
        {
            //普通速度跑动
            roleSpeed = GlobalForm.Role_Speed_Min * (1 + GameManager.mSteps / GlobalForm.Speed_Step * GlobalForm.Speed_Step_Coefficient);
            roleSpeed = Mathf.Min(roleSpeed, GlobalForm.Role_Speed_Max); //速度不能超过最大速度
        }
        else if (flag > 1)
        {
            //加速跑动
            roleSpeed = GlobalForm.Role_Speed_Min * (1 + GameManager.mSteps / GlobalForm.Speed_Step * GlobalForm.Speed_Step_Coefficient);
            roleSpeed *= flag;
            roleSpeed = Mathf.Min(roleSpeed, GlobalForm.Role_Speed_Max); //速度不能超过最大速度
        }

        // The result is a time, not a speed: half of zDistance over speed, so zDistance 10 at
        // speed 10 returns 0.5.
        float duration = GameManager.zDistance / roleSpeed;
        return duration * 0.5f;
    }

    //获取x偏移值最小值
    public static float GetXOffMin()
    {
        // Moves with steps by the coefficient, but Max never lets it drop below
        // Platform_X_Value_Min.
        float xOffMin = GlobalForm.Platform_X_Left_Offset_Min + GameManager.mSteps * GlobalForm.Platform_X_Left_Offset_Coefficient;
        xOffMin = Mathf.Max(xOffMin, GlobalForm.Platform_X_Value_Min);
        return xOffMin;
    }

    //获取x偏移值最大值
    public static float GetXOffMax()
    {
        // Moves with steps by the coefficient, but Min never lets it exceed Platform_X_Value_Max.
        float xOffMax = GlobalForm.Platform_X_Right_Offset_Min + GameManager.mSteps * GlobalForm.Platform_X_Right_Offset_Coefficient;
        xOffMax = Mathf.Min(xOffMax, GlobalForm.Platform_X_Value_Max);
        return xOffMax;
    }

    //荆棘是否刷新
    public static bool IsSpawnThorns()
    {
        float rand = Random.Range(0f, 1f);
        // The chance is the step term minus the per-thorn term, e.g. 50 steps at 0.01 minus 2
        // thorns at 0.1 gives 0.3. A negative value means no spawn, and 1 or more means a spawn
        // every time.
        float probability = GameManager.mSteps * GlobalForm.Obstacle_Refresh_Setp_Probability_Coefficient - GameManager.mThornsCount * GlobalForm.Obstacle_Refresh_Number_Probability_Coefficient;
        if (rand <= probability)
            return true;
        return false;
    }

    //中心点是否刷新
    public static bool IsSpawnPerfect()
    {
        float rand = Random.Range(0f, 1f);
        // Same step-minus-count rule as IsSpawnThorns, using the perfect-point counter.
        float probability = GameManager.mSteps * GlobalForm.Perfect_Refresh_Setp_Probability_Coefficient - GameManager.mPerfectCount * GlobalForm.Perfect_Refresh_Number_Probability_Coefficient;
        if (rand <= probability)
            return true;
        return false;
    }

    //宝石是否刷新
    public static bool IsSpawnDiamond()
    {
        float rand = Random.Range(0f, 1f);
        // Same rule again, using the diamond counter and the crystal coefficients.
        float probability = GameManager.mSteps * GlobalForm.Crystal_Refresh_Setp_Probability_Coefficient - GameManager.mDiamondCount * GlobalForm.Crystal_Refresh_Number_Probability_Coefficient;
        if (rand <= probability)
            return true;
        return false;
    }

    //重置角色尺寸
    public static bool IsSpawnResize(int idx)
    {
        // True only on the exact platform index last chosen by GetNextResizeStep.
        return idx == GameManager.mNextResizeItemStep;
    }

    //计算下一个重置角色尺寸的步数
    public static void GetNextResizeStep()
    {
        // The integer Random.Range excludes its max, so Min 5 and Max 10 put the next resize 5 to
        // 9 platforms past Platform.Index.
        int step = Random.Range(GlobalForm.Size_Reset_Random_Min, GlobalForm.Size_Reset_Random_Max);
        GameManager.mNextResizeItemStep = Platform.Index + step;
    }

    //是否是移动平台
    public static bool IsMovingPlatform()
    {
        float rand = Random.Range(0f, 1f);
        float probability = GameManager.mSteps * GlobalForm.Move_Platform_Step_Probability_Coefficient - GameManager.mMovePlatformCount * GlobalForm.Move_Platform_Number_Probability_Coefficient;
        if (rand > probability)
            return false;
        // A platform chosen for the resize item is never made to move, even when the roll passes.
        if (Platform.Index == GameManager.mNextResizeItemStep)
            return false;
        return true;
    }

    //是否要刷新减速道具
    public static bool IsSpawnSlowItem()
    {
        float rand = Random.Range(0f, 1f);
        // The step term is negative before step 100 and the clamp turns it into 0, so this item
        // only becomes likely after step 100.
        float probability = (GameManager.mSteps - 100) * GlobalForm.Slow_Item_Parm_1 - GameManager.mSlowCount * GlobalForm.Slow_Item_Parm_2;
        probability = Mathf.Max(0, probability);
        if (rand <= probability)
            return true;
        return false;
    }

    //是否要刷新加速道具
    public static bool IsSpawnSpeedUpItem()
    {
        float rand = Random.Range(0f, 1f);
        // Uses the same step threshold of 100 as the slow item.
        float probability = (GameManager.mSteps - 100) * GlobalForm.Speed_Item_Parm_1 - GameManager.mSpeedCount * GlobalForm.Speed_Item_Parm_2;
        probability = Mathf.Max(0, probability);
        if (rand <= probability)
            return true;
        return false;
    }

    //是否要刷新护盾道具
    public static bool IsSpawnShieldItem()
    {
        float rand = Random.Range(0f, 1f);
        // Same clamped rule, with the step threshold at 20.
        float probability = (GameManager.mSteps - 20) * GlobalForm.Shield_Item_Parm_1 - GameManager.mShieldCount * GlobalForm.Shield_Item_Parm_2;
        probability = Mathf.Max(0, probability);
        if (rand <= probability)
            return true;
        return false;
    }

    //是否要刷新大尺寸道具
    public static bool IsSpawnBigSizeItem()
    {
        float rand = Random.Range(0f, 1f);
        // Same clamped rule, with the step threshold at 50.
        float probability = (GameManager.mSteps - 50) * GlobalForm.Big_Size_Item_Parm_1 - GameManager.mBigSizeCount * GlobalForm.Big_Size_Item_Parm_2;
        probability = Mathf.Max(0, probability);
        if (rand <= probability)
            return true;
        return false;
    }
}
