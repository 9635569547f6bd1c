using UnityEngine;
using System.Collections.Generic;

    public class GOPool : MonoBehaviour
    {

        public static GOPool Instance;

        public List<PoolObject> PoolCollection;

        //list of game object pools
        public Dictionary<string, PoolObject> Pool;

        // Use this for initialization
        void Start()
        {

        }

        void Awake()
        {
            //if an instance already exists, destroy this component and keep that instance, else assign this one
            if(Instance != null)
            {
            GameObject.Destroy(this);
            return;
            }

            Instance = this;


            // Keys come from each prefab's name, so two entries whose prefabs share a name make
            // Dictionary.Add throw.
            this.Pool = new Dictionary<string, PoolObject>();

            foreach (PoolObject value in this.PoolCollection)
            {
                this.Pool.Add(value.Prefab.name, value);
            }
            
            // The list is dropped after copying, and later lookups use Pool only.
            this.PoolCollection = null; 
        }

        //find the pool and pop
        public GameObject Pop(string prefabName)
        {
            PoolObject result = null;

            //try to get the pool
            if (this.Pool.TryGetValue(prefabName, out result))
            {
                // An unknown name returns null rather than throwing, so callers must check the
                // result.
                return result.Pop();
            }

            return null;

        }


        //push (game object name)
        public void Push(GameObject gameObject)
        {
            PoolObject result = null;

            //try to get the pool
            if (this.Pool.TryGetValue(gameObject.name, out result))
            {
                result.Push(gameObject);
                return;
            }

            // An object with an unknown name is only logged and is left exactly as it was.
            Debug.LogError("Trying to push a game object into the GOPool when no collection exists for the type " + gameObject.name + ".");
        }
    }
