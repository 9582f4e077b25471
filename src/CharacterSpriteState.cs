/// <summary>
/// Which picture a player's sprite shows: back turned on their turn or while throwing, front while
/// waiting.
/// </summary>
public enum CharacterSpriteState
{
    BackIdle,
    BackThrowing,
    Front
}
