/// <summary>
/// The kinds of sign-in a player can use, stored as _PlayerData.loginType.
/// </summary>
public enum LoginType
{
    FaceBook,
    google,
    twitter
}
