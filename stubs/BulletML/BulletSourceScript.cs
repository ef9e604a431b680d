// Stand-in for the BulletML plugin's bullet source: runs a pattern file's top action from this object's position.
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using BulletMLLib;

namespace Pixelnest.BulletML
{
    /// <summary>
    /// Fires the pattern in xmlFile, one BulletML frame per Update while time runs.
    /// </summary>
    public class BulletSourceScript : MonoBehaviour
    {
        public TextAsset xmlFile;

        Bullet root;
        bool ended;

        /// <summary>
        /// Turns true when the pattern has run out; setting it true stops the pattern, but bullets
        /// already fired fly on.
        /// </summary>
        public bool IsEnded
        {
            get { return ended; }
            set
            {
                ended = value;
                if (value)
                {
                    root = null;
                }
            }
        }

        /// <summary>
        /// Starts (or restarts) the actions labelled "top"; the flag is not used.
        /// </summary>
        public void ParsePattern(bool restart)
        {
            XElement pattern = XDocument.Parse(xmlFile.text).Root;
            root = new Bullet(FindObjectOfType<BulletManagerScript>()) { Pattern = pattern, Position = transform.position };
            foreach (XElement action in pattern.Elements().Where(e => e.Name.LocalName == "action" && (string)e.Attribute("label") == "top"))
            {
                root.StartAction(action, new float[0]);
            }
            ended = false;
        }

        void Update()
        {
            if (root == null || Time.deltaTime <= 0f)
            {
                return;
            }
            root.Position = transform.position;
            root.Update();
            if (root.Finished)
            {
                IsEnded = true;
            }
        }
    }
}
