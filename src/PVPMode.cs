/// <summary>
/// Lists the player-versus-player modes: None, FakePVP and RealPVP.
/// </summary>
public enum PVPMode
{
    None,
    FakePVP,
    RealPVP
}
