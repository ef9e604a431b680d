/*
 * Declares float and Vector2 delegate types plus a static GameDifficulty delegate field, null
 * until assigned.
 */
using UnityEngine;

namespace BulletMLLib
{
    public delegate float FloatDelegate();

    public delegate Vector2 PositionDelegate();

    public static class GameManager
    {
        public static FloatDelegate GameDifficulty;
    }
}
