using UnityEngine;

namespace DevOne.Patterns
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance;

        public abstract void InitInAwake();

        /// <summary>
        /// The first instance claims Instance and survives scene loads; any later copy destroys its
        /// whole GameObject.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                //this is the first instance, store and init it
                Instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);

                // Only the instance that became Instance runs this setup.
                InitInAwake();
            }
            //if this is an accidental second instance
            else if (Instance != gameObject.GetComponent<T>())
            {
                //destroy it
                Destroy(gameObject);
            }
        }
    }
}
