/*
 * Callback reporting a loaded resource by its PMResourceType group and a tag.
 */
using UnityEngine;

public delegate void ResourceLoaded(PMResourceType type, string tag);
