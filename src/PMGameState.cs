/// <summary>
/// Game state passed to SetGameState and returned by GetGameState: gameplay, main menu, or store.
/// </summary>
public enum PMGameState
{
    gameplay,
    main_menu,
    store
}
