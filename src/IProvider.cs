/*
 * Contract for a provider that is initialized under a parent transform with id strings and can be
 * switched on or off.
 */
using UnityEngine;

public interface IProvider
{
    event PMAction FalseBackFromBackgroundEvent;
    bool IsProviderEnable { get; set; }

    void Initialize(Transform parent, string[] ids);
}
