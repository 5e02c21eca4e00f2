/*
 * A player side index (0 or 1) as passed to the layer-mask helpers; Railgun casts the int player to
 * it, and it converts back to that int wherever an int is expected.
 */
public struct UserBase
{
    readonly int _player;

    UserBase(int player)
    {
        _player = player;
    }

    public static explicit operator UserBase(int player)
    {
        return new UserBase(player);
    }

    public static implicit operator int(UserBase side)
    {
        return side._player;
    }
}
