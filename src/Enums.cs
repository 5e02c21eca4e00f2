// The game's own enums and constant sets.

/// <summary>What the scene is showing / doing (Config.mode).</summary>
public enum StageMode
{
    MODE_NULL,
    MODE_NORMAL,
    MODE_BUILDER,
    MODE_DEPLOY,
    MODE_EDITOR,
    MODE_PVE_EDITOR = MODE_EDITOR,
    MODE_EDITOR_NORMAL,
    MODE_USER_VIEW,
    MODE_FRIEND_VIEW,
    MODE_FRIEND_TRAINING,
    MODE_PVP_PREVIEW,
    MODE_PVP_BATTLE,
    MODE_PVE_PREVIEW,
    MODE_PVE_BATTLE,
    MODE_REPLAY
}

/// <summary>
/// Placement flags for Field.add_object/can_place. The default 0 is the full check (build zone and
/// free cells); CHECH_PLAY_ZONE checks the play area; any other flag skips the zone checks.
/// </summary>
public enum AddObjectDlag
{
    CHECH_BUILD_ZONE = 1,
    CHECH_PLAY_ZONE = 2,
    FORCE_ADD = 4
}

/// <summary>Where a unit is in its path search.</summary>
public enum PathPhase
{
    IDLE,
    SEARCH_PATH,
    SEARCH_WALLS,
    TEST_PATH
}

public enum TooltipType
{
    String,
    ScrollDescription
}

/// <summary>Keys of DialogList.</summary>
public enum DialogType
{
    BUY_MANY_DIALOG,
    BUY_INVENTORY_SLOTS_DIALOG,
    // Its only callers confirm an inventory slot purchase (with the slot "key"): DialogList's BuyInventoryDialog.
    BUY_CONFIRM = BUY_INVENTORY_SLOTS_DIALOG
}

/// <summary>Object target masks returned by object_mask (see ObjectsInRadiusManager.TARGET_*).</summary>
public enum GameLayers
{
    BUILDING = ObjectsInRadiusManager.TARGET_ALLY_BUILDING,
    LAYERSET_DAMAGEABLE = ObjectsInRadiusManager.TARGET_ENEMY_BUILDINS | ObjectsInRadiusManager.TARGET_ENEMY_TURRET
}

/// <summary>Player colour slots: 0 the attacker, 1 the base owner.</summary>
public enum TeamColor
{
    Red = 0,
    Blue = 1
}

/// <summary>Music sets by scene.</summary>
public enum SoundModes
{
    Main_Building,
    PVP,
    PVE
}

/// <summary>Object owner index: 1 is the owner of the base on the field.</summary>
public enum PlayerType
{
    Me = 1
}

/// <summary>User role bits (User.role), next to User.ROLE_TESTER and ROLE_MODERATOR.</summary>
public static class Role
{
    public const int role_dev = 4;
}

/// <summary>Config.mode value of the level editor.</summary>
public static class RUNNING_MODE
{
    public const StageMode EDITOR = StageMode.MODE_EDITOR;
}

public static class Configuration
{
    public enum AppMode
    {
        DEVELOP = (int)StageMode.MODE_EDITOR
    }
}

/// <summary>Replay event types under the names skills use (see ReplayEvent.TYPE_*).</summary>
public static class ReplayEventType
{
    public const sbyte use_skill = ReplayEvent.TYPE_USE_SKILL;
    public const sbyte use_skill_point = ReplayEvent.TYPE_INIT;
}

/// <summary>How IconInstaller fits a loaded icon to its widget.</summary>
public enum ScaleMode
{
    PIXEL_PERFECT,
    SCALE,
    RELATIVE_WIDTH,
    RELATIVE_HEIGHT
}

public static class ActiveSkillBase
{
    public enum EffectTargetType
    {
        Player = ObjectsInRadiusManager.TARGET_ME
    }
}
