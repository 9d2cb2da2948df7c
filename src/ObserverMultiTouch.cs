/*
 * Declares the callbacks used for multi-touch observation and the empty MonoBehaviour component
 * they receive.
 */
using UnityEngine;

public delegate void MultiTouchDelegate(ObserverMultiTouch touch);

public delegate void MultiTouchDispatchDelegate();

public class ObserverMultiTouch : MonoBehaviour {}
