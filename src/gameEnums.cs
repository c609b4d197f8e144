/// <summary>
/// Lists the game modes and the game states; the Update methods act only in game.
/// </summary>
public enum gameModes
{
    standart = 0,
    oneWave = 1,
}

public enum gameStates
{
    game = 0,
    shop = 1,
    menu = 2,
    messageOnShop = 3,
    messageOnGPGMenu = 4,
    messageOnMenu = 5,
    GPGMenu = 6,
    pause = 7,
    settings = 8,
}
