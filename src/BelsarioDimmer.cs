/*
 * Fades the vertex colors of a mesh toward a per-menu dim color when a listed menu opens, and back
 * to a default color when it closes. Awake fills both color sets and paints the mesh, and Start
 * hooks the menu events. Each handler restarts the single LerpAlpha coroutine from whatever colors
 * the mesh shows now, so an interrupted fade continues without a jump.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BelsarioDimmer : MonoBehaviour {

    private Mesh mesh;
    public List<DimHelperClass> menus;
    public float animationTime;
    /// <summary>
    /// Four entries, one per vertex color the fade writes; Awake fills them from defaultColor.
    /// </summary>
    private Color[] colorsDefault = new Color[4];
    public Color defaultColor;

    void Awake()
    {
        foreach (DimHelperClass dimHelper in menus)
        {
            dimHelper.Init();
        }

        for (int i = 0; i < colorsDefault.Length; i++)
        {
            colorsDefault[i] = defaultColor;
        }

        // sharedMesh is the mesh asset itself, so these colors show on every object that uses it.
        mesh = GetComponent<MeshFilter>().sharedMesh;
        mesh.colors = colorsDefault;

        if (mesh.colors[0].a == 0)
        {
            renderer.enabled = false;
        }
    }

    void Start()
    {   
        MenuManager.Instance.MenuOpen += HandleMenuOpen;
        MenuManager.Instance.MenuClose += HandleMenuClose;
    }

    void OnDestroy()
    {
        MenuManager.Instance.MenuOpen -= HandleMenuOpen;
        MenuManager.Instance.MenuClose -= HandleMenuClose;
    }

    void HandleMenuOpen(MenuWindow obj)
    {
        DimHelperClass temp = menus.Find(dim => dim.menuName == obj.name);

        if (temp != null)
        {
            // Cancels a running fade so two coroutines never write mesh.colors at once.
            StopAllCoroutines();
            StartCoroutine(LerpAlpha(mesh.colors, temp.DimColors));                  
        }
    }

    void HandleMenuClose(MenuWindow obj)
    {
        DimHelperClass temp = menus.Find(dim => dim.menuName == obj.name);

        // Without goToDefaultOnMenuClose, the dim stays after the menu closes.
        if (temp != null && temp.goToDefaultOnMenuClose)
        {            
            StopAllCoroutines(); 
            StartCoroutine(LerpAlpha(mesh.colors, colorsDefault)); 
        }
    }

    IEnumerator LerpAlpha(Color[] colorsFrom, Color[] colorsTo)
    {
        renderer.enabled = true;
        // Real time ignores Time.timeScale, so the fade still plays while the game is paused.
        var startTime = Time.realtimeSinceStartup;
        var elapsedTime = 0f;

        Color[] colors = colorsFrom.Clone() as Color[]; //gets current color of the mesh corners

        do
        {
            for (int i = 0; i < mesh.colors.Length; i++)
            {
                // Example: with animationTime 0.5 and 0.25 s elapsed, t = 0.5, halfway between the
                // colors. The first pass uses t = 0 because elapsedTime is updated after the
                // write.
                colors[i] = Color.Lerp(colorsFrom[i], colorsTo[i], elapsedTime / animationTime);
            }
            mesh.colors = colors;
            elapsedTime = Time.realtimeSinceStartup - startTime;
            yield return null;
        }
        while (elapsedTime < animationTime);

        mesh.colors = colorsTo;

        if (colorsTo[0].a == 0)
        {
            renderer.enabled = false;
        }  
    }

    [System.Serializable]
    public class DimHelperClass
    {
        public string menuName;
        public Color dimColor;
        public bool goToDefaultOnMenuClose;

        private Color[] _dimColors = new Color[4];
        public Color[] DimColors { get { return _dimColors; } }

        /// <summary>
        /// Must run before DimColors is read; Awake calls it for every entry.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < 4; i++)
            {
                _dimColors[i] = dimColor;
            }
        }
    }
}
