using UnityEngine;

/// <summary>
/// A menu screen; MenuManager and the listeners know it by its GameObject name.
/// </summary>
public class MenuWindow : MonoBehaviour
{
}
