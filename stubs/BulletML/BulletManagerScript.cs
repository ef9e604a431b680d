// Stand-in for the BulletML plugin's bullet manager: the bullet bank, the spawn and destroy hooks and the player's position for aimed fire.
using System;
using System.Collections.Generic;
using UnityEngine;
using BulletMLLib;

namespace Pixelnest.BulletML
{
    /// <summary>
    /// BulletML bullets labelled name are shown with prefab.
    /// </summary>
    [Serializable]
    public class BulletBankEntry
    {
        public string name;
        public GameObject prefab;
    }

    [Serializable]
    public class BulletBank
    {
        public List<BulletBankEntry> bullets = new List<BulletBankEntry>();
    }

    /// <summary>
    /// One per scene; the sources find it. The game fills the three hooks.
    /// </summary>
    public class BulletManagerScript : MonoBehaviour, IBulletManager
    {
        public BulletBank bulletBank = new BulletBank();

        /// <summary>
        /// Gets the bullet and the bank prefab's name; returns the active object that shows it.
        /// </summary>
        public Func<BulletObject, string, BulletScript> OnBulletSpawned;

        /// <summary>
        /// Called once for each bullet that vanishes or is removed.
        /// </summary>
        public Action<Bullet> OnBulletDestroyed;

        /// <summary>
        /// Gets the aiming bullet; returns where aimed bullets go.
        /// </summary>
        public Func<Bullet, Vector3> GetPlayerPosition;

        /// <summary>
        /// Uses the bank entry named label, else the first entry.
        /// </summary>
        public Bullet CreateBullet(Bullet parent, string label)
        {
            BulletBankEntry entry = bulletBank.bullets.Find(e => e.name == label) ?? bulletBank.bullets[0];
            var bullet = new BulletObject(this) { Position = parent.Position };
            bullet.Parent = OnBulletSpawned(bullet, entry.prefab.name);
            bullet.Parent.bullet = bullet;
            bullet.Parent.transform.position = parent.Position;
            return bullet;
        }

        public Vector2 PlayerPosition(Bullet bullet)
        {
            return GetPlayerPosition(bullet);
        }

        public void RemoveBullet(Bullet bullet)
        {
            if (bullet.IsEnded)
            {
                return;
            }
            bullet.IsEnded = true;
            OnBulletDestroyed?.Invoke(bullet);
        }
    }
}
