/// <summary>
/// The definition of a powerup, as IPowerup hands it out.
/// </summary>
public class PowerupConfig
{
}
