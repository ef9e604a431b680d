// Stand-in for the BulletML plugin's bullet behaviour: moves a pooled object along its BulletML bullet.
using UnityEngine;

namespace Pixelnest.BulletML
{
    /// <summary>
    /// Runs one BulletML frame per Update while time runs, then puts the object where the bullet is.
    /// </summary>
    public class BulletScript : MonoBehaviour
    {
        /// <summary>
        /// Set by the manager each time the object is handed out.
        /// </summary>
        public BulletObject bullet;

        void Update()
        {
            if (bullet == null || bullet.IsEnded || Time.deltaTime <= 0f)
            {
                return;
            }
            bullet.Update();
            if (!bullet.IsEnded)
            {
                transform.position = new Vector3(bullet.Position.x, bullet.Position.y, transform.position.z);
            }
        }

        /// <summary>
        /// Ends the bullet through the manager, which hands it back to the game once.
        /// </summary>
        public void RemoveBullet()
        {
            bullet?.Vanish();
        }
    }

    /// <summary>
    /// A bullet shown by a game object.
    /// </summary>
    public class BulletObject : BulletMLLib.Bullet
    {
        public BulletScript Parent;

        public BulletObject(BulletMLLib.IBulletManager manager) : base(manager)
        {
        }
    }
}
