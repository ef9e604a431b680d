/*
 * Declares four enumerations with fixed integer values: node names numbered 0 to 20, node kinds, a
 * pattern orientation whose none value is 2, and a three-state run status.
 */
namespace BulletMLLib
{
    public enum ENodeName
    {
        bullet = 0,
        action = 1,
        fire = 2,
        changeDirection = 3,
        changeSpeed = 4,
        accel = 5,
        wait = 6,
        repeat = 7,
        bulletRef = 8,
        actionRef = 9,
        fireRef = 10,
        vanish = 11,
        horizontal = 12,
        vertical = 13,
        term = 14,
        times = 15,
        direction = 16,
        speed = 17,
        param = 18,
        bulletml = 19,
        trigger = 20,
    }

    public enum ENodeType
    {
        none = 0,
        aim = 1,
        absolute = 2,
        relative = 3,
        sequence = 4,
    }

    /// <summary>
    /// Because none is 2 here, default(EPatternType) is vertical, not none, while ENodeType
    /// defaults to none.
    /// </summary>
    public enum EPatternType
    {
        vertical = 0,
        horizontal = 1,
        none = 2,
    }

    public enum ERunStatus
    {
        Continue = 0,
        End = 1,
        Stop = 2,
    }
}
