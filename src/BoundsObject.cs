/*
 * Empty component with no data or behaviour; only its presence on a GameObject can matter.
 */
using UnityEngine;

public class BoundsObject : MonoBehaviour
{
}
