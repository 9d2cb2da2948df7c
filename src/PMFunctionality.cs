/// <summary>
/// List of functionalities
/// </summary>
public enum PMFunctionality
{
    /// <summary>
    /// Lower-case names; keep them as they are if they are matched to text.
    /// </summary>
    banners,
    interestitials,
    videos,
    more_games,
    offer_walls,
    interactive_icons,
    game_center,
    cash_play
}
