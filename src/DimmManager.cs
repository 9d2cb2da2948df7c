/*
 * Routes menu open and close events, and rate-this-app plugin events, to Dimmer components chosen
 * by DimmLayer. It re-raises each dimmer's finished-fade events as its own parameterless events. A
 * menu name maps to a layer through dimmMenus, and a layer maps to the first matching entry in
 * dimmers. Touch blocking is reference counted, so DragObserver stays blocked until every blocking
 * enable has a matching blocking disable.
 */
using UnityEngine;
using System.Linq;

public enum DimmLayer
{
    None,
    Base,
    Menu,
    Override,
    Everything
}

public class DimmManager : MonoBehaviour
{
    [System.Serializable]
    public class DimmedMenu {
        public string menuName;
        public DimmLayer dimmerLayer;
    }

    [System.Serializable]
    public class DimmerSetup {
        public DimmLayer dimmLayer;
        public Dimmer dimmer;
    }

    public event System.Action DimmerEnabled;
    public event System.Action DimmerDisabled;

    public DimmedMenu[] dimmMenus;
    public DimmerSetup[] dimmers;

    /// <summary>
    /// Count of outstanding blocking enables; only the steps 0→1 and 1→0 change DragObserver.
    /// </summary>
    private int blockedTouches; 

    #region Singleton
    private static DimmManager instance;

    /// <summary>
    /// Found with FindObjectOfType on first access and then cached; null if the scene has none.
    /// </summary>
    public static DimmManager Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType(typeof(DimmManager)) as DimmManager;
            }
            return instance;
        }
    }
    #endregion Singleton

    void Awake()
    {
        // Subscribing in Awake needs MenuManager.Instance to be reachable already.
        MenuManager.Instance.MenuOpen += HandleMenuOpen;
        MenuManager.Instance.MenuClose += HandleMenuClose;

        for (int i = 0; i < dimmers.Length; i++) {
            if (dimmers[i] != null && dimmers[i].dimmer != null) {
                dimmers[i].dimmer.DimmerEnabled += HandleDimmerEnabled;
                dimmers[i].dimmer.DimmerDisabled += HandleDimmerDisabled;
            }
        }

        PluginManager.RateThisAppWasOpenEvent += HandleRateThisAppOpenEvent;
        PluginManager.RateThisAppSuccessEvent += HandleRateThisAppSuccessEvent;
        PluginManager.RateThisAppFailEvent += HandleRateThisAppFailEvent;
    }

    void OnDestroy()
    {
        MenuManager.Instance.MenuOpen -= HandleMenuOpen;
        MenuManager.Instance.MenuClose -= HandleMenuClose;

        for (int i = 0; i < dimmers.Length; i++) {
            if (dimmers[i] != null && dimmers[i].dimmer != null) {
                dimmers[i].dimmer.DimmerEnabled -= HandleDimmerEnabled;
                dimmers[i].dimmer.DimmerDisabled -= HandleDimmerDisabled;
            }
        }

        PluginManager.RateThisAppWasOpenEvent -= HandleRateThisAppOpenEvent;
        PluginManager.RateThisAppSuccessEvent -= HandleRateThisAppSuccessEvent;
        PluginManager.RateThisAppFailEvent -= HandleRateThisAppFailEvent;
    }

    /// <summary>
    /// Passes false, so the rate-this-app dim on the Everything layer never changes the touch-block
    /// count.
    /// </summary>
    void HandleRateThisAppOpenEvent ()
    {
        EnableDimm(false, DimmLayer.Everything);
    }
    
    void HandleRateThisAppFailEvent ()
    {
        DisableDimm(false, DimmLayer.Everything);
    }
    
    void HandleRateThisAppSuccessEvent ()
    {
        DisableDimm(false, DimmLayer.Everything);
    }

    void HandleMenuOpen (MenuWindow obj)
    {
        DimmedMenu _menu = dimmMenus.FirstOrDefault(x => x.menuName == obj.name);
        if (_menu != null) {
            EnableDimm(_menu.dimmerLayer);
        }
    }

    void HandleMenuClose (MenuWindow obj)
    {
        DimmedMenu _menu = dimmMenus.FirstOrDefault(x => x.menuName == obj.name);
        if (_menu != null) {
            DisableDimm(_menu.dimmerLayer);
        }
    }

    /// <summary>
    /// Raised when a Dimmer's fade has finished, not when it starts; the Dimmer argument is
    /// dropped.
    /// </summary>
    void HandleDimmerDisabled(Dimmer obj)
    {
        OnDimmerDisabled();
    }

    void HandleDimmerEnabled(Dimmer obj)
    {
        OnDimmerEnabled();
    }

    public void EnableDimm(DimmLayer dimmLayer) 
    {
        // The first setup with this layer wins; with no match nothing happens.
        DimmerSetup _dimmer = dimmers.FirstOrDefault(x => x.dimmLayer == dimmLayer);

        // Skipping a dimmer that is already enabled keeps a second open from restarting its fade.
        if (_dimmer != null && !_dimmer.dimmer.isEnabled) {
            _dimmer.dimmer.EnableDimm();
        }
    }

    /// <summary>
    /// Example: two calls with blockTouches true raise the count 0→1→2 and block only on the first.
    /// One matching blocking DisableDimm leaves the count at 1, still blocked.
    /// </summary>
    public void EnableDimm(bool blockTouches, DimmLayer dimmLayer) 
    {
        if (blockTouches) {
            if (blockedTouches == 0) {
                DragObserver.Instance.BlockTouches = true;
            }
            blockedTouches++;
        }

        EnableDimm(dimmLayer);
    }

    public void DisableDimm(DimmLayer dimmLayer) 
    {
        DimmerSetup _dimmer = dimmers.FirstOrDefault(x => x.dimmLayer == dimmLayer);

        if (_dimmer != null && _dimmer.dimmer.isEnabled) {
            _dimmer.dimmer.DisableDimm();
        }
    }

    public void DisableDimm(bool blockTouches, DimmLayer dimmLayer) 
    {
        if (blockTouches) {
            // Decrements before testing, so only the call that brings the count back to zero
            // unblocks touches.
            blockedTouches--;
            if (blockedTouches == 0) {
                DragObserver.Instance.BlockTouches = false;
            }
        }
        
        DisableDimm(dimmLayer);
    }

    void OnDimmerEnabled ()
    {
        if (DimmerEnabled != null) DimmerEnabled();
    }

    void OnDimmerDisabled ()
    {
        if (DimmerDisabled != null) DimmerDisabled();
    }
}
