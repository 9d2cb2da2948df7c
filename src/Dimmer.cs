/*
 * Fades a mesh's vertex alpha between colorsDimm and colorsTransparent and reports when each fade
 * ends. EnableDimm and DisableDimm set isEnabled at once, cancel any running fade and start a new
 * one from the current colors. When a fade completes, it raises DimmerEnabled or DimmerDisabled
 * according to isEnabled at that moment.
 */
using UnityEngine;
using System.Collections;

public class Dimmer : MonoBehaviour
{
    public event System.Action<Dimmer> DimmerEnabled;
    public event System.Action<Dimmer> DimmerDisabled;

    public float animationTime;
    public Color[] colorsDimm, colorsTransparent;
    public bool isEnabled;
    private bool isAnimating;
    private Mesh mesh;

    void Awake()
    {
        // .mesh gives this object its own mesh instance, so its colors don't touch others sharing
        // the asset.
        mesh = GetComponent<MeshFilter>().mesh;
        mesh.colors = colorsTransparent;
        renderer.enabled = false;
        isEnabled = false;
    }

    public void EnableDimm()
    {
        renderer.enabled = true;
        isEnabled = true;
        if (isAnimating) {
            StopAllCoroutines();
        }
        isAnimating = true;
		StartCoroutine(LerpAlpha(mesh.colors, colorsDimm));
    }

    public void DisableDimm()
    {
        isEnabled = false;
        if (isAnimating) {
            StopAllCoroutines();
        }
        isAnimating = true;
		StartCoroutine(LerpAlpha(mesh.colors, colorsTransparent));
    }
	
	IEnumerator LerpAlpha(Color[] colorsFrom, Color[] colorsTo)
	{
        renderer.enabled = true;
		var startTime = Time.realtimeSinceStartup;
		var elapsedTime = 0f;

        // startTime is taken before this wait, so the waited frame counts toward animationTime.
        yield return new WaitForEndOfFrame();

        var colors = colorsFrom.Clone() as Color[]; //gets current color of the mesh corners

		do
		{
			for (int i = 0; i < mesh.colors.Length; i++)
			{
				// Only alpha is interpolated; RGB keeps colorsFrom's values until the final
				// assignment applies colorsTo.
				colors[i].a = Mathf.Lerp(colorsFrom[i].a, colorsTo[i].a, elapsedTime / animationTime); 
			}
            mesh.colors = colors;
			elapsedTime = Time.realtimeSinceStartup - startTime;
			yield return null;
		}
		while (elapsedTime < animationTime);

        mesh.colors = colorsTo;

        if (colorsTo[0].a == 0) {
            renderer.enabled = false;
        }

        // A cancelled fade never gets here, so only the latest call raises an event.
        if (isEnabled) {
            OnDimmerEnabled();
        } else {
            OnDimmerDisabled();
        }
	}

    void OnDimmerEnabled ()
    {
        if (DimmerEnabled != null) DimmerEnabled(this);
    }

    void OnDimmerDisabled ()
    {
        if (DimmerDisabled != null) DimmerDisabled(this);
    }
}
