/*
 * Declares the touch callback signature and the empty MonoBehaviour it passes to handlers.
 */
using UnityEngine;

public delegate void ObserverColliderTouchEventHandler ( ObserverTouch touch ) ;

public class ObserverTouch : MonoBehaviour {}
