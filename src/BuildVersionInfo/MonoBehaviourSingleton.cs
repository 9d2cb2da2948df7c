/*
 * Gives each subclass one shared instance. Instance finds an existing component in the scene or
 * creates a new GameObject holding one. Awake claims the first object to wake and keeps its
 * GameObject across scene loads.
 */
using UnityEngine;
using System;

namespace BuildVersionInfo
{
public class MonoBehaviourSingleton <TSelfType> : MonoBehaviour where TSelfType : MonoBehaviour
{
    /// <summary>
    /// Static fields in a generic class exist once per closed type, so each TSelfType keeps its own
    /// instance.
    /// </summary>
    static private TSelfType m_Instance;
    static public TSelfType Instance { 
        get 
            { 
            if (m_Instance == null)
            {
                m_Instance = (TSelfType)UnityEngine.Object.FindObjectOfType (typeof(TSelfType));
                if (m_Instance == null)
                {
                    m_Instance = new GameObject(typeof(TSelfType).Name).AddComponent<TSelfType>();
                }
            }
            return m_Instance; } 
    }

    protected virtual void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = GetComponent<TSelfType>();
            DontDestroyOnLoad(gameObject);
        }
    }

    public void Init() { }
}
}
