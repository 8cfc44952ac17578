/*
 * Gives each subclass one shared Instance. The getter finds an existing T in the scene, or else
 * creates a GameObject named after T and adds T to it. Log prefixes messages with T's name.
 */
using UnityEngine;

/// <summary>
/// 单例：场景里有就用场景里的，没有就新建一个以类型命名的物体（切换场景不销毁）。
/// 被销毁的实例按 null 算，下次取时重新建。
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject(typeof(T).Name);
                    _instance = obj.AddComponent<T>();
                    // Only a newly created instance is kept across scene loads; one found in the
                    // scene is not.
                    DontDestroyOnLoad(obj);
                }
            }
            return _instance;
        }
    }

    public void Log(string msg)
    {
        Debug.Log("[" + typeof(T).Name + "] " + msg);
    }
}
