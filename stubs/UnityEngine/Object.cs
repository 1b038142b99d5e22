// Stand-in for the Unity engine (the host, not rebuilt): its objects, game objects, components and behaviours,
// with only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Destroys the GameObject and its children: they leave the engine.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject is accepted here, and it leaves the engine at once; Unity also
            // destroys components and waits until the end of the frame.
            GameObject gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            gameObject.transform.parent = null;
            foreach (Transform child in gameObject.transform.mChildren.ToArray())
            {
                Destroy(child.gameObject);
            }
            Engine.sGameObjects.Remove(gameObject);
        }

        /// <summary>
        /// A copy of the GameObject with its components and children.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            // The copies get no Awake call in this stub, unlike Unity.
            foreach (Component component in source.mComponents.Skip(1))
            {
                copy.mComponents.Add(component.CopyTo(copy));
            }
            foreach (Transform child in source.transform.mChildren)
            {
                ((GameObject)Instantiate(child.gameObject)).transform.parent = copy.transform;
            }
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> mComponents = new List<Component>();
        private bool mActive = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.sGameObjects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)mComponents[0]; }
        }

        public bool activeSelf
        {
            get { return mActive; }
        }

        public void SetActive(bool value)
        {
            mActive = value;
        }

        /// <summary>
        /// Adds a new T and calls its Awake.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            // Awake runs even when the GameObject is inactive, unlike Unity, which waits until the
            // object is activated.
            T component = Activator.CreateInstance<T>();
            component.mGameObject = this;
            mComponents.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>()
        {
            return mComponents.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            if (includeInactive || mActive)
            {
                found.AddRange(mComponents.OfType<T>());
                foreach (Transform child in transform.mChildren)
                {
                    found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
                }
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;

        public override string name
        {
            get { return mGameObject.name; }
            set { mGameObject.name = value; }
        }

        public GameObject gameObject
        {
            get { return mGameObject; }
        }

        public Transform transform
        {
            get { return mGameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return mGameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return mGameObject.GetComponentsInChildren<T>(false).FirstOrDefault();
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.mGameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> mChildren = new List<Transform>();
        private Transform mParent;
        private Vector3 mLocalScale = new Vector3(1, 1, 1);

        /// <summary>
        /// A plain value: changing the parent or moving it does not move the children, unlike
        /// Unity's world position.
        /// </summary>
        public Vector3 position { get; set; }

        public Vector3 localScale
        {
            get { return mLocalScale; }
            set { mLocalScale = value; }
        }

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (value != null)
                {
                    value.mChildren.Add(this);
                }
            }
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield at once; Engine.Frame resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Wait(this, methodName, null, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.sWaiting.RemoveAll(delegate(Engine.Waiting waiting) { return waiting.mOwner == this && waiting.mMethod == methodName; });
        }
    }
}
