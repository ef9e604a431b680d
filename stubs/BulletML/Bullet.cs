// Stand-in for BulletMLLib's bullet and action runner: runs the BulletML elements the game's patterns use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Equationator;

namespace BulletMLLib
{
    /// <summary>
    /// What a bullet needs from the scene: new bullets, the player's position and removal.
    /// </summary>
    public interface IBulletManager
    {
        /// <summary>
        /// Makes a bullet at the parent's position; label picks its look.
        /// </summary>
        Bullet CreateBullet(Bullet parent, string label);

        Vector2 PlayerPosition(Bullet bullet);

        /// <summary>
        /// Ends the bullet; does nothing if it has already ended.
        /// </summary>
        void RemoveBullet(Bullet bullet);
    }

    /// <summary>
    /// A BulletML bullet: it flies Speed along Direction (degrees, 0 is up, clockwise) and runs its
    /// actions, one frame per Update.
    /// </summary>
    public class Bullet
    {
        /// <summary>
        /// World units per frame at speed 1: a 17.8 unit wide screen takes 100 frames (2 s).
        /// </summary>
        public const float SpeedScale = 0.178f;

        public Vector2 Position;
        public float Direction;
        public float Speed;

        /// <summary>
        /// True once the bullet has vanished or was removed.
        /// </summary>
        public bool IsEnded;

        /// <summary>
        /// The bulletml root element, where references find their labels.
        /// </summary>
        public XElement Pattern;

        readonly IBulletManager manager;
        readonly List<IEnumerator> tasks = new List<IEnumerator>();
        float lastDirection;
        float lastSpeed = 1f;

        public Bullet(IBulletManager manager)
        {
            this.manager = manager;
        }

        /// <summary>
        /// True when the bullet has ended or all its actions have run out.
        /// </summary>
        public bool Finished
        {
            get { return IsEnded || tasks.Count == 0; }
        }

        /// <summary>
        /// Runs an action or actionRef from the next Update on.
        /// </summary>
        public void StartAction(XElement action, float[] args)
        {
            tasks.Add(RunAction(action, args));
        }

        /// <summary>
        /// One frame: every action runs up to its next wait, then the bullet moves.
        /// </summary>
        public void Update()
        {
            tasks.RemoveAll(task => IsEnded || !task.MoveNext());
            float angle = Direction * Mathf.Deg2Rad;
            Position += new Vector2(Mathf.Sin(angle), Mathf.Cos(angle)) * (Speed * SpeedScale);
        }

        public void Vanish()
        {
            manager.RemoveBullet(this);
        }

        /// <summary>
        /// Yields once per frame of wait.
        /// </summary>
        IEnumerator RunAction(XElement action, float[] args)
        {
            (action, args) = Resolve(action, args);
            foreach (XElement node in action.Elements())
            {
                switch (Enum.Parse<ENodeName>(node.Name.LocalName))
                {
                    case ENodeName.action:
                    case ENodeName.actionRef:
                        for (IEnumerator sub = RunAction(node, args); sub.MoveNext();) yield return null;
                        break;
                    case ENodeName.repeat:
                        int times = (int)Eval(Child(node, ENodeName.times), args);
                        XElement body = Child(node, ENodeName.action) ?? Child(node, ENodeName.actionRef);
                        for (int i = 0; i < times; i++)
                        {
                            for (IEnumerator sub = RunAction(body, args); sub.MoveNext();) yield return null;
                        }
                        break;
                    case ENodeName.wait:
                        for (int i = (int)Eval(node, args); i > 0; i--) yield return null;
                        break;
                    case ENodeName.fire:
                    case ENodeName.fireRef:
                        Fire(node, args);
                        break;
                    case ENodeName.vanish:
                        Vanish();
                        yield break;
                }
            }
        }

        void Fire(XElement node, float[] args)
        {
            (XElement fire, float[] fireArgs) = Resolve(node, args);
            (XElement bullet, float[] bulletArgs) = Resolve(Child(fire, ENodeName.bullet) ?? Child(fire, ENodeName.bulletRef), fireArgs);

            Setting(ENodeName.direction, fire, fireArgs, bullet, bulletArgs, out ENodeType type, out float value);
            float direction = type == ENodeType.absolute ? value
                : type == ENodeType.relative ? Direction + value
                : type == ENodeType.sequence ? lastDirection + value
                : AimDirection() + value;

            bool hasSpeed = Setting(ENodeName.speed, fire, fireArgs, bullet, bulletArgs, out type, out value);
            float speed = !hasSpeed ? 1f
                : type == ENodeType.relative ? Speed + value
                : type == ENodeType.sequence ? lastSpeed + value
                : value;

            Bullet shot = manager.CreateBullet(this, (string)bullet.Attribute("label"));
            shot.Pattern = Pattern;
            shot.Direction = lastDirection = direction;
            shot.Speed = lastSpeed = speed;
            foreach (XElement action in bullet.Elements())
            {
                if (action.Name.LocalName == nameof(ENodeName.action) || action.Name.LocalName == nameof(ENodeName.actionRef))
                {
                    shot.StartAction(action, bulletArgs);
                }
            }
        }

        float AimDirection()
        {
            Vector2 to = manager.PlayerPosition(this) - Position;
            return Mathf.Atan2(to.x, to.y) * Mathf.Rad2Deg;
        }

        /// <summary>
        /// Reads the fire's direction or speed, else the bullet's; false when neither has one.
        /// </summary>
        static bool Setting(ENodeName name, XElement fire, float[] fireArgs, XElement bullet, float[] bulletArgs, out ENodeType type, out float value)
        {
            XElement node = Child(fire, name) ?? Child(bullet, name);
            type = node == null ? ENodeType.none : Enum.Parse<ENodeType>((string)node.Attribute("type") ?? "none");
            value = node == null ? 0f : Eval(node, node.Parent == fire ? fireArgs : bulletArgs);
            return node != null;
        }

        /// <summary>
        /// Turns an xxxRef into the labelled xxx and its evaluated params; other nodes come back as they are.
        /// </summary>
        (XElement, float[]) Resolve(XElement node, float[] args)
        {
            string kind = node.Name.LocalName;
            if (!kind.EndsWith("Ref"))
            {
                return (node, args);
            }
            kind = kind.Substring(0, kind.Length - 3);
            string label = (string)node.Attribute("label");
            XElement target = Pattern.Descendants().First(e => e.Name.LocalName == kind && (string)e.Attribute("label") == label);
            float[] values = node.Elements().Where(e => e.Name.LocalName == nameof(ENodeName.param)).Select(e => Eval(e, args)).ToArray();
            return (target, values);
        }

        static XElement Child(XElement node, ENodeName name)
        {
            return node.Elements().FirstOrDefault(e => e.Name.LocalName == name.ToString());
        }

        static float Eval(XElement node, float[] args)
        {
            return Equation.Solve(node.Value, args);
        }
    }
}
