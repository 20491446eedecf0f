namespace Assets.GameLogic.Controllers
{
    /// <summary>
    /// The phases of a jump, in order; the ramp's animation raises them.
    /// </summary>
    public enum SkiJumpPhase
    {
        Wait,
        Acceleration,
        JumpPlace,
        Fly,
        Landing,
        Stop
    }
}
