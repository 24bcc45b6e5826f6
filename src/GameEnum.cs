/*
 * The game's enums. The forms' int columns hold these values.
 */
public enum EventEnum
{
	Revive,
	Restart,
	OpenSetMenu,
	CloseSetMenu,
	RefreshSetMenu,
	SelectRole,
	SelectPlatform,
}

/// <summary>
/// GameManager.OnRevive counts Finished and Skipped as a revive; Failed and NoReady end the run.
/// </summary>
public enum AdResult
{
	Finished,
	Skipped,
	Failed,
	NoReady,
}

public enum UnlockType
{
	Non,
	Login,
	BestScore,
	PlayGame,
	Buy,
}

public enum ShopItemType
{
	Role,
	Platform,
}

/// <summary>
/// Program sets each start button's YMoveDis to 150 × (value + 1): Ads 150, Shake 300, Voice 450.
/// </summary>
public enum ActionButtonType
{
	Ads,
	Shake,
	Voice,
}

public enum BuffType
{
	AutoJump,
	Shield,
	Slow,
	SpeedUp,
}

public enum ItemType
{
	None,
	Thorns,
	Perfect,
	Diamond,
	Resize,
	Slow,
	SpeedUp,
	Shield,
	BigSize,
}
